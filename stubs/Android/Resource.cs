// Stand-in for Android.Manifest and Android.Resource (Mono.Android): the framework's permission
// names and resource ids the app uses.
namespace Android
{
    public sealed partial class Manifest
    {
        public static partial class Permission
        {
            public const string ModifyAudioSettings = "android.permission.MODIFY_AUDIO_SETTINGS";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }

    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int Home = 16908332;
        }
    }
}
