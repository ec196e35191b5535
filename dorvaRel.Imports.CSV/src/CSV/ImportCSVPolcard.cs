/*
 * Reads comma-separated UTF-8 Polcard exports into TransactionBase objects. Prepare opens the
 * input, reads the first line as the header without checking it first, passes it to
 * ValidateHeaders with the three accepted layouts, and keeps it in _header. Each
 * GetNextTransactionImplementation call compares _header with the 16-column settlement layout. Any
 * other header is parsed with the transaction layouts, which share positions for every column
 * read.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPolcard : ImportCSVPlatnosciInternetoweBase
    {
        private const string HEADER_COL_16 = "Agent,Data płatności,Numer płatności,Typ płatności,Kwota płatności,Waluta,Suma transakcji,Kwota prowizji,Transakcje netto,Dzierżawa,Doładowania GSM,Inne,Kod rozliczenia,Nazwa rozliczenia,Twój ID rozliczenia,Status";
        private const string HEADER = "Agent,Data transakcji,Kanał,Nr Transakcji,Typ transakcji,Kwota transakcji,Waluta,Status,Data księgowania,Data przelewu,Data wysyłki,System karty,Produkt karty,Numer karty,Kod autoryzacji,Kod punktu,Nazwa punktu,Twój ID punktu,Kod lokalizacji,Nazwa lokalizacji,Twój ID lokalizacji,Kod rozliczenia,Kwota DCC,Waluta DCC,Opłaty,Utracona dopłata DCC,Kurs,Nr zamówienia,Opis zamówienia,Produkt,Liczba produktów,Cena jednostkowa produktu,Opis produktu,Kwota cashback,Dopłata cashback,Kod BLIK,Nr referencyjny BLIK,Kwota prowizji,Opłata interchange,Kasjer,Data fakturowania,Kod fakturowania";
        /// <summary>
        /// HEADER_2 differs from HEADER only in naming column 14 and in two extra trailing columns.
        /// Every column read here (up to position 28) therefore sits at the same position in both.
        /// </summary>
        private const string HEADER_2 = "Agent,Data transakcji,Kanał,Nr Transakcji,Typ transakcji,Kwota transakcji,Waluta,Status,Data księgowania,Data przelewu,Data wysyłki,System karty,Produkt karty,Numer karty,Kod preautoryzacji,Kod punktu,Nazwa punktu,Twój ID punktu,Kod lokalizacji,Nazwa lokalizacji,Twój ID lokalizacji,Kod rozliczenia,Kwota DCC,Waluta DCC,Opłaty,Utracona dopłata DCC,Kurs,Nr zamówienia,Opis zamówienia,Produkt,Liczba produktów,Cena jednostkowa produktu,Opis produktu,Kwota cashback,Dopłata cashback,Kod BLIK,Nr referencyjny BLIK,Kwota prowizji,Opłata interchange,Kasjer,Data fakturowania,Kod fakturowania,Program Ratalny,Dopłata";

        private string _header;

        public ImportCSVPolcard()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "dd.MM.yy";
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Polcard";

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
            // The first line is always consumed here, so data rows start at the second line.
            _header = _sr.ReadLine();
            // Nagłówek
            ValidateHeaders(new string[] {
                HEADER,
                HEADER_2,
                HEADER_COL_16
            }, _header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The comparison is exact, so only a header equal to HEADER_COL_16 selects the
            // settlement parser.
            if (_header == HEADER_COL_16)
            {
                return GetNextTransactionImplementation_HEADER_COL_16();
            }
            else
            {
                return GetNextTransactionImplementation_HEADER_HEADER_2();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_HEADER_2()
        {
            string line = GetNextLine(false);

            if (string.IsNullOrEmpty(line)) return null;

            string[] s = GetLineDataFromCSV(line, Separator[0], "\"");

            // Columns used: 1 Data transakcji, 3 Nr Transakcji, 4 Typ transakcji, 5 Kwota, 8 Data
            // księgowania, 16 Nazwa punktu (kept in emailInfo), 19 Nazwa lokalizacji.
            var invoiceNumber = s[3];
            var activities = s[4];
            var amount = s[5];
            var amountForUs = "0.00";//do nie używać tego pola
            var paymentNumber = s[7];
            // Substring(0, 8) keeps the eight characters that fit dd.MM.yy and drops anything
            // after them. A field shorter than eight characters throws
            // ArgumentOutOfRangeException.
            var paymentDate = s[1].Substring(0, 8);
            var saleDate = s[8].Substring(0, 8);
            var emailInfo = s[16];
            var operationDescription = s[19];
            // Nr zamówienia and Opis zamówienia (columns 27 and 28) are joined without a
            // separator.
            var description = (s[27] + s[28]).Trim();

            string fullDescription = "";
            if (!string.IsNullOrEmpty(emailInfo))

            {
                fullDescription = emailInfo;
            }

            if (!string.IsNullOrEmpty(operationDescription))

            {
                fullDescription = fullDescription + Environment.NewLine + (operationDescription);
            }

            if (!string.IsNullOrEmpty(description))

            {
                fullDescription = fullDescription + Environment.NewLine + (description);
            }

            fullDescription = fullDescription.Trim();

            // The transaction date and the booking date become the two dates, and amountForUs puts
            // zero in the balance argument.
            return new TransactionBase(invoiceNumber, DateParse(paymentDate), DateParse(saleDate), DecimalParse(amount), DecimalParse(amountForUs), activities,
                 fullDescription, emailInfo, description);

        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_16()
        {
            string line = GetNextLine(false);

            if (string.IsNullOrEmpty(line)) return null;

            string[] s = GetLineDataFromCSV(line, Separator[0], "\"");

            // Columns used: 1 Data płatności, 2 Numer płatności (kept in saleDate and used as the
            // comment), 3 Typ płatności, 4 Kwota płatności, 14 Twój ID rozliczenia.
            var invoiceNumber = s[14];
            var activities = s[3];
            var amount = s[4];
            var status = s[15];
            var paymentDate = s[1].Substring(0, 8);
            var saleDate = s[2];

            string fullComment = "";

            if (!string.IsNullOrEmpty(saleDate))

            {
                fullComment = saleDate;
            }

            fullComment = fullComment.Trim();

            // The payment date fills both date arguments and the balance is zero.
            return new TransactionBase(invoiceNumber, DateParse(paymentDate), DateParse(paymentDate), DecimalParse(amount), 0.0M, activities,
                 fullComment, "", saleDate);

        }
    }
}
