using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// Operacje na kluczach prywatnych (PEM) i certyfikatach.
    /// </summary>
    public static class KeyTools
    {
        private class PasswordFinder : IPasswordFinder
        {
            private readonly string _password;
            public PasswordFinder(string password) { _password = password ?? ""; }
            public char[] GetPassword() { return _password.ToCharArray(); }
        }

        /// <summary>
        /// Odszyfrowuje klucz prywatny PEM chroniony hasłem i zwraca go jako niezaszyfrowany PEM (PKCS#8).
        /// </summary>
        public static string ConvertPrivateKeyEncryptedPemToPem(string encryptedPem, string password)
        {
            AsymmetricKeyParameter key = ReadPrivateKey(encryptedPem, password);
            using (var sw = new StringWriter())
            {
                var pw = new PemWriter(sw);
                pw.WriteObject(new Pkcs8Generator(key));
                pw.Writer.Flush();
                return sw.ToString();
            }
        }

        /// <summary>
        /// Łączy certyfikat (PEM lub DER w base64) z kluczem prywatnym PEM w jeden certyfikat z kluczem prywatnym.
        /// </summary>
        public static X509Certificate2 CreateMergedCertificate(string cert, string keyPem)
        {
            X509Certificate bcCert = ReadCertificate(cert);
            AsymmetricKeyParameter key = ReadPrivateKey(keyPem, null);

            var store = new Pkcs12StoreBuilder().Build();
            var certEntry = new X509CertificateEntry(bcCert);
            store.SetKeyEntry("key", new AsymmetricKeyEntry(key), new[] { certEntry });
            using (var ms = new MemoryStream())
            {
                store.Save(ms, new char[0], new SecureRandom());
                return new X509Certificate2(ms.ToArray(), "", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
        }

        private static X509Certificate ReadCertificate(string cert)
        {
            string text = (cert ?? "").Trim();
            byte[] data = text.StartsWith("-----")
                ? System.Text.Encoding.ASCII.GetBytes(text)
                : Convert.FromBase64String(text);
            return new X509CertificateParser().ReadCertificate(data);
        }

        private static AsymmetricKeyParameter ReadPrivateKey(string pem, string password)
        {
            using (var sr = new StringReader(pem ?? ""))
            {
                object o = new PemReader(sr, new PasswordFinder(password)).ReadObject();
                if (o is AsymmetricCipherKeyPair pair) return pair.Private;
                if (o is AsymmetricKeyParameter key && key.IsPrivate) return key;
                throw new Exception("Nie udało się odczytać klucza prywatnego.");
            }
        }
    }
}
