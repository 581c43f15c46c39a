// Stand-in for AndroidX.Core.Content.ContextCompat (Xamarin.AndroidX.Core): colours come from the
// app's Resources/values; no permission is ever granted here.
using Android.Content;
using Android.Content.PM;
using Android.Graphics;

namespace AndroidX.Core.Content
{
    public static partial class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Denied;

        /// <summary>The colour the app's Resources/values give the id (0 where none is given).</summary>
        public static int GetColor(Context context, int id) =>
            Android.Content.Res.Resources.NameOf("Color", id) is { } name && Android.Content.Res.Resources.Value("color", name) is ['#', ..] value
                ? Color.ParseColor(value) : 0;
    }
}
