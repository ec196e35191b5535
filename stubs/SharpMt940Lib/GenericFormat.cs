// Stands in for Raptorious.SharpMt940Lib.Mt940Format.GenericFormat (not served): how statements are framed in a file.
namespace Raptorious.SharpMt940Lib.Mt940Format
{
    /// <summary>
    /// The framing of the statements in a file: header lines before a statement, trailer lines after it,
    /// footer lines after the trailer, the line break and whether the framing lines only begin with
    /// the separator text (a SWIFT block such as "{1:...}{4:").
    /// </summary>
    public class GenericFormat
    {
        /// <summary>Any line break: "\r\n", "\n" or "\r".</summary>
        public const string AnyLineBreak = "*";

        public GenericFormat(Separator header, Separator trailer, Separator footer)
            : this(header, trailer, footer, AnyLineBreak, false)
        {
        }

        public GenericFormat(Separator header, Separator trailer, Separator footer, string lineBreak)
            : this(header, trailer, footer, lineBreak, false)
        {
        }

        public GenericFormat(Separator header, Separator trailer, Separator footer, string lineBreak, bool separatorsAtLineStart)
        {
            Header = header ?? new Separator();
            Trailer = trailer ?? new Separator();
            Footer = footer ?? new Separator();
            LineBreak = string.IsNullOrEmpty(lineBreak) ? AnyLineBreak : lineBreak;
            SeparatorsAtLineStart = separatorsAtLineStart;
        }

        internal Separator Header { get; }
        internal Separator Trailer { get; }
        internal Separator Footer { get; }
        internal string LineBreak { get; }
        internal bool SeparatorsAtLineStart { get; }
    }
}
