/*
 * Imports DHL cash-on-delivery attachment rows from the first sheet of an .xlsx workbook in either
 * of two column layouts. VerifyFile checks for the LP header in column 0 of row 11 and switches
 * _version to 2 when column 4 of that row reads Nr JJD. GetNextTransactionImplementation then
 * dispatches to the reader for that layout, so VerifyFile must run first. ResetToPos starts the
 * row cursor _pos at row 12, right after the header, and each reader consumes one row per call and
 * also takes a transfer date from column 2 of row 4.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLSX
{
    public class ImportDHLXLSXZalacznik : ImportXLSXBase
    {
        /// <summary>
        /// Selects the layout; it stays 1 unless VerifyFile finds the second layout's header, and
        /// any value other than 1 selects V2.
        /// </summary>
        int _version = 1;
        public ImportDHLXLSXZalacznik()
            : base()
        {
            Separator = "";
            DateTimeFormat = "dd.MM.yyyy";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "DHL - XLSX"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania DHL - załącznik do przelewu - XLSX"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _xssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(11).GetCell(0);

            if (header == null)
            {
                throw new Exception("Plik DHL xlsx ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "LP")
            {
                throw new Exception("Plik DHL xlsx ma niezidentyfikowany format (2).");
            }

            // Layout 2 has an extra column at index 4, so V2 reads every column from index 4
            // onward one position higher than V1 does (amount 5 becomes 6, address 13 becomes 14).
            if (sheet.GetRow(11).GetCell(4).StringCellValue == "Nr JJD")
            {
                _version = 2;
            }

        }

        protected override void ResetToPos()
        {
            _pos = 12;
        }

        // SPECJALNE

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_version == 1 )
            {
                return GetNextTransactionImplementationV1();
            }
            else
            {
                return GetNextTransactionImplementationV2();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementationV1()
        {
            NPOI.SS.UserModel.ISheet sheet = _xssfwb.GetSheetAt(0);  // zero based index of you want to access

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

            // The transfer date comes from a fixed header cell, not from the row, so every row
            // gets the same value. The text must end with a dd.MM.yyyy date, optionally followed
            // by " r."; removing " r." and keeping the last ten characters isolates that date, and
            // a text shorter than ten characters makes Substring throw.
            string dataPrzetwarzaniaStr = sheet.GetRow(4).GetCellAsString(2, false).Replace(" r.","");
            dataPrzetwarzaniaStr = dataPrzetwarzaniaStr.Substring(dataPrzetwarzaniaStr.Length - 10);
            DateTime dataPrzelewu = DateParse(dataPrzetwarzaniaStr);

            string sData = cella.ToString();
            if (String.IsNullOrEmpty(sData))
            {
                return null;
            }

            DateTime dData = row.GetCellAsDateTime(1); // Data
            string sNrPrzelewu = row.GetCellAsString(3,false);
            // Column 13 is preferred and column 12 is used only when 13 is empty; the transfer
            // number from column 3 is then appended, so A and 77 give A 77.
            string sAdres = row.GetCellAsString(13,false);
            if( String.IsNullOrEmpty( sAdres)) {
                sAdres = row.GetCellAsString(12, false);
            }

            sAdres = (sAdres + " " + sNrPrzelewu).Trim();

            decimal dKwota = row.GetCellAsDecimal(5, ""); // pobranie
            string sKontrahent = row.GetCellAsString(7,false);    //DHL 
            string sTel = row.GetCellAsString(8, false);    //DHL 
            string sUlica = row.GetCellAsString(9, false);
            string sKod = row.GetCellAsString(10, false);
            string sMiasto = row.GetCellAsString(11, false);
            
            // The description has four lines: the counterparty; the phone, street, postcode and
            // city; Przelew z dn. with the transfer date as yyyy-MM-dd; and the address text.
            string sOpis = sKontrahent + Environment.NewLine + sTel + " " + sUlica + " " + sKod + " " + sMiasto + Environment.NewLine + "Przelew z dn. " + dataPrzelewu.ToString("yyyy-MM-dd") + Environment.NewLine + sAdres;
            sOpis = sOpis.Trim();

            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dData,
            /* dataPrzelewu */  dataPrzelewu,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		sKontrahent,
            /* adres */			sAdres,
            /* uwagi */         ""
                );


        }


        private ITransaction.ITransaction GetNextTransactionImplementationV2()
        {
            NPOI.SS.UserModel.ISheet sheet = _xssfwb.GetSheetAt(0);  // zero based index of you want to access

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

            string dataPrzetwarzaniaStr = sheet.GetRow(4).GetCellAsString(2, false).Replace(" r.", "");
            dataPrzetwarzaniaStr = dataPrzetwarzaniaStr.Substring(dataPrzetwarzaniaStr.Length - 10);
            DateTime dataPrzelewu = DateParse(dataPrzetwarzaniaStr);

            string sData = cella.ToString();
            if (String.IsNullOrEmpty(sData))
            {
                return null;
            }

            DateTime dData = row.GetCellAsDateTime(1); // Data
            string sNrPrzelewu = row.GetCellAsString(3, false);
            // The address is taken from column 14, or from 13 when 14 is empty, one position to
            // the right of V1.
            string sAdres = row.GetCellAsString(14, false);
            if (String.IsNullOrEmpty(sAdres))
            {
                sAdres = row.GetCellAsString(13, false);
            }

            sAdres = (sAdres + " " + sNrPrzelewu).Trim();

            decimal dKwota = row.GetCellAsDecimal(6, ""); // pobranie
            string sKontrahent = row.GetCellAsString(8, false);    //DHL 
            string sTel = row.GetCellAsString(9, false);    //DHL 
            string sUlica = row.GetCellAsString(10, false);
            string sKod = row.GetCellAsString(11, false);
            string sMiasto = row.GetCellAsString(12, false);

            string sOpis = sKontrahent + Environment.NewLine + sTel + " " + sUlica + " " + sKod + " " + sMiasto + Environment.NewLine + "Przelew z dn. " + dataPrzelewu.ToString("yyyy-MM-dd") + Environment.NewLine + sAdres;
            sOpis = sOpis.Trim();

            // Both date arguments receive the header transfer date, whereas V1 passes the column 1
            // date as the first one.
            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dataPrzelewu,
            /* dataPrzelewu */  dataPrzelewu,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		sKontrahent,
            /* adres */			sAdres,
            /* uwagi */         ""
                );


        }

    }
}
