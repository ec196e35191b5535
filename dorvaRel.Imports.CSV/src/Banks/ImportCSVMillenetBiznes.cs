/*
 * Turns comma-separated current-account exports from a business banking service into
 * TransactionBase objects. The constructor sets the format settings used by ImportCSVBankBase:
 * comma fields, dot decimals, yyyy-MM-dd dates and windows-1250 text. Either Prepare overload has
 * the base class open the input, then reads the first line and checks it against three accepted
 * header spellings, so Prepare must run before any row is read. Each later
 * GetNextTransactionImplementation call turns one data line into a transaction, or returns null at
 * the end. It rejoins the description columns, rebuilds VAT segments and orders the two dates.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVMillenetBiznes : ImportCSVBankBase
    {
        /// <summary>
        /// HEADER_1 differs from HEADER_2 only by the non-breaking space (U+00A0) after "Numer".
        /// HEADER_3 renames later columns. Both the candidates and the read line have quotes
        /// removed before they are compared.
        /// </summary>
        private const string HEADER_1 = "Numer\u00A0rachunku/karty,Data transakcji,Data rozliczenia,Rodzaj transakcji,Na rachunek/ Z rachunku,Odbiorca / Nadawca,Opis,Obciążenie,Uznanie,Saldo,Waluta";
        private const string HEADER_2 = "Numer rachunku/karty,Data transakcji,Data rozliczenia,Rodzaj transakcji,Na rachunek/ Z rachunku,Odbiorca / Nadawca,Opis,Obciążenie,Uznanie,Saldo,Waluta";
        private const string HEADER_3 = "Numer rachunku/karty,Data transakcji,Data rozliczenia,Rodzaj transakcji,Na konto/Z konta,Odbiorca/Zleceniodawca,Opis,Obciążenia,Uznania,Saldo,Waluta";

        public ImportCSVMillenetBiznes()
        {
            this.Separator                      = ",";
            this.DecimalSeparator               = ".";
            this.DateTimeFormat                 = "yyyy-MM-dd";
            this.Encoding                       = System.Text.Encoding.GetEncoding("windows-1250");
            this.NewestTransactionsOnTop        = true;
        }


        public override string ImporterName
        {
            get { return "Millennium Bank (Millenet dla Przedsiębiorstw)"; }
        }

        public override string TemplateDescription
        {
            get { return "Transakcje na rachunku bieżącym"; }
        }


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            // Reading the header here moves _sr past the first line of the input.
            string m = this._sr.ReadLine();
            base.ValidateHeaders(new string[] {
                    HEADER_1.RemoveQuotes(),
                    HEADER_2.RemoveQuotes(),
                    HEADER_3.RemoveQuotes(),
                }
                , m.RemoveQuotes());
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string m = this._sr.ReadLine();
            base.ValidateHeaders(new string[] {
                    HEADER_1.RemoveQuotes(),
                    HEADER_2.RemoveQuotes(),
                    HEADER_3.RemoveQuotes(),
                }
                , m.RemoveQuotes());
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            // With the 11-column header, a[0] to a[5] hold the fixed leading columns and the last
            // four are read by position from the end. Extra fields produced by commas in the
            // description therefore shift nothing that the code reads.
            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            string date1 = a[1];
            string date2 = a[2];
            string kod = a[3];
            // Despite its name, this value comes from the to/from account column and has its
            // spaces removed. A value of exactly 52 characters is cut to its first 26; any other
            // length passes unchanged.
            string amount = a[4].RemoveSpaces();
            if (amount.Length == 52)
            {
                amount = amount.Substring(0, 26);
            }
            string contrahent = a[5];

            string opis = "";

            // Rejoins the description fields, index 6 up to but not including a.Length-4, with
            // commas. With 11 fields only a[6] is used. With 12 fields, a[6]="x" and a[7]="y" give
            // "x,y".
            for (int i = 6; i < a.Length - 3 - 1; i++)
            {
                string item = a[i];

                // A field starting with /VAT/ is split on all four markers and rebuilt in the
                // fixed order VAT, IDC, INV, TXT. tt[0] is the empty text before the leading /VAT/
                // and is dropped.
                if (item.StartsWith("/VAT/"))
                {
                    string[] tt = item.Split(new string[] { "/VAT/", "/IDC/", "/INV/", "/TXT/" }, StringSplitOptions.None);
                    item = "";

                    if (tt.Length > 1)
                    {
                        StringBuilder sb = new StringBuilder(tt[1]);
                        // When the third character from the end of the VAT part is a space, it
                        // becomes a comma, so "123 45" turns into "123,45". The INV part has all
                        // its spaces removed.
                        if (sb[sb.Length - 3] == ' ')
                        {
                            sb[sb.Length - 3] = ',';
                        }
                        item += "/VAT/" + sb.ToString();
                    }
                    if (tt.Length > 2)
                    {
                        item += "/IDC/" + tt[2];
                    }
                    if (tt.Length > 3)
                    {
                        item += "/INV/" + tt[3].RemoveSpaces();
                    }
                    if (tt.Length > 4)
                    {
                        item += "/TXT/" + tt[4];
                    }
                }

                opis += ((i > 6) ? "," : "") + item;
            }

            // When the transaction type is "prowizja" (any case) and the description doesn't
            // already contain that word, "prowizja - " is put in front of the description.
            if (!opis.ToLower().Contains("prowizja") && kod.ToLower() == "prowizja")
            {
                opis = "prowizja - " + opis;
            }

            // With 11 fields, sumout is a[7], or a[8] when a[7] is empty. sumin is a[9], and it
            // later fills amountOut.
            string sumout = a[a.Length - 3 - 1];
            if (string.IsNullOrEmpty(sumout))
            {
                sumout = a[a.Length - 2 - 1];
            }
            string sumin = a[a.Length - 1 - 1];
            string saldo = a[a.Length - 1];

            DateTime dataOut = DateTime.MinValue;
            DateTime dataIn = DateTime.MinValue;
            decimal amountIn = -0.1M;
            decimal amountOut = -0.1M;

            // Joins counterparty, the account value and the description with newlines. Trim drops
            // the leading newline that appears when the counterparty is empty.
            string title = "";
            if (!string.IsNullOrEmpty(contrahent))
            {
                title += contrahent;
            }

            if (!string.IsNullOrEmpty(amount))
            {
                title += Environment.NewLine + amount;
            }

            if (!string.IsNullOrEmpty(opis))
            {
                title += Environment.NewLine + opis;
            }
            title = title.Trim();

            dataOut = DateParse(date1);
            dataIn = DateParse(date2);

            // Swaps the two parsed dates when needed, so dataOut always holds the earlier one and
            // dataIn the later one.
            if (dataOut > dataIn)
            {
                DateTime dataTMP = dataIn;
                dataIn = dataOut;
                dataOut = dataTMP;
            }

            amountIn = DecimalParse(sumout);
            amountOut = DecimalParse(sumin);

            // The first argument is an empty string. The tenth argument is the account-column
            // value held in amount.
            return new TransactionBase(
                    string.Empty,
                    dataOut,
                    dataIn,
                    amountIn,
                    amountOut,
                    kod,
                    title,
                    contrahent,
                    opis,
                    amount
                    );
        }
    }


}
