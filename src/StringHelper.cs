/*
 * String helpers: clamped Left and Right slices, text between two markers, a string-separator
 * Split, and RSA to and from Base64 keyed by a named container, so the same name decrypts what it
 * encrypted.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// Left("abcdef", 3) is "abc"; a length past the end returns the whole text.
        /// </summary>
        public static string Left(string text, int length)
        {
            return text.Substring(0, Math.Min(length, text.Length));
        }

        public static string Right(string text, int length)
        {
            return text.Substring(Math.Max(0, text.Length - length));
        }

        /// <summary>
        /// GetBetween("a[b]c", "[", "]") is "b". It looks for end only after start, and returns ""
        /// when either marker is missing.
        /// </summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        /// <summary>
        /// The array argument selects string's own Split overload, so this does not call itself.
        /// </summary>
        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        // Mono makes a new random key for an empty container name, so "" takes one fixed name.
        static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key == "" ? "Obsalin" : key });
        }

        /// <summary>
        /// Uses PKCS#1 v1.5 padding (false), and text too long for the key size makes Encrypt
        /// throw.
        /// </summary>
        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key)) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key)) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
        }
    }
}
