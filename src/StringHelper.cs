namespace Obsalin
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class StringHelper
    {
        public static string Left(string s, int n)
        {
            return s.Length <= n ? s : s.Substring(0, n);
        }

        public static string Right(string s, int n)
        {
            return s.Length <= n ? s : s.Substring(s.Length - n);
        }

        /// <summary>
        /// The text after the first start up to the next end; "" when either is missing.
        /// </summary>
        public static string GetBetween(string s, string start, string end)
        {
            var i = s.IndexOf(start, StringComparison.Ordinal);
            if (i < 0) return "";
            i += start.Length;
            var j = s.IndexOf(end, i, StringComparison.Ordinal);
            return j < 0 ? "" : s.Substring(i, j - i);
        }

        /// <summary>
        /// The key pair stays in a key container named from key, so that what one run encrypts
        /// a later run decrypts.
        /// </summary>
        private static RSACryptoServiceProvider Rsa(string key)
        {
            var csp = new CspParameters { KeyContainerName = string.IsNullOrEmpty(key) ? "Obsalin" : key };
            return new RSACryptoServiceProvider(2048, csp);
        }

        public static string EncryptRSA(this string s, string key)
        {
            using (var rsa = Rsa(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), true));
        }

        public static string DecryptRSA(this string s, string key)
        {
            using (var rsa = Rsa(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), true));
        }
    }
}
