// Stand-in for Android.OS.Bundle (Mono.Android): saved state and extras.
namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object { }
}
