using System.Security.Cryptography;
using System.Text;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// HMAC-SHA1 w postaci znanej ze skryptów serwisów: teksty jako ciągi bajtów (kod znaku &amp; 0xFF),
    /// wynik jako tablica 32-bitowych słów big-endian.
    /// </summary>
    public static class SHAUtils
    {
        private static byte[] ToBytes(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                b[i] = (byte)(s[i] & 0xFF);
            }
            return b;
        }

        public static int[] core_hmac_sha1(string key, string data)
        {
            byte[] hash;
            using (HMACSHA1 hmac = new HMACSHA1(ToBytes(key ?? "")))
            {
                hash = hmac.ComputeHash(ToBytes(data ?? ""));
            }
            int[] words = new int[hash.Length / 4];
            for (int i = 0; i < words.Length; i++)
            {
                words[i] = (hash[i * 4] << 24) | (hash[i * 4 + 1] << 16) | (hash[i * 4 + 2] << 8) | hash[i * 4 + 3];
            }
            return words;
        }

        /// <summary>
        /// Słowa big-endian na bajty.
        /// </summary>
        public static byte[] GetBytes(int[] words)
        {
            byte[] b = new byte[words.Length * 4];
            for (int i = 0; i < words.Length; i++)
            {
                b[i * 4] = (byte)(words[i] >> 24);
                b[i * 4 + 1] = (byte)(words[i] >> 16);
                b[i * 4 + 2] = (byte)(words[i] >> 8);
                b[i * 4 + 3] = (byte)words[i];
            }
            return b;
        }

        /// <summary>
        /// Tekst szesnastkowy na ciąg bajtów zapisany jako znaki (po jednym znaku na bajt).
        /// </summary>
        public static string hex2data(string hex)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                sb.Append((char)System.Convert.ToByte(hex.Substring(i, 2), 16));
            }
            return sb.ToString();
        }
    }
}
