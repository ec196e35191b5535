/*
 * Provides shared line reading, CSV splitting and error reporting for file importers. Prepare
 * loads the whole text into _content and opens _sr over it, after which a subclass reads its
 * header straight from _sr. Each GetNextTransaction call then runs the subclass's
 * GetNextTransactionImplementation, which pulls rows through GetNextLine and splits them with
 * GetLineDataFromCSV. A null result closes the reader and ends the import. Any exception also
 * closes the reader and is rethrown with the line number, current line and whole content. Prepare
 * must run before GetNextTransaction, because _sr is null until then.
 */
using ITransaction;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports
{
    public class ImportCSVBase : ImportBase, IFileImporter
    {
        string IFileImporter.AccountNumber { get => AccountNumber; set => AccountNumber = value; }
        string IFileImporter.AccountCurrency { get => AccountCurrency; set => AccountCurrency = value; }

        protected StreamReader _sr = null;
        /// <summary>
        /// Holds the last line returned by GetNextLine so that error messages can show it.
        /// </summary>
        protected string _line = "";
        /// <summary>
        /// Counts only lines read through GetNextLine. Header lines read directly from _sr are not
        /// counted, so the first data row is 1.
        /// </summary>
        protected int _lineNo = 0;

        /// <summary>
        /// Line read ahead by PeekNextLine; GetNextLine returns it before reading anything more
        /// from _sr.
        /// </summary>
        protected string _peekedLine = null;

        protected string _content = null;

        public ImportCSVBase() { }

		protected virtual string PeekNextLine(bool nonEmpty = false)
		{
			// The peek has already advanced _sr and _lineNo, so the following GetNextLine returns
			// this line without counting it twice.
			_peekedLine = GetNextLine(nonEmpty);
			return _peekedLine;
		}

		protected virtual string GetNextLine(bool nonEmpty = false)
        {
            if(_peekedLine != null)
            {
                _line = _peekedLine;
                _peekedLine = null;
            }
            else
            {
                _line = _sr.ReadLine();
                _lineNo++;
            }

            // Only one header line is skipped, and the line after it is not checked again. The
            // base VerifyIfHeader returns false, so this step does nothing unless a subclass
            // overrides it.
            if (VerifyIfHeader(_line))
            {
                _line = _sr.ReadLine();
                _lineNo++;
            }

            if (nonEmpty)
            {
                // Keeps reading past empty lines. At end of stream the loop stops on whatever
                // ReadLine returned, either null or a final empty line.
                while (string.IsNullOrEmpty(_line))
                {
                    _line = _sr.ReadLine();
                    _lineNo++;

                    if (_sr.EndOfStream)
                        break;
                }
            }

            return _line;
        }

		protected int GetHeaderLength(string header)
		{
            // Counts fields by plain splitting on Separator, ignoring quotes: 'a;b;c' gives 3.
            return header.Split(new string[] { Separator }, StringSplitOptions.None).Length;
		}

		protected virtual bool VerifyIfHeader(string line)
		{
            return false;
		}

		protected virtual string[] GetLineDataFromCSV(string line, char separator = ',', string quote = "\"")
        {
            return SplitCSV(line, separator, quote).ToArray<string>();
        }

        public static IEnumerable<String> SplitCSV(String line, char separator = ',', string quote = "\"")
        {
            // Each match is one field. A quoted field starts right after the line start or a
            // separator, ends right before a separator or the line end, and its body may contain
            // separators and doubled quotes. Otherwise the field is an unquoted run of
            // non-separator characters. For a;"b;c"; the fields are a, b;c and an empty last
            // field.
            Regex r = new Regex(
              "((?<=(^|" + Regex.Escape(separator.ToString()) + "))(?<quoteStart>" + Regex.Escape(quote) + ")" +
              "([^" + Regex.Escape(quote) + "]" + "|" + Regex.Escape(quote) + Regex.Escape(quote) + ")*" + "(?<quoteEnd>" + Regex.Escape(quote) + ")(?=(" + Regex.Escape(separator.ToString()) + "|$)+)" + "|(?<=^|" + Regex.Escape(separator.ToString()) + ")[^" + Regex.Escape(separator.ToString()) + "]*(?=" + Regex.Escape(separator.ToString()) + "|$))", RegexOptions.Compiled);
            foreach (Match m in r.Matches(line))
            {
                var v = m.Value.TrimStart(separator);
                if (v.Length > 0)
                {
                    // Only the outer quotes are removed; a doubled quote inside the field stays
                    // doubled.
                    if (m.Groups["quoteStart"].Value == quote)
                        v = v.Substring(quote.Length);
                    if (m.Groups["quoteEnd"].Value == quote)
                        v = v.Substring(0, v.Length - quote.Length);
                }
                yield return v;
            }
        }

        public virtual void Prepare(string content, Encoding enc)
        {
            _content = content;

            // A non-null enc replaces the importer's Encoding for this and later reads. The text
            // is encoded and decoded with that same encoding, so it round-trips for any characters
            // the encoding can represent.
            if (enc != null)
                this.Encoding = enc;

            MemoryStream mem_stream = new MemoryStream(Encoding.GetBytes(content));
            mem_stream.Seek(0, SeekOrigin.Begin);
            _sr = new StreamReader(mem_stream, Encoding);
        }

        public virtual void Prepare(string fileName)
        {
            if(!File.Exists(fileName))
            {
                throw new Exception(string.Format("Podany plik '{0}' nie istnieje.",fileName));
            }
            // The file is read twice: once whole into _content for error messages, and again as a
            // stream for line-by-line parsing.
            _content = File.ReadAllText(fileName, Encoding);
            _sr = new StreamReader(File.OpenRead(fileName), Encoding);
        }

        private void CloseStreamReader()
        {
            try
            {
                // Setting _sr to null after closing makes a second call do nothing; any exception
                // from Close is caught and dropped.
                if(_sr != null)
                {
                    _sr.Close();
                    _sr = null;
                }
            }
            catch (Exception) { }
        }

        public virtual ITransaction.ITransaction GetNextTransaction()
        {
            try
            {
                ITransaction.ITransaction ret = null;
                do
                {
                    // Repeats until UseImportParams accepts a transaction, so rows it rejects are
                    // skipped rather than returned.
                    ret = GetNextTransactionImplementation();
                    if (ret == null)
                    {
                        CloseStreamReader();
                        return null;
                    }
                }
                while (UseImportParams(ret) == false);

                return ret;
            }
            catch (Exception ex)
            {
                CloseStreamReader();
                // The message carries the importer name, the template, the data line number, the
                // current line text and the entire file content.
                throw new Exception(string.Format("{0} ({1}) - Błąd podczas wczytywania pliku CSV: {2} \r\nNumer wiersza danych: {3}\r\nDane:\r\n{4}\r\n---\r\n{5}", ImporterName, TemplateDescription, ex.Message, _lineNo, _line ?? "", _content ?? ""));
            }
        }

        public virtual ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Subclasses must override this; the base version always throws.
            throw new NotSupportedException();
        }
    }
}
