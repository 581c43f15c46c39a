// Stand-in for Java.IO (Mono.Android): a file path.
namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string pathname) { AbsolutePath = pathname; }

        public string AbsolutePath { get; }
    }
}
