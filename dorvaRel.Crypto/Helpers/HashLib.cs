using System.Security.Cryptography;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// Skróty kryptograficzne.
    /// </summary>
    public static class HashLib
    {
        public static byte[] SHA256Bytes(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(data);
            }
        }
    }
}
