using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using System;
using System.Security.Cryptography;
using System.Text;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// Skróty, HMAC i klucze RSA używane przy logowaniu do serwisów (teksty w UTF-8, wyniki szesnastkowe małymi literami).
    /// </summary>
    public static class Crypto
    {
        private static string ToHex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "").ToLowerInvariant();
        }

        public static string HashMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }

        public static string HashSHA256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }

        public static string HashSHA512(string text)
        {
            using (SHA512 sha = SHA512.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }

        public static byte[] HmacSHA1(byte[] key, byte[] data)
        {
            using (HMACSHA1 hmac = new HMACSHA1(key))
            {
                return hmac.ComputeHash(data);
            }
        }

        public static byte[] HmacSHA256(string key, string data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data ?? ""));
            }
        }

        /// <summary>
        /// HMAC-SHA384.
        /// </summary>
        public static byte[] HmacSHA384(byte[] key, byte[] data)
        {
            using (HMACSHA384 hmac = new HMACSHA384(key))
            {
                return hmac.ComputeHash(data);
            }
        }

        /// <summary>
        /// Losowa wartość szesnastkowa z podanej liczby bajtów.
        /// </summary>
        public static string RandomHexString(int length)
        {
            byte[] data = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
            return ToHex(data);
        }

        /// <summary>
        /// Tekst szesnastkowy na bajty.
        /// </summary>
        public static byte[] ConvertFromStringToHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Parametry klucza publicznego RSA z treści klucza PEM (base64 SubjectPublicKeyInfo, bez nagłówków) lub z XML RSAKeyValue.
        /// </summary>
        public static RSAParameters CreateRSAParameters(string publicKey)
        {
            string key = (publicKey ?? "").Trim();
            if (key.StartsWith("<"))
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(key);
                    return rsa.ExportParameters(false);
                }
            }
            RsaKeyParameters rsaKey = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(key.Replace("\r", "").Replace("\n", "")));
            return new RSAParameters
            {
                Modulus = rsaKey.Modulus.ToByteArrayUnsigned(),
                Exponent = rsaKey.Exponent.ToByteArrayUnsigned()
            };
        }
    }
}
