using System.Security.Cryptography;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// Szyfrowanie symetryczne AES (CBC, dopełnienie PKCS#7).
    /// </summary>
    public static class AESLib
    {
        public static byte[] AESEncrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key;
                aes.IV = iv;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    return encryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
    }
}
