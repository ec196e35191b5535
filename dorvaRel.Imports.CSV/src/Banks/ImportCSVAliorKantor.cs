/*
 * Reads Alior currency-exchange CSV histories into TransactionBase objects; these files carry only
 * dates, a free-text description, an amount and a balance. Prepare opens the source through the
 * base class, then PrepareCheck reads one header line and hands it to ValidateHeader with HEADER
 * before any row is parsed. Unlike the other Alior importers, decimals use a dot.
 */
using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: ALIOR BANK KANTOR WALUTOWY
    /// Operacje (RODO).
    /// Brak numeru rachunku, nazwy klienta, jedynie opis transakcji.
    /// </summary>
    public class ImportCSVAliorKantor : ImportCSVBankBase
    {
        private const string HEADER = "Data księgowania;Data efektywna;Nazwa transakcji i opis;Kwota;Waluta;Saldo po operacji";

        public ImportCSVAliorKantor()
        {
            Separator = ";";
            DecimalSeparator = ".";
            DateTimeFormat = "dd-MM-yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Alior Bank (Kantor walutowy)"; } }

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
            var line = _sr.ReadLine();
            ValidateHeader(HEADER, line);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            var date = DateParse(lines[0]);
            var date2 = DateParse(lines[1]);
            var docNo = ""; //nie ma
            // Amount and balance come straight from columns 3 and 5. The currency in column 4 is
            // not read.
            var amount = DecimalParse(lines[3]);
            var balance = DecimalParse(lines[5]);
            var desc = lines[2];

            desc = desc.Trim();

            // The effective date goes first and the posting date second. The trimmed description
            // is the only text, so the sender, details and account arguments are empty.
            return new TransactionBase(
                    "", date2, date,
                    amount, balance, docNo, desc, "", "", ""
                );
        }
    }
}
