// Stand-in for Java.Lang (Mono.Android): the base object of every Java-bound class, Java strings
// and the Java exceptions the app catches. Plain .NET here.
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

        /// <summary>
        /// Does nothing here; in Mono.Android it releases the Java peer's handle.
        /// </summary>
        public void Dispose() { }
    }

    public partial interface ICharSequence
    {
        int Length();

        char CharAt(int index);
    }

    public sealed partial class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value) { this.value = value ?? ""; }

        public int Length() => value.Length;

        public char CharAt(int index) => value[index];

        public override string ToString() => value;
    }

    public partial class Throwable : System.Exception
    {
        public Throwable() { }

        public Throwable(string message) : base(message) { }
    }

    public partial class Exception : Throwable
    {
        public Exception() { }

        public Exception(string message) : base(message) { }
    }

    public partial class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    public partial class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
}
