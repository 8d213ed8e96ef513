using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin;

public static class StringExtensions
{
    public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);

    public static bool IsNotNullOrEmpty(this string text) => !string.IsNullOrEmpty(text);

    /// <summary>The text between the first start and the end after it, or an empty string.</summary>
    public static string GetBetween(this string text, string start, string end)
    {
        var from = text.IndexOf(start, StringComparison.Ordinal);
        if (from < 0) return "";
        from += start.Length;
        var to = text.IndexOf(end, from, StringComparison.Ordinal);
        return to < 0 ? "" : text.Substring(from, to - from);
    }

    /// <summary>The text after the first marker, or an empty string.</summary>
    public static string GetAfter(this string text, string marker)
    {
        var at = text.IndexOf(marker, StringComparison.Ordinal);
        return at < 0 ? "" : text.Substring(at + marker.Length);
    }

    /// <summary>string.Split by one separator, which .NET Framework lacks.</summary>
    public static string[] Split(this string text, string separator, StringSplitOptions options) =>
        text.Split(new[] { separator }, options);

    public static string ReplaceByEmpty(this string text, params string[] parts)
    {
        foreach (var part in parts) text = text.Replace(part, "");
        return text;
    }

    /// <summary>Encrypts with the RSA key pair kept on this machine under the key's name.</summary>
    public static string EncryptRSA(this string text, string key)
    {
        using (var rsa = KeyPair(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using (var rsa = KeyPair(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
    }

    private static RSACryptoServiceProvider KeyPair(string key) =>
        new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }) { PersistKeyInCsp = true };
}
