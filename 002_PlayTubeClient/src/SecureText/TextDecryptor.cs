/*
 * Decrypts Base64 text with AES and checks a value against a fixed set of resolved strings.
 * Decrypt gets a freshly configured cipher from CreateAes on every call. IsNotListed rebuilds its
 * list on every call, and no state is shared between the methods.
 */
using System;

namespace SecureText;

internal static class TextDecryptor
{
    internal static string Decrypt(string encoded)
    {
        // Invalid Base64 throws FormatException here; TransformFinalBlock then removes PKCS7
        // padding and throws CryptographicException if the data length or padding does not fit the
        // key.
        var data = Convert.FromBase64String(encoded);
        return System.Text.Encoding.UTF8.GetString(CreateAes().CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
    }
    internal static System.Security.Cryptography.Aes CreateAes()
    {
        var key = new byte[16];
        var keySource = System.Text.Encoding.UTF8.GetBytes(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(-525854839 ^ -525856629), 63643));
        // The key is always 16 bytes. A 20-byte source keeps its first 16 bytes, and a 10-byte
        // source leaves the last 6 key bytes zero.
        System.Array.Copy(keySource, key, System.Math.Min(key.Length, keySource.Length));
        var aes = System.Security.Cryptography.Aes.Create();
        aes.Mode = System.Security.Cryptography.CipherMode.CBC;
        aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
        // KeySize is set before Key because changing KeySize replaces the key. Assigning Key
        // afterwards keeps the 16 copied bytes, which match 128 bits.
        aes.KeySize = 128;
        aes.Key = key;
        // The same 16 bytes act as the IV, so equal inputs always decrypt identically on every
        // call.
        aes.IV = key;

        return aes;
    }
    internal static bool IsNotListed(string value)
    {
        var entries = new System.Collections.Generic.List<string>();
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(782513896 ^ 782512514), 59476));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(1873718625 ^ 1873718013), 62923));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(unchecked(2056573825 + 969976840) ^ -1268418489), 63565));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(13111430 ^ 2121193730 ^ 2124857732), 61127));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(-423451117 >> 3 ^ -52929296), 59078));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(unchecked(-905943215 - -1918819443) ^ 1012878240), 62107));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(773407022 ^ 773409208), 59695));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(1475956745 ^ 1475958977), 61696));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(unchecked(-566755109 - -1580571729) ^ 1013814742), 63139));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(286034037 ^ 286032217), 58427));
        entries.Add(StringResolver.TextCipher.Decode(Resources.Decryption.ResourceDecryptor.ReadUnicodeString(unchecked(-(-18341732)) ^ 18339386), 61511));
        // Contains uses ordinal, case-sensitive string equality, so this returns true only when
        // value differs from all eleven entries.
        return !entries.Contains(value);
    }
}
