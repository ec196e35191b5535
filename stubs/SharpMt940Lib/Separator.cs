// Stands in for Raptorious.SharpMt940Lib.Mt940Format.Separator (not served): the line(s) that mark a statement boundary.
using System;
using System.Linq;

namespace Raptorious.SharpMt940Lib.Mt940Format
{
    /// <summary>
    /// Lines that mark a boundary between statements; an empty line text means "no such line".
    /// </summary>
    public class Separator
    {
        private readonly string[] _lines;

        public Separator(params string[] lines)
        {
            _lines = (lines ?? new string[0]).Where(l => !string.IsNullOrEmpty(l)).ToArray();
        }

        /// <summary>
        /// True when the line is one of the separator's lines (or, with atLineStart, begins with one).
        /// </summary>
        internal bool Matches(string line, bool atLineStart)
        {
            string s = line.Trim();
            return _lines.Any(l => atLineStart ? s.StartsWith(l, StringComparison.Ordinal) : s == l);
        }
    }
}
