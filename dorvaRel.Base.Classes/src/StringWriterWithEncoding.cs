/*
 * A StringWriter whose Encoding property returns the one passed in, so an XmlWriter over it
 * declares that encoding instead of UTF-16.
 */
using System.IO;
using System.Text;

namespace dorvaRel.Base.Classes
{
    public sealed class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding encoding;

        public StringWriterWithEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return encoding; }
        }
    }
}
