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
        public static string Base64UrlEncode(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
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
    }
}
