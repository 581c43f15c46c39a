// Stand-in for the hidden-string runtime (Decoding.StringDecoder, Protection.ResourceStringReader,
// StringResolver.TextCipher, Resources.Decryption.ResourceDecryptor). Its data table is not in this
// repository, so nothing is decoded: GetResourceString(n) answers a marker naming n, Decrypt and
// Decode hand their input back unchanged, and ReadUnicodeString throws, as no protected table exists.
using System;

namespace Decoding
{
    public static class StringDecoder
    {
        public static string Decrypt(string value, int key) => value;
    }
}

namespace Protection
{
    public static class ResourceStringReader
    {
        public static string GetResourceString(int index) => "res_" + index;
    }
}

namespace StringResolver
{
    public static class TextCipher
    {
        public static string Decode(string value, int key) => value;
    }
}

namespace Resources.Decryption
{
    public static class ResourceDecryptor
    {
        public static string ReadUnicodeString(int index) =>
            throw new InvalidOperationException("No protected string table is present (entry " + index + ")");
    }
}
