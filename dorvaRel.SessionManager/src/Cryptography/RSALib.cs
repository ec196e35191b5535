/*
 * Builds RSAParameters holding only a modulus and a public exponent, from hex, Base64 or raw
 * bytes. It encrypts or decrypts byte arrays with RSACryptoServiceProvider and disposes the
 * provider after each call.
 */
using dorvaRel.Base.Helpers;
using System;
using System.Security.Cryptography;

namespace dorvaRel.SessionManager.Cryptography
{
    public class RSALib
    {
        public static RSAParameters CreateRSAParametersFromHexStrings(string hexModulo, string hexExponent)
        {
            return CreateRSAParameters(hexModulo.HexStringToBytes(), hexExponent.HexStringToBytes());
        }

        public static RSAParameters CreateRSAParametersFromBase64Strings(string base64Modulo, string base64Exponent)
        {
            return CreateRSAParameters(Convert.FromBase64String(base64Modulo), Convert.FromBase64String(base64Exponent));
        }

        /// <summary>
        /// The arrays are stored by reference as big-endian unsigned values, and no private fields
        /// are set, so this result fits RSAEncrypt while RSADecrypt needs parameters that also
        /// carry D, P, Q and the other private fields.
        /// </summary>
        public static RSAParameters CreateRSAParameters(byte[] moduloBytes, byte[] exponentBytes)
        {
            RSAParameters rsaParams = new RSAParameters();
            rsaParams.Modulus = moduloBytes;
            rsaParams.Exponent = exponentBytes;

            return rsaParams;
        }

        /// <summary>
        /// true selects OAEP with SHA-1 and false selects PKCS#1 v1.5; a 2048-bit key accepts at
        /// most 214 or 245 bytes respectively, and longer input throws CryptographicException.
        /// </summary>
        public static byte[] RSAEncrypt(byte[] DataToEncrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] encryptedData;
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    RSA.ImportParameters(RSAKeyInfo);
                    encryptedData = RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
                return encryptedData;
            }
            catch (CryptographicException)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }

        public static byte[] RSADecrypt(byte[] DataToDecrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    RSA.ImportParameters(RSAKeyInfo);

                    // DoOAEPPadding must match the flag used to encrypt, otherwise decryption
                    // throws CryptographicException.
                    decryptedData = RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }
                return decryptedData;
            }
            catch (CryptographicException)
            {
                throw;
            }
        }
    }
}
