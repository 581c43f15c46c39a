// Stand-in for Android.Text.InputTypes (Mono.Android): the input kinds an edit field takes.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextVariationPassword = 128, NumberFlagSigned = 4096 }
}
