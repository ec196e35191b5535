/*
 * Loads an xlsx (Office Open XML) workbook with NPOI, with the same lifecycle as the xls importer.
 * Prepare builds _xssfwb from the file, maps load errors to messages, and then calls the
 * overridable VerifyFile and ResetToPos. GetNextTransaction pulls rows through
 * GetNextTransactionImplementation, keeps only those accepted by UseImportParams, and stops at the
 * first null. It also offers GetHeader, which turns a header row into a single tab-separated
 * string that subclasses can compare against an expected layout.
 */
using ITransaction;
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Serialization;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.Streaming;
using NPOI.XSSF.UserModel;


namespace dorvaRel.Imports
{
    ///<summary>
    ///Klasa bazowa wykorzystująca bibliotekę NPOI do odczytu wyciągów w formacie xlsx.
    ///</summary>
    public class ImportXLSXBase : ImportXLSXLSXBase, IFileImporter
    {
        /// <summary>
        /// Workbook created by Prepare(string). It is null until then.
        /// </summary>
        protected XSSFWorkbook _xssfwb;
        /// <summary>
        /// Zero-based row cursor, set by ResetToPos and advanced by row readers. It is also
        /// included in the wrapped error message.
        /// </summary>
        protected int _pos;

        public ImportXLSXBase()
            : base()
        {
            Encoding = Encoding.UTF8;
            // Tab separator, the same character GetHeader places between header cells.
            Separator = "\t";
        }

        protected void SetLocaleCalendarFix()
        {
        }

        /// <summary>
        /// Concatenates the ToString text of each cell in the given row, putting a tab before each
        /// one. Trim then removes the leading tab and any trailing whitespace. For example, cells
        /// "Data" and "Kwota" give "\tData\tKwota", which becomes "Data\tKwota". The row must exist
        /// in the sheet.
        /// </summary>
        protected string GetHeader(NPOI.SS.UserModel.ISheet sheet, int headerRowPos = 0)
        {
            string header = "";

            sheet.GetRow(headerRowPos).Cells.ForEach(icell =>
           {
               header += "\t" + icell;
          });
            header = header.Trim();

            return header;
        }

        public virtual void Prepare(string content, Encoding enc)
        {
            if (enc != null) Encoding = enc;

            throw new NotImplementedException();
        }

        ///<summary>
        ///Wczytuje plik XLSX o podanej nazwie.
        ///</summary>
        ///<param name="filename">Nazwa pliku XLSX.</param>
        public virtual void Prepare(string filename)
        {
            if (File.Exists(filename) == false)
                throw new Exception(string.Format("Podany plik '{0}' nie istnieje.", filename));

            // The file is opened read-only and shared for reading. It is closed after VerifyFile
            // and ResetToPos have finished.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    _xssfwb = new XSSFWorkbook(stream); //XSSFWorkbook - xlsx/office open xml
                }
                catch (NPOI.HSSF.OldExcelFormatException)
                {
                    // Raised when the file is an Excel format older than 97. The user is asked to
                    // convert it.
                    throw new Exception("Nieobługiwany format pliku Excel (sprzed 97/2000/XP/2003).\r\nWymagana konwersja do nowszej wersji.");
                }
                catch (System.Exception ex)
                {
                    // Any other load failure whose message contains this signature text gets a
                    // hint to convert xls to xlsx. All remaining exceptions are rethrown as they
                    // are.
                    if (ex.Message.Contains("Wrong Local header signature: 0xE011CFD0"))
                        throw new Exception("Błędny format pliku (0xE011CFD0) - skonweruj plik z formatu xls na xlsx.");
                    else
                        throw;
                }

                VerifyFile();
                ResetToPos();
            }
        }

        protected virtual void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
        }

        protected virtual void ResetToPos()
        {
            _pos = 0;
        }

        ///<summary>
        ///Pobierz dane kolejnej transakcji.
        ///</summary>
        ///<returns>Kolejna transakcja lub null jeśli nie ma więcej danych.</returns>
        public virtual ITransaction.ITransaction GetNextTransaction()
        {
            try
            {
                ITransaction.ITransaction ret = null;
                // Rejected transactions are skipped by reading further rows. A null from the
                // implementation ends the data and is returned to the caller.
                do
                {
                    ret = GetNextTransactionImplementation();
                    if (ret == null)
                        return null;
                }
                while (!UseImportParams(ret));
                return ret;
            }
            catch (Exception ex)
            {
                // The _pos shown here is one past the failing row, because implementations
                // increment it when fetching.
                throw new Exception(string.Format("{0} ({1}) - Błąd podczas wczytywania pliku XLSX: {2}\r\nLinia danych: {3}", this.ImporterName, this.TemplateDescription, ex.Message, _pos));
            }
        }

        public virtual ITransaction.ITransaction GetNextTransactionImplementation()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit interface members that forward to the inherited account properties.
        /// </summary>
        string IFileImporter.AccountNumber
        {
            get { return base.AccountNumber; }
            set { base.AccountNumber = value; }
        }

        string IFileImporter.AccountCurrency
        {
            get { return base.AccountCurrency; }
            set { base.AccountCurrency = value; }
        }
    }
}
