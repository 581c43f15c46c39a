// Stand-in for AndroidHUD (a progress overlay): what it shows is printed to standard output.
using System;
using Android.Content;

namespace AndroidHUD
{
    public partial class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();

        public void Show(Context context, string status = null) => Console.WriteLine("[hud] " + status);

        public void Dismiss(Context context = null) { }
    }
}
