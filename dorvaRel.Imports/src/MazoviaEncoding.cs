using System.Collections.Generic;
using System.Text;

namespace dorvaRel.Imports
{
    /// <summary>
    /// Strona kodowa Mazovia (polskie litery w miejscach strony 437), w obie strony: odczyt i zapis.
    /// </summary>
    public class MazoviaEncoding : Encoding
    {
        #region Tablica znaków

        /// <summary>
        /// Znaki bajtów 0x80-0xFF; bajty 0x00-0x7F to ASCII.
        /// </summary>
        private const string ZNAKI_GORNE =
            "\u00C7\u00FC\u00E9\u00E2\u00E4\u00E0\u0105\u00E7\u00EA\u00EB\u00E8\u00EF\u00EE\u0107\u00C4\u0104" + // 0x80
            "\u0118\u0119\u0142\u00F4\u00F6\u0106\u00FB\u00F9\u015A\u00D6\u00DC\u00A2\u0141\u00A5\u015B\u0192" + // 0x90
            "\u0179\u017B\u00F3\u00D3\u0144\u0143\u017A\u017C\u00BF\u2310\u00AC\u00BD\u00BC\u00A1\u00AB\u00BB" + // 0xA0
            "\u2591\u2592\u2593\u2502\u2524\u2561\u2562\u2556\u2555\u2563\u2551\u2557\u255D\u255C\u255B\u2510" + // 0xB0
            "\u2514\u2534\u252C\u251C\u2500\u253C\u255E\u255F\u255A\u2554\u2569\u2566\u2560\u2550\u256C\u2567" + // 0xC0
            "\u2568\u2564\u2565\u2559\u2558\u2552\u2553\u256B\u256A\u2518\u250C\u2588\u2584\u258C\u2590\u2580" + // 0xD0
            "\u03B1\u00DF\u0393\u03C0\u03A3\u03C3\u00B5\u03C4\u03A6\u0398\u03A9\u03B4\u221E\u03C6\u03B5\u2229" + // 0xE0
            "\u2261\u00B1\u2265\u2264\u2320\u2321\u00F7\u2248\u00B0\u2219\u00B7\u221A\u207F\u00B2\u25A0\u00A0"; //  0xF0

        private static readonly Dictionary<char, byte> bajtyZnakow = UtworzBajtyZnakow();

        private static Dictionary<char, byte> UtworzBajtyZnakow()
        {
            var ret = new Dictionary<char, byte>();
            for (int i = 0; i < ZNAKI_GORNE.Length; i++)
                ret[ZNAKI_GORNE[i]] = (byte)(0x80 + i);
            return ret;
        }

        #endregion

        public override string WebName => "mazovia";
        public override string HeaderName => "mazovia";
        public override string BodyName => "mazovia";
        public override string EncodingName => "Mazovia";
        public override bool IsSingleByte => true;

        public override int GetByteCount(char[] chars, int index, int count) => count;
        public override int GetCharCount(byte[] bytes, int index, int count) => count;
        public override int GetMaxByteCount(int charCount) => charCount;
        public override int GetMaxCharCount(int byteCount) => byteCount;

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i++)
            {
                char c = chars[charIndex + i];
                byte b;
                if (c < 0x80)
                    b = (byte)c;
                else if (!bajtyZnakow.TryGetValue(c, out b))
                    b = (byte)'?';
                bytes[byteIndex + i] = b;
            }
            return charCount;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
            {
                byte b = bytes[byteIndex + i];
                chars[charIndex + i] = b < 0x80 ? (char)b : ZNAKI_GORNE[b - 0x80];
            }
            return byteCount;
        }
    }
}
