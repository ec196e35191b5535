/*
 * Reads GEIS cash-on-delivery reports from the first sheet of an XLSX workbook and turns each data
 * row into a TransactionBase. VerifyFile reads row 0 into _header and checks it against the three
 * known layouts. GetNextTransactionImplementation then picks a reader by exact comparison with
 * that header, so VerifyFile has to run before any row is read. ResetToPos puts _pos on row 1, and
 * each reader moves _pos forward by one row per call. A reader returns null when the row or its
 * first cell is missing.
 */
using ITransaction;
using System;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;

namespace dorvaRel.Imports.XLSX
{
    public class ImportGEISXLSX : ImportXLSXBase
    {
        /// <summary>
        /// The header constants are tab-joined column titles compared verbatim with _header, so any
        /// renamed, reordered or extra column sends a file down a different branch.
        /// </summary>
        const string HEADER_I = "Wasz nr dowodu\tData dowodu\tISO\tKwota dokumentu\tKwota z konta\tKwota płatności\tBankNr\tFimoxNr\tGPack numer paczki\tNr referencyjny 1\tUwagi do odbiorcy\tOdbiorca\tNazwa nadawcy\tNadawca kontakt\tNr rachunku";
        const string HEADER_II = "Numer LP\tSymbol zleceniodawcy\tNazwa zleceniodawcy\tData nadania\tOpis przesyłki\tNazwa odbiorcy\tAdres odbiorcy\tData zatwierdzenia przelewu\tKwota pobrania\tKwota przelewu\tNumer rachunku\tNumer referencyjny 1\tStatus rozliczenia\tStatus przesyłki\tReferencja kliencka";
        const string HEADER_NEW = "Numer przesyłki\tData wysłania\tCustomer reference\tSymbol zmienny\tKraj\tKod pocztowy\tWaga\tWartość COD\tData dostawy\tCzas dostawy\tOdbiorca\tIlość opakowan";
        /// <summary>
        /// Set by VerifyFile and read on every call to GetNextTransactionImplementation to choose
        /// the column layout.
        /// </summary>
        protected string _header = "";

        public override string ImporterName
        {
	        get
	        {
		        return "GEIS";
	        }
        }

        public override string TemplateDescription
        {
	        get
	        {
		        return "Pobrania GEIS - XLSX";
	        }
        }

        public ImportGEISXLSX ()
        {
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";
        }

        protected override void VerifyFile ()
        {
            var sheet = _xssfwb.GetSheetAt(0);
            _header = GetHeader(sheet, 0);
            ValidateHeaders(new string [] {HEADER_I, HEADER_II, HEADER_NEW }, _header);
        }

        protected override void ResetToPos ()
        {
            // Row 0 holds the header, so data starts at row 1.
            _pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation ()
        {
            // Only exact matches select the first two readers; every other header, including
            // HEADER_NEW, falls through to the third reader.
            if (_header == HEADER_I)
            {
                return GetNextTransactionImplementation_HEADER_I();
            }
            else if (_header == HEADER_II)
            {
                return GetNextTransactionImplementation_HEADER_II();
            }
            else
            {
                return GetNextTransactionImplementation_HEADER_NEW();
            }
        }

        ITransaction.ITransaction GetNextTransactionImplementation_HEADER_I ()
        {
            // _pos is incremented before the null checks, so a row that yields null is still
            // consumed.
            var row = _xssfwb.GetSheetAt(0).GetRow(_pos++);            
            if (row == null)
            {
                return null;
            }
            if (row.GetCell(0) == null)
            {
                return null;
            }

            var date = row.GetCellAsDateTime(1);
            // Column indices follow HEADER_I: 8 is the parcel number, 10 is the notes column read
            // into nadawca, 11 is the recipient and 5 is the payment amount.
            var nr_dowodu = row.GetCellAsString(8);
            var odbiorca = row.GetCellAsString(11);
            var nadawca = row.GetCellAsString(10);
            
            var amount = row.GetCellAsDecimal(5);

            string opis = nadawca;
            // Trim drops the joining space when one part is empty, e.g. nadawca "" and parcel
            // "123" give "123".
            opis = (opis + " " + nr_dowodu).Trim();

            string title = odbiorca;
            if (!string.IsNullOrEmpty(opis))
            {
                title = title + Environment.NewLine + opis;
            }

            // Trim removes the leading newline when the recipient is empty, leaving only opis.
            title = title.Trim();
            return new TransactionBase("", date, date, amount, 0.1M, "", title, odbiorca, opis);
        }


        ITransaction.ITransaction GetNextTransactionImplementation_HEADER_II ()
        {
            var row = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (row == null)
            {
                return null;
            }
            if (row.GetCell(0) == null)
            {
                return null;
            }

            // Columns follow HEADER_II: 7 is the transfer approval date, 9 is the transfer amount,
            // 0 is the LP number, 4 the description, 5 the recipient and 6 the address.
            var date = row.GetCellAsDateTime(7);
            var nr_lp = row.GetCellAsString(0);
            var opis = row.GetCellAsString(4);
            var odbiorca = row.GetCellAsString(5);
            var adres = row.GetCellAsString(6);
            
            var amount = row.GetCellAsDecimal(9);

            var referencja = row.GetCellAsString(11);
            var referencja_2 = row.GetCellAsString(14);

            var paymentDetails = "";
            paymentDetails = (opis + " " + nr_lp).Trim();
            // The title is built as recipient, then address, then description with LP number, each
            // on its own line and only when non-empty.
            string title = odbiorca;
            if (!string.IsNullOrEmpty(adres))
            {
                title = title + Environment.NewLine + adres;
            }
            if (!string.IsNullOrEmpty(paymentDetails))
            {
                title = title + Environment.NewLine + paymentDetails;
            }

            title = title.Trim();
            return new TransactionBase("", date, date, amount, 0.1M, "", title, odbiorca, paymentDetails);
        }

        ITransaction.ITransaction GetNextTransactionImplementation_HEADER_NEW()
        {
            var row = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (row == null)
            {
                return null;
            }
            if (row.GetCell(0) == null)
            {
                return null;
            }

            // A present first cell with empty text also ends the read here, in addition to the
            // checks above.
            var nrp = row.GetCellAsString(0);
            if (string.IsNullOrEmpty(nrp))
            {
                return null;
            }

            // Column 1 is the send date; column 8, the delivery date, is the one used for both
            // transaction dates.
            var date_wys = row.GetCellAsDateTime(1);
            var referencja = row.GetCellAsString(2);
            var symbol_zm = row.GetCellAsString(3);
            var amount = row.GetCellAsDecimal(7);
            var date_dos = row.GetCellAsDateTime(8);
            var odbiorca = row.GetCellAsString(10);

            var paymentDetails = "";
            // The "NR NAD:" prefix makes paymentDetails non-empty every time, so the title always
            // gets this second line.
            paymentDetails = ("NR NAD:" + nrp + " REF:" + referencja).Trim();
            string title = odbiorca;
            if (!string.IsNullOrEmpty(paymentDetails))
            {
                title = title + Environment.NewLine + paymentDetails;
            }

            title = title.Trim();
            return new TransactionBase("", date_dos, date_dos, amount, 0.1M, "", title, odbiorca, paymentDetails);
        }
    }
}
