/*
 * Imports eBay transaction reports in German and Polish variants. PrepareCheck runs in both
 * Prepare overloads after the base opens the input; it skips preamble lines until one starts with
 * a known first column name and keeps that line as _header. Each GetNextTransactionImplementation
 * call sets the separator, date format and culture from _header, counts the header's fields and
 * reads one row. The field count, 28, 30, 37 or 38, fixes the column positions for amounts, order
 * date and sender. -Netto imports one amount column, -Brutto or no parameter another, and the
 * balance is always zero.
 */
using System;
using System.Linq;
using System.Text;

using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Klasa importująca raporty transakcji z eBay DE/PL
    /// </summary>
    public class ImportCSVeBayDE : ImportCSVTransakcjeECommerceBase
    {
        /// <summary>
        /// Number of fields in _header, recomputed on every GetNextTransactionImplementation call
        /// with the separator chosen there; it selects the row layout.
        /// </summary>
        protected int _headerFieldsCount;

        /// <summary>
        /// The header line exactly as PrepareCheck found it, quotes included, because the layout
        /// checks look for quoted column names.
        /// </summary>
        private string _header = "";

        /// <summary>
        /// Culture passed to DateParse for month names; it stays de-DE unless the Polish header is
        /// recognised.
        /// </summary>
        private System.Globalization.CultureInfo _cultureInfo = new System.Globalization.CultureInfo("de-DE");

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ImportCSVeBayDE()
            : base()
        {
            this.Separator = ";";
            this.DecimalSeparator = ",";
            this.Encoding = Encoding.UTF8;
            // These defaults are kept for any header that matches neither check in
            // GetNextTransactionImplementation, such as one starting with Transaktionsdatum.
            this.DateTimeFormat = "dd.MM.yyyy";
            this.NewestTransactionsOnTop = true;
            this.Info = "Parametry importu:" + Environment.NewLine + "-Brutto - import operacji w kwocie brutto (bez potrąceń)"
                + Environment.NewLine + "-Netto - import operacji w kwocie netto (po odjęciu prowizji)" + Environment.NewLine + Environment.NewLine
                + this.Info;
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "eBay DE/PL";
            }
        }

        /// <summary>
        /// Opis wymaganego szablonu importu
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Transaktionsbericht / Raport o transakcjach";
            }
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        private void PrepareCheck()
        {
            String line = null;
            int skippedLines = 0;
            // Each line is compared after trimming double quotes from its ends. Reaching the end
            // of input before a match throws instead of leaving _header unset.
            do
            {
                line = _sr.ReadLine();
                if (line == null)
                {
                    throw new Exception("Błędny format pliku importu.");
                }
                skippedLines++;
            } while (!(
                   (line.Trim(new Char[] { '"' }).StartsWith("Transaktionsdatum"))
                   || (line.Trim(new Char[] { '"' }).StartsWith("Datum der Transaktionserstellung"))
                   || (line.Trim(new Char[] { '"' }).StartsWith("Data utworzenia transakcji"))
                ));
            // The header is stored as read, with its quotes, for the checks in
            // GetNextTransactionImplementation.
            _header = line;
        }

        /// <summary>
        /// Metoda zwracająca kolejny wiersz transakcji
        /// </summary>
        /// <returns>Obiekt typu Transakcja - null gdy nie ma wierszy</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The Polish export is recognised by its quoted first column followed by a comma and
            // is read with comma fields, "d MMM yyyy" dates and pl-PL month names. The German one
            // is recognised by the same name in German followed by ";" and uses "d. MMM yyyy" with
            // de-DE.
            if (_header.Contains("\"Data utworzenia transakcji\","))
            {
                Separator = ",";
                DecimalSeparator = ",";
                DateTimeFormat = "d MMM yyyy";
                _cultureInfo = new System.Globalization.CultureInfo("pl-PL");
            }
            else if (_header.Contains("\"Datum der Transaktionserstellung\";"))
            {
                Separator = ";";
                DecimalSeparator = ",";
                DateTimeFormat = "d. MMM yyyy";
                _cultureInfo = new System.Globalization.CultureInfo("de-DE");
            }

            // Splitting the header with the separator just chosen gives the field count; this is
            // redone on every call, although _header does not change.
            this._headerFieldsCount = this.GetLineDataFromCSV(_header, this.Separator[0], "\"").Length;
            return GetNextTransactionImplementationImp();
        }

        private ITransaction.ITransaction GetNextTransactionImplementationImp()
        {
            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            String[] val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            // "--" marks an empty cell in these reports: an amount cell holding it stays zero, and
            // an order date holding it falls back to the transaction date.
            if (this._headerFieldsCount == 28)
            {
                // Dates are parsed with the culture chosen from the header, so the month names
                // must be in that language.
                DateTime _date = DateParse(val[0], _cultureInfo);
                string description = val[1];
                string transactionNumber = val[2];
                decimal amount = 0.0M;
                decimal renewal = 0.0M;
                // In the 28-field layout the gross-mode amount comes from index 24 and the
                // net-mode amount from index 5.
                if (val[24] != "--")
                {
                    renewal = DecimalParse(val[24]);
                }
                decimal totalValue = 0.0M;
                if (val[5] != "--")
                {
                    totalValue = DecimalParse(val[5]);
                }
                decimal balance = 0.0M; //brak danych o saldzie

                //ustalanie kwoty operacji
                if (ImportParams.ToLower().Contains("-brutto"))
                {
                    // -brutto and the no-parameter case both take the index 24 value; only -netto
                    // takes index 5.
                    amount = renewal;
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = totalValue;
                }
                else
                {
                    amount = renewal;
                }

                DateTime _orderDate = _date;
                if (val[7] != "--")
                {
                    _orderDate = DateParse(val[7], _cultureInfo);
                }
                // The 28-field layout has a single sender column at index 4, used both as the
                // description text and as the separate sender data field.
                string senderData = val[4];
                string sender = "";
                if (!String.IsNullOrEmpty(senderData))
                {
                    sender += senderData;
                }
                sender = sender.Trim();

                // The transaction number from index 2 is passed as the first argument, where the
                // other importers shown pass an empty string.
                return new TransactionBase(transactionNumber, _date, _orderDate, amount, balance, description, sender, "", senderData, "");
            }
            else if (this._headerFieldsCount == 30)
            {
                // The 30-field layout moves the amount columns to 25 and 6 and the order date to
                // 8, and adds a second sender column at index 5.
                DateTime _date = DateParse(val[0], _cultureInfo);
                string description = val[1];
                string transactionNumber = val[2];
                decimal amount = 0.0M;
                decimal renewal = 0.0M;
                if (val[25] != "--")
                {
                    renewal = DecimalParse(val[25]);
                }
                decimal totalValue = 0.0M;
                if (val[6] != "--")
                {
                    totalValue = DecimalParse(val[6]);
                }
                decimal balance = 0.0M; //brak danych o saldzie

                //ustalanie kwoty operacji
                if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = renewal;
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = totalValue;
                }
                else
                {
                    amount = renewal;
                }

                DateTime _orderDate = _date;
                if (val[8] != "--")
                {
                    _orderDate = DateParse(val[8], _cultureInfo);
                }
                string senderData1 = val[4];
                string senderData2 = val[5];
                string senderData = senderData1;
                string sender = "";
                // sender becomes the index 5 value and the index 4 value on separate lines; Trim
                // removes the leading newline when index 5 is empty.
                if (!String.IsNullOrEmpty(senderData2))
                {
                    sender += senderData2;
                }
                if (!String.IsNullOrEmpty(senderData))
                {
                    sender = sender + Environment.NewLine + senderData;
                }
                sender = sender.Trim();

                return new TransactionBase(transactionNumber, _date, _orderDate, amount, balance, description, sender, senderData2, senderData, "");
            }
            else if (this._headerFieldsCount == 37)
            {
                // The 37- and 38-field layouts both read the net amount from index 10 and the
                // order date from 12; the gross-mode column is 32 here.
                DateTime _date = DateParse(val[0], _cultureInfo);
                string description = val[1];
                string transactionNumber = val[2];
                decimal amount = 0.0M;
                decimal renewal = 0.0M;
                if (val[32] != "--")
                {
                    renewal = DecimalParse(val[32]);
                }
                decimal totalValue = 0.0M;
                if (val[10] != "--")
                {
                    totalValue = DecimalParse(val[10]);
                }
                decimal balance = 0.0M; //brak danych o saldzie

                //ustalanie kwoty operacji
                if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = renewal;
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = totalValue;
                }
                else
                {
                    amount = renewal;
                }

                DateTime _orderDate = _date;
                if (val[12] != "--")
                {
                    _orderDate = DateParse(val[12], _cultureInfo);
                }
                string senderData1 = val[4];
                string senderData2 = val[5];
                string senderData = senderData1;
                string sender = "";
                if (!String.IsNullOrEmpty(senderData2))
                {
                    sender += senderData2;
                }
                if (!String.IsNullOrEmpty(senderData))
                {
                    sender = sender + Environment.NewLine + senderData;
                }
                sender = sender.Trim();

                return new TransactionBase(transactionNumber, _date, _orderDate, amount, balance, description, sender, senderData2, senderData, "");
            }
            else if (this._headerFieldsCount == 38)
            {
                // Same as the 37-field branch, except that the gross-mode amount is read from
                // index 33.
                DateTime _date = DateParse(val[0], _cultureInfo);
                string description = val[1];
                string transactionNumber = val[2];
                decimal amount = 0.0M;
                decimal renewal = 0.0M;
                if (val[33] != "--")
                {
                    renewal = DecimalParse(val[33]);
                }
                decimal totalValue = 0.0M;
                if (val[10] != "--")
                {
                    totalValue = DecimalParse(val[10]);
                }
                decimal balance = 0.0M; //brak danych o saldzie

                //ustalanie kwoty operacji
                if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = renewal;
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = totalValue;
                }
                else
                {
                    amount = renewal;
                }

                DateTime _orderDate = _date;
                if (val[12] != "--")
                {
                    _orderDate = DateParse(val[12], _cultureInfo);
                }
                string senderData1 = val[4];
                string senderData2 = val[5];
                string senderData = senderData1;
                string sender = "";
                if (!String.IsNullOrEmpty(senderData2))
                {
                    sender += senderData2;
                }
                if (!String.IsNullOrEmpty(senderData))
                {
                    sender = sender + Environment.NewLine + senderData;
                }
                sender = sender.Trim();

                return new TransactionBase(transactionNumber, _date, _orderDate, amount, balance, description, sender, senderData2, senderData, "");
            }
            else
            {
                // Any other header field count ends the import with an exception; the message
                // reports the row's own field count, val.Length, not the header's.
                throw new Exception(String.Format("Niepoprawny format linii danych - długość linii: {0}", val.Length));
            }
        }

    }
}
