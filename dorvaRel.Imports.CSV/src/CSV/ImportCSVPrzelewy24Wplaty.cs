/*
 * Reads tab-separated UTF-8 Przelewy24 payment lists into TransactionBase objects. Prepare drops
 * three lines before the header, keeps the header in _header, decides from it whether amounts are
 * in grosze or złoty, and validates it. GetNextTransactionImplementation sends the two 16-column
 * headers to one parser and everything else to the 15-column one. Both parsers stop at a blank
 * line or the "Suma:" row, require consecutive Lp. numbers through _lastId, and differ only in
 * where the payment form and title columns sit.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPrzelewy24Wplaty : ImportCSVPlatnosciInternetoweBase
    {
        private const string HEADER_16_COL =
            "L.p.\tID transakcji\tData przyjęcia\tData wpłaty\tKwota\tKlient\tKraj\tMiasto\tKod pocztowy\tAdres\t" +
            "E-mail\tWynik transakcji\tNr paczki\tForma płatności\tTytuł\tID sesji";
        private const string HEADER_16_COL_GR =
            "L.p.\tID transakcji\tData przyjęcia\tData wpłaty\tKwota[gr]\tKlient\tKraj\tMiasto\tKod pocztowy\tAdres\t" +
            "E-mail\tWynik transakcji\tNr paczki\tForma płatności\tTytuł\tID sesji";
        private const string HEADER_15_COL_ZL =
            "L.p.\tID transakcji\tData przyjęcia\tData wpłaty\tKwota[zł]\tKlient\tKraj\tMiasto\tKod pocztowy\tAdres\t" +
            "E-mail\tNr paczki\tForma płatności\tTytuł\tID sesji";
        private const string HEADER_15_COL_ZL_2 =
            "Lp.\tId transakcji\tData utworzenia\tData wpłaty\tKwota [zł]\tKlient" +
                   "\tKraj\tMiasto\tKod pocztowy\tAdres" +
            "\tE-mail\tNr paczki\tForma płatności\tTytuł\tID sesji";

        protected string _header;

        /// <summary>
        /// Holds the Lp. of the last row read. Starting at 0 means the first row must be numbered
        /// 1.
        /// </summary>
        private int _lastId;
        /// <summary>
        /// True means the amount column holds whole grosze. PrepareCheck clears it when the header
        /// labels amounts in zł.
        /// </summary>
        private bool _kwotaWGr = true;

        public ImportCSVPrzelewy24Wplaty()
        {
            Separator = "\t";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Przelewy24 - wpłaty (stary panel)";
        public override string TemplateDescription => "Lista transakcji (wpłaty / wyciągi)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            PrepareCheck();
        }

        private void PrepareCheck()
        {
            // Trzy pierwsze wiersze to tytuły i data eksportu, wyrzucamy je
            _sr.ReadLine();
            _sr.ReadLine();
            _sr.ReadLine();

            // Nagłówek
            _header = _sr.ReadLine();
            // Of the accepted headers, the two 15-column ones contain a zł label and clear the
            // flag, while the two 16-column ones keep it. Each parser's short-row check therefore
            // uses its own column count. A null header leaves the flag set.
            if (_header != null && (_header.Contains("Kwota[zł]") || _header.Contains("Kwota [zł]")))
            {
                _kwotaWGr = false;
            }
            
            ValidateHeaders(new[] {
                HEADER_16_COL, HEADER_16_COL_GR,
                HEADER_15_COL_ZL, HEADER_15_COL_ZL_2
            }, _header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Exact equality, so any header other than the two 16-column texts goes to the
            // 15-column parser.
            if (_header == HEADER_16_COL || _header == HEADER_16_COL_GR)
            {
                return GetNextTransactionImplementation_COL_16();
            }
            else
            {
                return GetNextTransactionImplementation_COL_15();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_COL_15()
        {
            string line = GetNextLine(false);

            if (string.IsNullOrEmpty(line)) return null;

            if (string.IsNullOrEmpty(line.Trim())) return null;

            if (line.Trim().StartsWith("Suma:")) return null;

            // Fields are split with a single quote as the quote character.
            string[] s = GetLineDataFromCSV(line, Separator[0], "'");

            // Jeżeli tytuł jest pusty to pozycja generuje podwójną linię
            if (_kwotaWGr)
            {
                // A short row means the entry spilled onto a second physical line, which is read
                // and dropped so the next call starts at the next entry. The row itself is still
                // parsed, and the length checks below supply empty strings for missing columns.
                if (s.Length < 16)
                {
                    _sr.ReadLine(); // wyrzucamy jedną
                }
            }
            else
            {
                if (s.Length < 15)
                {
                    _sr.ReadLine(); // wyrzucamy jedną
                }
            }


            // Rows 1, 2, 4 throw at 4 because 4 - 2 is not 1. A non-numeric Lp. makes int.Parse
            // throw.
            int nextId = int.Parse(s[0]);
            if (nextId - _lastId != 1) throw new Exception("Wykryto nieciągłość po numerze LP przy imporcie danych.");
            _lastId = nextId;

            string paymentId = s[1];
            // The first 10 characters fit yyyy-MM-dd. An empty payment date in column 3 falls back
            // to this creation date.
            string paymentDate = s[2].Substring(0, 10);

            string paymentCompleteDate;
            if (!String.IsNullOrEmpty(s[3]))
            {
                paymentCompleteDate = s[3].Substring(0, 10);
            }
            else
            {
                paymentCompleteDate = paymentDate;
            }

            // In grosze mode the integer is divided by 100, so "12345" becomes 123.45, and a value
            // containing a decimal point fails int.Parse.
            decimal amountPayment = _kwotaWGr ? (((decimal)int.Parse(s[4])) / 100) : DecimalParse(s[4]);
            string amountCanceled = "0.00";
            string comment = "";
            // By the 15-column headers: column 5 Klient goes into email, 7 Miasto into nrPack, 8
            // Kod pocztowy into city, 10 E-mail into paymentTrans, 12 Forma płatności into klient
            // and 13 Tytuł into title. Column 5 is read unguarded, so a row needs at least six
            // fields.
            string email = s[5].Trim();
            string nrPack = "";
            if (s.Length > 7)
            { nrPack = s[7]; }
            string city = "";
            if (s.Length > 8)
            { city = s[8]; }
            string address = "";
            if (s.Length > 9)
            { address = s[9]; }
            // Joins Adres, a line break, then Kod pocztowy and Miasto.
            string addressInfo = (address + Environment.NewLine + city + " " + nrPack).Trim();
            string paymentTrans = "";
            if (s.Length > 10)
            { paymentTrans = s[10]; };
            string klient = "";
            if (s.Length > 12)
            { klient = s[12]; }
             string title = "";
            if (s.Length > 13)
            { title = s[13]; }

            if (!string.IsNullOrEmpty(email))

            {
                comment = comment + email;
            }

            if (!string.IsNullOrEmpty(addressInfo))

            {
                comment = comment + Environment.NewLine + (addressInfo);
            }

            if (!string.IsNullOrEmpty(paymentTrans))

            {
                comment = comment + Environment.NewLine + (paymentTrans);
            }

            if (!string.IsNullOrEmpty(title))

            {
                comment = comment + Environment.NewLine + (title);
            }

            comment = comment.Trim();
            string payMethod = klient;
            // klient becomes the payment method, and the cancelled amount is always zero.
            return new TransactionBase(paymentId, DateParse(paymentDate),
                DateParse(paymentCompleteDate), amountPayment, DecimalParse(amountCanceled), payMethod,
             comment, email, title);

        }

        private ITransaction.ITransaction GetNextTransactionImplementation_COL_16()
        {
            // Same flow as the 15-column parser. Wynik transakcji at position 11 shifts Forma
            // płatności and Tytuł to 13 and 14, while positions up to 10 are unchanged.
            string line = GetNextLine(false);

            if (string.IsNullOrEmpty(line)) return null;

            if (string.IsNullOrEmpty(line.Trim())) return null;

            if (line.Trim().StartsWith("Suma:")) return null;

            string[] s = GetLineDataFromCSV(line, Separator[0], "'");

            // Jeżeli tytuł jest pusty to pozycja generuje podwójną linię
            if (_kwotaWGr)
            {
                if (s.Length < 16)
                {
                    _sr.ReadLine(); // wyrzucamy jedną
                }
            }
            else
            {
                if (s.Length < 15)
                {
                    _sr.ReadLine(); // wyrzucamy jedną
                }
            }


            int nextId = int.Parse(s[0]);
            if (nextId - _lastId != 1) throw new Exception("Wykryto nieciągłość po numerze LP przy imporcie danych.");
            _lastId = nextId;

            string paymentId = s[1];
            string paymentDate = s[2].Substring(0, 10);

            string paymentCompleteDate;
            if (!String.IsNullOrEmpty(s[3]))
            {
                paymentCompleteDate = s[3].Substring(0, 10);
            }
            else
            {
                paymentCompleteDate = paymentDate;
            }

            decimal amountPayment = _kwotaWGr ? (((decimal)int.Parse(s[4])) / 100) : DecimalParse(s[4]);
            string amountCanceled = "0.00";
            string comment = "";
            string email = s[5].Trim();
            string nrPack = "";
            if (s.Length > 7)
            { nrPack = s[7]; }
            string city = "";
            if (s.Length > 8)
            { city = s[8]; }
            string address = "";
            if (s.Length > 9)
            { address = s[9]; }
            string addressInfo = (address + Environment.NewLine + city + " " + nrPack).Trim();
            string paymentTrans = "";
            if (s.Length > 10)
            { paymentTrans = s[10]; };
            // Forma płatności and Tytuł are read from 13 and 14 here, one position later than in
            // the 15-column layout.
            string klient = "";
            if (s.Length > 13)
            { klient = s[13]; }
            string title = "";
            if (s.Length > 14)
            { title = s[14]; }
            
            if (!string.IsNullOrEmpty(email))

            {
                comment = comment + email;
            }

            if (!string.IsNullOrEmpty(addressInfo))

            {
                comment = comment + Environment.NewLine + (addressInfo);
            }

            if (!string.IsNullOrEmpty(paymentTrans))

            {
                comment = comment + Environment.NewLine + (paymentTrans);
            }

            if (!string.IsNullOrEmpty(title))

            {
                comment = comment + Environment.NewLine + (title);
            }

            comment = comment.Trim();
            string payMethod = klient;
            return new TransactionBase(paymentId, DateParse(paymentDate),
                DateParse(paymentCompleteDate), amountPayment, DecimalParse(amountCanceled), payMethod,
             comment, email, title);
        }
    }
}
