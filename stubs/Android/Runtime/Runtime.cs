// Stand-in for Android.Runtime (Mono.Android): the resource designer's id refresh and the binding
// attributes. The ids here are the designer's constants as written, so there is nothing to refresh.
using System;

namespace Android.Runtime
{
    public static partial class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}
