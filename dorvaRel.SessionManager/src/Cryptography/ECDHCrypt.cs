/*
 * Creates P-256 ECDH key pairs and exports their keys: public keys as DER SubjectPublicKeyInfo,
 * raw uncompressed points or Base64 text, and private keys as Base64 PKCS#8. It also rebuilds a
 * public key from x and y coordinates and turns a key agreement into key material.
 * GetSharedSecretValue takes a peer public key, such as one built by DecodeECPublicKey, and a
 * local private key. Its fixed-length output can serve as the input keying material of
 * DeriveBitsHKDF. All members are static and share no state, and each generator draws from a new
 * SecureRandom.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Utilities.Encoders;
using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Asn1.Nist;

namespace dorvaRel.SessionManager.Cryptography
{
    public class ECDHCrypt
    {
        /// <summary>
        /// Raw ECDH: the result is the x coordinate of the private scalar times the peer's public
        /// point, with no hashing applied, and both keys must be on the same curve.
        /// </summary>
        public static byte[] GetSharedSecretValue(AsymmetricKeyParameter akpPublic, AsymmetricKeyParameter akpPrivate)
        {
            ECDHBasicAgreement aKA = new ECDHBasicAgreement();
            aKA.Init(akpPrivate);
            BigInteger sharedValue = aKA.CalculateAgreement(akpPublic);
            // The secret is padded to the field size, so a P-256 secret is always 32 bytes.
            return toFixedLengthBytes(sharedValue, aKA.GetFieldSize());
        }
        /// <summary>
        /// BigInteger.ToByteArray gives minimal big-endian two's complement bytes, so the length
        /// varies: a value with its top bit set gains a leading 0x00 sign byte (33 bytes for
        /// P-256), and a value with leading zero bytes comes out shorter.
        /// </summary>
        private static byte[] toFixedLengthBytes(BigInteger value, int fieldSize)
        {
            byte[] bytes = value.ToByteArray();
            byte[] normalized = new byte[fieldSize];

            if (bytes.Length == fieldSize)
                return bytes;

            if (bytes.Length > fieldSize)
            {
                // Longer than the field keeps the low-order fieldSize bytes and drops the sign
                // byte; e.g. 33 bytes with fieldSize 32 are copied from index 1.
                Array.Copy(bytes, bytes.Length - fieldSize, normalized, 0, fieldSize);
            }
            else
            {
                // Shorter input is right-aligned into the zeroed array so the numeric value is
                // unchanged; e.g. 31 bytes land at offset 1 behind one 0x00.
                Array.Copy(bytes, 0, normalized, fieldSize - bytes.Length, bytes.Length);
            }
            return normalized;
        }

        /// <summary>
        /// HKDF with SHA-256 extracts with the salt, then expands with info to the requested
        /// length. bitsLength is divided by 8 with truncation, so 256 gives 32 bytes and 260 also
        /// gives 32, and HKDF cannot output more than 255 SHA-256 blocks (8160 bytes).
        /// </summary>
        public static byte[] DeriveBitsHKDF(byte[] ikm, byte[] salt, byte[] info, int bitsLength)
        {
            var hkdf = new HkdfBytesGenerator(new Sha256Digest());
            var parameters = new HkdfParameters(ikm, salt, info);

            hkdf.Init(parameters);
            byte[] key = new byte[bitsLength / 8];

            hkdf.GenerateBytes(key, 0, key.Length);

            return key;
        }

        /// <summary>
        /// DER SubjectPublicKeyInfo carries the algorithm identifier, the curve and the point,
        /// which is the layout Web Crypto imports as "spki"; GetKeyPairP256Public returns the same
        /// encoding as Base64.
        /// </summary>
        public static byte[] GetPublicKeySPKIDerEncoded(AsymmetricKeyParameter pubKey)
        {
            SubjectPublicKeyInfo pubKeyInfo = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pubKey);

            return pubKeyInfo.ToAsn1Object().GetDerEncoded();
        }

        public static AsymmetricCipherKeyPair GenerateKeyPairP256ForSubtleCrypto()
        {
            var generator = GeneratorUtilities.GetKeyPairGenerator("ecdh");
            // Passing the curve OID makes BouncyCastle keep named-curve parameters, so an exported
            // SPKI names the curve by OID, whereas keys built from bare ECDomainParameters, as in
            // the private generators below, export explicit curve parameters.
            generator.Init(new ECKeyGenerationParameters(SecObjectIdentifiers.SecP256r1, new SecureRandom()));
            return generator.GenerateKeyPair();
        }

        private static AsymmetricCipherKeyPair GenerateKeyPairP256()
        {
            // Elliptic curve domain parameters
            var p256 = NistNamedCurves.GetByName("P-256");
            var domainParameters = new ECDomainParameters(p256.Curve, p256.G, p256.N, p256.H, p256.GetSeed());

            // Generowanie klucza
            var keyPairGenerator = GeneratorUtilities.GetKeyPairGenerator("ECDH");
            var keyGenParam = new ECKeyGenerationParameters(domainParameters, new SecureRandom());
            keyPairGenerator.Init(keyGenParam);
            return keyPairGenerator.GenerateKeyPair();
        }

        /// <summary>
        /// Builds the same curve as GenerateKeyPairP256, looked up by its SEC name secp256r1 rather
        /// than the NIST name P-256.
        /// </summary>
        private static AsymmetricCipherKeyPair GenerateKeyPairP256BIS()
        {
            X9ECParameters domainParameters = ECNamedCurveTable.GetByName("secp256r1");

            var parameters = new ECDomainParameters(domainParameters.Curve, domainParameters.G, domainParameters.N, domainParameters.H, domainParameters.GetSeed());
            var g = new ECKeyPairGenerator("ECDH");
            var keyGenParam = new ECKeyGenerationParameters(parameters, new SecureRandom());

            g.Init(keyGenParam);

            return g.GenerateKeyPair();
        }

        private static byte[] GetKeyPairP256PublicRaw(AsymmetricCipherKeyPair keyPair)
        {
            ECPublicKeyParameters keyPublic = (ECPublicKeyParameters)keyPair.Public;
            // false selects the uncompressed encoding: 0x04 followed by X and Y, 65 bytes for
            // P-256.
            return keyPublic.Q.GetEncoded(false);

        }

        public static string GetKeyPairP256Public(AsymmetricCipherKeyPair keyPair) // SPKI format
        {
            return Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keyPair.Public).GetDerEncoded());
        }

        /// <summary>
        /// Base64 of a DER PKCS#8 PrivateKeyInfo, so the returned string contains the private
        /// scalar.
        /// </summary>
        public static string GetKeyPairP256Private(AsymmetricCipherKeyPair keyPair)
        {
            PrivateKeyInfo privateKeyInfo = PrivateKeyInfoFactory.CreatePrivateKeyInfo(keyPair.Private);
            return Convert.ToBase64String(privateKeyInfo.GetDerEncoded());

        }

        /// <summary>
        /// name is looked up in ECNamedCurveTable, e.g. "secp256r1" or "P-256"; an unknown name
        /// yields null, and the next line then throws NullReferenceException.
        /// </summary>
        public static AsymmetricCipherKeyPair GenerateECKeyPair(string name)
        {
            //Create ECParameters
            var domainParameters = ECNamedCurveTable.GetByName(name);
            var curve = new ECDomainParameters(domainParameters.Curve, domainParameters.G, domainParameters.N, domainParameters.H, domainParameters.GetSeed());
            var randomGenerator = new SecureRandom();
            var ecParams = new ECKeyGenerationParameters(curve, randomGenerator);

            //Generate KeyPair
            var keyGenerator = new ECKeyPairGenerator("ECDH");
            keyGenerator.Init(ecParams);
            return keyGenerator.GenerateKeyPair();
        }

        // Function to decode the public key from the given x and y coordinates
        public static ECPublicKeyParameters DecodeECPublicKey(
        string curveName,
        byte[] xBytes,
        byte[] yBytes)
        {
            // Get the named curve parameters
            var domainParams = ECNamedCurveTable.GetByName(curveName);
            var ecParams = new ECDomainParameters(
                domainParams.Curve,
                domainParams.G,
                domainParams.N,
                domainParams.H);

            // Create the BigInteger objects from the coordinates
            BigInteger x = new BigInteger(1, xBytes);
            // Sign 1 reads the bytes as unsigned big-endian, so a coordinate whose first byte is
            // 0x80 or higher stays positive.
            BigInteger y = new BigInteger(1, yBytes);

            // Create the public key parameters
            var pubKeyParams = new ECPublicKeyParameters(ecParams.Curve.CreatePoint(x, y), ecParams);

            return pubKeyParams;
        }
    }
}
