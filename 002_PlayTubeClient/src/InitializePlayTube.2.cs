namespace PlayTubeClient
{
    public partial class InitializePlayTube
    {
        /// <summary>
        /// Reads the licence session value, "site address|server key".
        /// </summary>
        public static class StringHelper
        {
            /// <summary>Part of the string hiding: the text is handed back as it is.</summary>
            public static string BinaryD(string value) => value;

            /// <summary>The site base address carried by the session value; "" for an empty one.</summary>
            public static string GetAccessToken(string js) => Part(js, 0);

            /// <summary>The server key carried by the session value; "" for an empty one.</summary>
            public static string GetUserKey(string js) => Part(js, 1);

            private static string Part(string js, int index)
            {
                var parts = (js ?? "").Split('|');
                return parts.Length > index ? parts[index] : "";
            }
        }
    }
}
