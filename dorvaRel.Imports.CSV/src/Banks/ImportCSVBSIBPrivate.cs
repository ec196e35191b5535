using ITransaction;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV. CSV napisany na bazie wzorca projektowego Metoda szablonowa.
    /// </summary>
    public class ImportCSVBSIBPrivate : ImportCSVBSIBSemicolonBase, IFileImporterInternal
    {
        /// <summary>
        /// IB layout with semicolons, Windows-1250 encoding and the oldest row first.
        /// </summary>
        public ImportCSVBSIBPrivate() : base()
        {
			Separator = ";";
			DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }
    }
}
