/*
 * Converts InPost cash-on-delivery rows from the first sheet of an .xls workbook into
 * transactions. VerifyFile requires the header text MPK in column 11 of row 0, and ResetToPos sets
 * the row cursor _pos to 1 so that reading begins just below the header.
 * GetNextTransactionImplementation consumes one row per call and returns null when the row, its
 * column 0 cell or that cell's text is missing. The column 0 date fills both transaction dates and
 * column 7 supplies the amount, while columns 3, 4 and 8 to 11 are merged into the description,
 * sender and address texts.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportINPOSTXLS : ImportXLSBase
    {
        public ImportINPOSTXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "InPost"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania InPost - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(11);

            if (header == null)
            {
                throw new Exception("Plik Inpost xls ma niezidentyfikowany format.");
            }

            // The comparison is exact and case-sensitive, so extra spaces in the header cell make
            // the check fail.
            if (header.StringCellValue != "MPK")
            {
                throw new Exception("Plik Inpost xls ma niezidentyfikowany format (2).");
            }

        }

        protected override void ResetToPos()
        {
            _pos = 1;
        }

        // SPECJALNE

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            // Post-increment means the next call reads the following row even if this one returns
            // null.
            NPOI.SS.UserModel.IRow row = sheet.GetRow(_pos++);
            if (row == null)
            {
                return null;
            }
            NPOI.SS.UserModel.ICell cella = row.GetCell(0);

            if (cella == null)
            {
                return null;
            }

            string sData = cella.ToString();
            if (String.IsNullOrEmpty(sData))
            {
                return null;
            }


            DateTime dData = row.GetCellAsDateTime(0); // Data

            string sKontrahent = row.GetCellAsString(3, false);
            string sTel = row.GetCellAsString(10, false);
            string sAdres = row.GetCellAsString(4, false);

            decimal dKwota = row.GetCellAsDecimal(7, ""); // pobranie

            string sUlica = row.GetCellAsString(8, false);
            string sRef = row.GetCellAsString(9, false);

            string sMpk = row.GetCellAsString(11, false);


            // Parts are appended with a leading space and their labels and then trimmed, so MPK 12
            // and street B with no REF or address give MPK: 12 U: B.
            string adresTytul = "";
            if (!String.IsNullOrEmpty(sMpk))
            {
                adresTytul = adresTytul + " MPK: " + sMpk;
            }
            if (!String.IsNullOrEmpty(sRef))
            {
                adresTytul = adresTytul + " REF: " + sRef;
            }
            if (!String.IsNullOrEmpty(sAdres))
            {
                adresTytul = adresTytul + " " + sAdres;
            }
            if (!String.IsNullOrEmpty(sUlica))
            {
                adresTytul = adresTytul + " U: " + sUlica;
            }

            adresTytul = adresTytul.Trim();

            string sOpis = "";
            if (!String.IsNullOrEmpty(sKontrahent))
            {
                sOpis += sKontrahent;
            }
            // A phone equal to the counterparty text is not repeated in the description.
            if (!String.IsNullOrEmpty(sTel) && sKontrahent != sTel)
            {
                sOpis = sOpis + Environment.NewLine + sTel;
            }
            if (!String.IsNullOrEmpty(adresTytul))
            {
                sOpis = sOpis + Environment.NewLine + adresTytul;
            }

            // Trimming removes the line break at the start when column 3 is empty.
            sOpis = sOpis.Trim();

            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dData,
            /* dataPrzelewu */  dData,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		sKontrahent,
            /* adres */			adresTytul,
            /* uwagi */         ""
                );


        }

    }
}
