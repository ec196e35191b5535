/*
 * Reads cash-on-delivery rows from the first sheet of an .xls workbook and turns each into a
 * transaction. VerifyFile accepts the file only when row 0 holds the text MPK in column 11.
 * ResetToPos puts the row cursor _pos on row 1, just below that header, and each
 * GetNextTransactionImplementation call consumes one row and advances _pos. A row yields null when
 * it is missing or when its column 0 cell is missing or empty; otherwise column 0 gives the date
 * and column 7 the amount, and the text columns are merged into the description and address.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportAmbroExpressXLS : ImportXLSBase
    {
        public ImportAmbroExpressXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "Ambro Express"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania Ambro Express - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(11);

            // GetCell returns null when row 0 has no cell at index 11, so a sheet too narrow to
            // carry the MPK header fails here with the first message.
            if (header == null)
            {
                throw new Exception("Plik xls ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "MPK")
            {
                throw new Exception("Plik xls ma niezidentyfikowany format (2).");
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
            // _pos is post-incremented, so the cursor moves on even when this row is rejected
            // below.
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

    
            // The same date is passed as both date arguments of the transaction.
            DateTime dData = row.GetCellAsDateTime(0); // Data

            string sKontrahent = row.GetCellAsString(3,false);
            string sTel = row.GetCellAsString(10,false);
            string sAdres = row.GetCellAsString(4,false);
            
            decimal dKwota = row.GetCellAsDecimal(7, ""); // pobranie

            string sUlica = row.GetCellAsString(8, false);
            string sRef = row.GetCellAsString(9, false);

            string sMpk = row.GetCellAsString(11, false);

            // The address text is built from the MPK, REF, address and street columns in that
            // order, and each part is added only when non-empty; for MPK 12, no REF, address A and
            // street B it becomes " MPK: 12 A U: B", and the Trim below drops the leading space.
            string adresTytul = "";
            if (!String.IsNullOrEmpty(sMpk))
            {
                adresTytul = adresTytul + " MPK: " + sMpk;
            }
            // The value from column 9 is labelled "REF".
            if (!String.IsNullOrEmpty(sRef) )
            {
                adresTytul = adresTytul + " REF: " + sRef;
            }
            if( !String.IsNullOrEmpty( sAdres ) ) {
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
            // The phone is skipped when it repeats the counterparty text, so the same value in
            // columns 3 and 10 appears once.
            if (!String.IsNullOrEmpty(sTel) && sKontrahent != sTel)
            {
                sOpis = sOpis + Environment.NewLine + sTel;
            }
            if (!String.IsNullOrEmpty(adresTytul))
            {
                sOpis = sOpis + Environment.NewLine + adresTytul;
            }

            // Trim drops the leading line break that is left when column 3 is empty, so a row with
            // only a phone value ends up as that value alone.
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
