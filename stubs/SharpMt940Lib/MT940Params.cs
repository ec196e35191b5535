// Stands in for Raptorious.SharpMt940Lib.MT940Params (customised library, not served): the subfield codes of :86: per detail.
using System.Collections.Generic;
using System.Linq;

namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// Subfield codes of the :86: field (e.g. "~20", "&gt;32", "110&gt;20") per detail. Codes added for the
    /// same detail accumulate: their values are joined in the order they appear in the file.
    /// </summary>
    public class MT940Params
    {
        private readonly Dictionary<string, MT940TrDetail> _codes = new Dictionary<string, MT940TrDetail>();

        /// <summary>
        /// A physical line of :86: as long as this was cut by the bank and the next line continues it
        /// directly; a shorter one is joined to the next with a space. 0 or less: always a space.
        /// </summary>
        public int MaxLineLength { get; set; } = 65;

        /// <summary>As MaxLineLength, for the pieces of the description (title).</summary>
        public int MaxLineLengthDescription { get; set; }

        /// <summary>As MaxLineLength, for the pieces of the partner's name.</summary>
        public int MaxLineLengthName { get; set; }

        /// <summary>
        /// The marker that precedes the two digits of every subfield; when not set, it is the codes'
        /// own text without their last two digits.
        /// </summary>
        public string CodesSeparator { get; set; }

        public void AddCodeFor(MT940TrDetail detail, string code)
        {
            _codes[code] = detail;
        }

        public void AddCodeFor(MT940TrDetail detail, string[] codes)
        {
            foreach (var code in codes)
                AddCodeFor(detail, code);
        }

        internal bool TryGetDetail(string code, out MT940TrDetail detail) => _codes.TryGetValue(code, out detail);

        internal IEnumerable<string> GetCodeMarkers()
        {
            if (!string.IsNullOrEmpty(CodesSeparator))
                return new[] { CodesSeparator };
            return _codes.Keys.Where(k => k.Length > 2).Select(k => k.Substring(0, k.Length - 2)).Distinct();
        }
    }
}
