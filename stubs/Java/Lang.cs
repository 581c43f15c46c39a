// Stand-in for Java.Lang (Mono.Android): the base object of every Java-bound class. Plain .NET here.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        private readonly string text;

        public Object() { }

        protected Object(IntPtr handle, JniHandleOwnership transfer) { }

        private Object(string value) { text = value; }

        public static implicit operator Object(string value) => value == null ? null : new Object(value);

        public override string ToString() => text ?? base.ToString();

        public void Dispose() { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
}
