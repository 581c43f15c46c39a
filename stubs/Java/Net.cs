// Stand-in for Java.Net (Mono.Android): the URI exception the app catches.
namespace Java.Net
{
    public partial class URISyntaxException : Java.Lang.Exception
    {
        public URISyntaxException(string input, string reason) : base(reason + ": " + input) { }
    }
}
