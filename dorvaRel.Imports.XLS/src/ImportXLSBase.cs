/*
 * Loads a binary (xls) Excel workbook with NPOI and hands out one transaction per call. Prepare
 * opens the file read-only, builds _hssfwb and turns NPOI format errors into messages for the
 * user. It then calls VerifyFile and ResetToPos, which subclasses override to check their sheet
 * layout and to set the first data row. After that, GetNextTransaction calls the subclass's
 * GetNextTransactionImplementation, which reads the row at _pos and advances it. Prepare must run
 * before the first transaction is requested, because the row readers use the workbook it loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.POIFS.FileSystem;
using ITransaction;
using NPOI.HSSF;


namespace dorvaRel.Imports
{
    ///<summary>
    ///Klasa bazowa wykorzystująca bibliotekę NPOI do odczytu wyciągów w formacie xls.
    ///</summary>
    public class ImportXLSBase : ImportXLSXLSXBase, IFileImporter
    {
        /// <summary>
        /// Workbook loaded by Prepare(string). It stays null until then, and the subclasses'
        /// VerifyFile and GetNextTransactionImplementation read the first sheet from it.
        /// </summary>
        protected HSSFWorkbook _hssfwb;
        /// <summary>
        /// Zero-based index of the next sheet row to read. ResetToPos sets it to the first data
        /// row, and subclasses advance it with a post-increment as they read. It is also printed in
        /// the error message of GetNextTransaction.
        /// </summary>
        protected int _pos;

        public ImportXLSBase()
            : base()
        {
            Encoding = Encoding.UTF8;
        }

        public virtual void Prepare(string content, Encoding enc)
        {
            if (enc != null) Encoding = enc;

            throw new NotImplementedException();
        }

        ///<summary>
        ///Wczytuje plik XLS o podanej nazwie.
        ///</summary>
        ///<param name="filename">Nazwa pliku XLS.</param>
        public virtual void Prepare(string filename)
        {
            if (File.Exists(filename) == false)
                throw new Exception(string.Format("Podany plik '{0}' nie istnieje.", filename));

            // FileShare.Read lets other readers keep the file open while it is loading. The stream
            // is disposed only after VerifyFile and ResetToPos have run.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    _hssfwb = new HSSFWorkbook(stream); //HSSFWorkbook - xls/msexcel
                }
                catch (System.ArgumentException aex)
                {
                    // NPOI signals xlsx (OOXML) content given to the binary reader through an
                    // ArgumentException whose message mentions OOXML. That case gets a conversion
                    // hint, and any other argument error is rethrown unchanged.
                    if (aex.Message.Contains("OOXML"))
                        throw new Exception("Nieobługiwany format pliku Excel.\r\nWymagana konwersja.");
                    else
                        throw;
                }
                catch (NPOI.POIFS.FileSystem.NotOLE2FileException noex)
                {
                    // The file does not start with an OLE2 header. One specific signature reported
                    // by NPOI gets a message about mht files, and every other signature gets the
                    // generic request to save as xls.
                    if (noex.Message.Contains("Invalid header signature; read 0x7265562D454D494D"))
                        throw new Exception("Nieobługiwany format pliku Excel (mht).\r\nZapisz plik Excel mht jako Excel xls.");

                    throw new Exception("Niepoprawna sygnatura pliku Excel.\r\nZapisz plik w formacie xls.");
                }
                catch (NPOI.HSSF.OldExcelFormatException)
                {
                    throw new Exception("Nieobługiwany format pliku Excel (sprzed 97/2000/XP/2003).\r\nWymagana konwersja do nowszej wersji.");
                }

                // The layout check runs on the freshly loaded workbook before the row cursor is
                // placed. A subclass can use it to reject the file or to set its own column
                // offsets.
                VerifyFile();
                ResetToPos();
            }
        }

        protected virtual void VerifyFile()
        {
            ISheet sheet = _hssfwb.GetSheetAt(0);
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
                // A null from the implementation means there is no more data and ends the loop at
                // once. A transaction that UseImportParams rejects is dropped, and the next row is
                // read. For example, if rows 6 and 7 are rejected and row 8 is accepted, this call
                // returns row 8's transaction.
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
                // Every failure is wrapped with the importer name, the template and _pos.
                // Implementations increment _pos as they fetch a row, so the number shown is one
                // past the row that failed.
                throw new Exception(string.Format("{0} ({1}) - Błąd podczas wczytywania pliku XLS: {2}\r\nLinia danych: {3}", this.ImporterName, this.TemplateDescription, ex.Message, _pos));
            }
        }

        public virtual ITransaction.ITransaction GetNextTransactionImplementation()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit IFileImporter implementations that only forward to the inherited base-class
        /// properties.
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
