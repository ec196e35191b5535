using System;
using System.Text;
using Org.BouncyCastle.Crypto.Generators;

namespace dorvaRel.SessionManager.Cryptography
{
    /// <summary>
    /// Skrót hasła bcrypt ("$2a$NN$" + 22 znaki soli + 31 znaków skrótu), z solą w postaci, jaką podaje serwis.
    /// </summary>
    public static class BCrypt
    {
        private const string BASE64_CODE = "./ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Skrót hasła z solą "$2a$NN$xxxxxxxxxxxxxxxxxxxxxx" (wersja, koszt, 16 bajtów soli).
        /// </summary>
        public static string HashPassword(string password, string salt)
        {
            string[] parts = salt.Split('$');
            if (parts.Length < 4 || parts[3].Length < 22)
            {
                throw new ArgumentException("Nieprawidłowa sól bcrypt.", "salt");
            }
            string version = parts[1];
            int cost = int.Parse(parts[2]);
            byte[] saltBytes = DecodeBase64(parts[3].Substring(0, 22), 16);
            return OpenBsdBCrypt.Generate(version, password.ToCharArray(), saltBytes, cost);
        }

        /// <summary>
        /// Pierwsze len bajtów w alfabecie base64 bcrypt (bez dopełnienia).
        /// </summary>
        public static string EncodeBase64(byte[] d, int len)
        {
            StringBuilder rs = new StringBuilder();
            int off = 0;
            while (off < len)
            {
                int c1 = d[off++] & 0xff;
                rs.Append(BASE64_CODE[(c1 >> 2) & 0x3f]);
                c1 = (c1 & 0x03) << 4;
                if (off >= len)
                {
                    rs.Append(BASE64_CODE[c1 & 0x3f]);
                    break;
                }
                int c2 = d[off++] & 0xff;
                c1 |= (c2 >> 4) & 0x0f;
                rs.Append(BASE64_CODE[c1 & 0x3f]);
                c1 = (c2 & 0x0f) << 2;
                if (off >= len)
                {
                    rs.Append(BASE64_CODE[c1 & 0x3f]);
                    break;
                }
                c2 = d[off++] & 0xff;
                c1 |= (c2 >> 6) & 0x03;
                rs.Append(BASE64_CODE[c1 & 0x3f]);
                rs.Append(BASE64_CODE[c2 & 0x3f]);
            }
            return rs.ToString();
        }

        private static byte[] DecodeBase64(string s, int maxLen)
        {
            byte[] result = new byte[maxLen];
            int off = 0, olen = 0;
            while (off < s.Length - 1 && olen < maxLen)
            {
                int c1 = BASE64_CODE.IndexOf(s[off++]);
                int c2 = BASE64_CODE.IndexOf(s[off++]);
                result[olen++] = (byte)((c1 << 2) | ((c2 & 0x30) >> 4));
                if (olen >= maxLen || off >= s.Length)
                {
                    break;
                }
                int c3 = BASE64_CODE.IndexOf(s[off++]);
                result[olen++] = (byte)(((c2 & 0x0f) << 4) | ((c3 & 0x3c) >> 2));
                if (olen >= maxLen || off >= s.Length)
                {
                    break;
                }
                int c4 = BASE64_CODE.IndexOf(s[off++]);
                result[olen++] = (byte)(((c3 & 0x03) << 6) | c4);
            }
            return result;
        }
    }
}
