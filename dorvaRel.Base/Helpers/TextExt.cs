using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace dorvaRel.Base.Helpers
{
    /// <summary>
    /// Operacje na tekstach (base64url, JWT).
    /// </summary>
    public static class TextExt
    {
        /// <summary>
        /// Base64 bez dopełnienia '=' z '-' i '_' w miejsce '+' i '/'.
        /// </summary>
        public static string Base64UrlEncode(this byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Odwrotność Base64UrlEncode: tekst base64url (bez dopełnienia '=') na bajty.
        /// </summary>
        public static byte[] Base64UrlDecode(this string s)
        {
            string b64 = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '='));
        }

        /// <summary>
        /// Tekst szesnastkowy ("0a1B..."; parzysta liczba znaków) na bajty.
        /// </summary>
        public static byte[] HexStringToBytes(this string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Czy tekst zawiera podany fragment przy danym sposobie porównania.
        /// </summary>
        public static bool Contains(this string s, string value, StringComparison comparisonType)
        {
            return s.IndexOf(value, comparisonType) >= 0;
        }

        /// <summary>
        /// Zwraca część payload tokena JWT (drugi segment) jako obiekt JSON.
        /// </summary>
        public static JObject DecodeJWTPayload(string jwt)
        {
            string payload = jwt.Split('.')[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
        }

        /// <summary>
        /// The XML indented for reading. With detectEncoding the bytes are read in the encoding the
        /// document declares (or its byte order mark); otherwise as UTF-8.
        /// </summary>
        public static string XMLPrettyPrint(byte[] xml, bool detectEncoding)
        {
            var doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            if (detectEncoding)
            {
                using (var stream = new System.IO.MemoryStream(xml))
                    doc.Load(stream);
            }
            else
            {
                doc.LoadXml(Encoding.UTF8.GetString(xml).TrimStart('\uFEFF'));
            }

            var sb = new StringBuilder();
            var settings = new System.Xml.XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = true };
            using (var writer = System.Xml.XmlWriter.Create(sb, settings))
                doc.Save(writer);
            return sb.ToString();
        }
    }
}
