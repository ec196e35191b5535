/*
 * Encrypts and decrypts strings with Rijndael in CBC mode with PKCS7 padding, turning text into
 * Base64 ciphertext and back. An instance keeps a password, an initialization vector string and a
 * key size. Each call to its Encrypt or Decrypt builds a fresh transform from these and hands it
 * to the static method that does the stream work. The key is either the UTF-8 bytes of the
 * password or, when usePasswordDeriveBytes is set, keySize/8 bytes derived from the password with
 * PasswordDeriveBytes using fixed salt, hash and iteration settings. Text encrypted with one set
 * of these values only decrypts with the same set.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace dorvaRel.ORM.Utils
{
    public class SymmetricEncryption
    {
        public static readonly char[] INIT_DATA = new char[] { 'P', 'L', 'A', 'C', 'E', 'H', 'L', 'D' };

        string _saltValue = "s@1tValue";                //nie zmieniam, bo inne zaszyfrowane dane masz
        /// <summary>
        /// Hash name and iteration count feed PasswordDeriveBytes only when derivation is on;
        /// changing either of them, like the salt, changes the derived key.
        /// </summary>
        string _hashAlgorithm = "SHA1";
        int _passwordIterations = 2;
        string _initVector = string.Empty;
        int _keySize = 256;
        string _password = string.Empty;

        private bool _usePasswordDeriveBytes = false;
        private const PaddingMode DEFAULT_PADDING_MODE = PaddingMode.PKCS7;
        private const CipherMode DEFAULT_CIPHER_MODE = CipherMode.CBC;

        /// <summary>
        /// Nothing is checked here; RijndaelManaged rejects a bad key or IV only when a transform
        /// is built. The vector string must give 16 UTF-8 bytes, and without derivation the
        /// password must give 16, 24 or 32 bytes; with derivation, keySize 256 yields 32 bytes.
        /// </summary>
        public SymmetricEncryption(string password, string vectorString, int keySize = 256, bool usePasswordDeriveBytes = false)
        {
            _password = password;
            _initVector = vectorString;
            _keySize = keySize;
            _usePasswordDeriveBytes = usePasswordDeriveBytes;
        }

        public static string Encrypt(string plainText, string passPhrase, ICryptoTransform iCryptoTransform)
        {
            // Null or empty input comes back as it is, so null stays null here, whereas the
            // instance Encrypt turns it into an empty string.
            if (string.IsNullOrEmpty(plainText))
                return plainText;

            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, iCryptoTransform, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // Writes the final padded block; without it the last partial block would be missing.
            // Example: 5 UTF-8 bytes pad to one 16-byte block, which Base64 gives as 24
            // characters.
            cryptoStream.FlushFinalBlock();
            
            byte[] cipherTextBytes = memoryStream.ToArray();

            memoryStream.Close();
            cryptoStream.Close();

            return Convert.ToBase64String(cipherTextBytes);
        }

        public static string Decrypt(string cipherText, string passPhrase, ICryptoTransform iCryptoTransform)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;

            // Throws FormatException when the input is not Base64.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            CryptoStream cryptoStream = new CryptoStream(memoryStream, iCryptoTransform, CryptoStreamMode.Read);
            // Padding only adds bytes, so the plaintext never exceeds the ciphertext length; the
            // returned count trims the buffer, e.g. 16 cipher bytes for a 5-byte text give a count
            // of 5.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
        }

        /// <summary>
        /// The key and IV setup is mirrored in CreateDecryptor; both must stay the same or
        /// decryption fails.
        /// </summary>
        private ICryptoTransform CreateEncryptor()
        {
            byte[] keyBytes = new byte[] { };
            byte[] initVectorBytes = Encoding.UTF8.GetBytes(_initVector);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(_saltValue);

            if (_usePasswordDeriveBytes)
            {
                PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(_password, saltValueBytes, _hashAlgorithm, _passwordIterations);
                keyBytes = derivedPassword.GetBytes(_keySize / 8);
            }
            else
                keyBytes = Encoding.UTF8.GetBytes(_password);

            RijndaelManaged symmetricKey = new RijndaelManaged()
            {
                Mode = DEFAULT_CIPHER_MODE,
                Padding = DEFAULT_PADDING_MODE,
                Key = keyBytes,
                IV = initVectorBytes
            };

            ICryptoTransform encryptor = symmetricKey.CreateEncryptor();

            return encryptor;
        }

        public string Encrypt(string plaintext)
        {
            // Returns an empty string for null as well as empty input, before any transform is
            // built.
            if (string.IsNullOrEmpty(plaintext))
                return string.Empty;

            var encryptor = CreateEncryptor();

            return Encrypt(plaintext, _password, encryptor);
        }

        private ICryptoTransform CreateDecryptor()
        {
            byte[] keyBytes = new byte[] { };
            byte[] initVectorBytes = Encoding.UTF8.GetBytes(_initVector);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(_saltValue);

            if (_usePasswordDeriveBytes)
            {
                PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(_password, saltValueBytes, _hashAlgorithm, _passwordIterations);
                keyBytes = derivedPassword.GetBytes(_keySize / 8);
            }
            else
                keyBytes = Encoding.UTF8.GetBytes(_password);

            RijndaelManaged symmetricKey = new RijndaelManaged()
            {
                Mode = DEFAULT_CIPHER_MODE,
                Padding = DEFAULT_PADDING_MODE,
                Key = keyBytes,
                IV = initVectorBytes
            };

            ICryptoTransform decryptor = symmetricKey.CreateDecryptor();

            return decryptor;
        }

        public string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;

            var decryptor = CreateDecryptor();

            return Decrypt(cipherText, _password, decryptor);
        }
    }
}
