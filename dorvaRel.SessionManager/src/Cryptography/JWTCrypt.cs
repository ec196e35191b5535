/*
 * Produces and reads compact JWTs. SignRS256 Base64url-encodes the header and payload text, signs
 * their dot-joined form with RSA PKCS#1 v1.5 over SHA-256 and appends the encoded signature as a
 * third segment. DecodeJWTSegments parses the first two segments back into JSON objects.
 */
using dorvaRel.Base.Helpers;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using System;
using System.Collections.Generic;
using System.Text;

namespace dorvaRel.SessionManager.Cryptography
{
    internal class JWTCrypt
    {
        public static string SignRS256(string header, string payload, string privateKey)
        {
            List<string> JWT_Segments = new List<string>();
            byte[] headerBytes = UTF8Encoding.UTF8.GetBytes(header);
            byte[] payloadBytes = UTF8Encoding.UTF8.GetBytes(payload);
            JWT_Segments.Add(headerBytes.Base64UrlEncode());
            JWT_Segments.Add(payloadBytes.Base64UrlEncode());
            var signer = SignerUtilities.GetSigner("SHA256withRSA");

            // The signature covers the encoded "header.payload" text, so this join happens before
            // the third segment is added.
            var unsignedToken = string.Join(".", JWT_Segments);
            var unsignedBytes = UTF8Encoding.UTF8.GetBytes(unsignedToken);
            // privateKey must be Base64 of a DER PKCS#8 RSA key; an EC key makes this cast throw
            // InvalidCastException.
            var keyParam = (RsaKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));
            signer.Init(true, keyParam);
            signer.BlockUpdate(unsignedBytes, 0, unsignedBytes.Length);
            var sig = signer.GenerateSignature();
            JWT_Segments.Add(sig.Base64UrlEncode());

            return string.Join(".", JWT_Segments);
        }


        public static void DecodeJWTSegments(string input, out JObject jOHeader, out JObject jOBody)
        {
            // Input with fewer than two segments throws IndexOutOfRangeException, and
            // JObject.Parse throws on text that is not a JSON object.
            string[] JWT_Segments = input.Split('.');

            string header = Encoding.UTF8.GetString(JWT_Segments[0].Base64UrlDecode());
            string payload = Encoding.UTF8.GetString(JWT_Segments[1].Base64UrlDecode());

            jOHeader = JObject.Parse(header);
            jOBody = JObject.Parse(payload);
        }
    }
}
