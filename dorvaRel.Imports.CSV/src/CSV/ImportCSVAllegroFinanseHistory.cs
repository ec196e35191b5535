/*
 * Reads an Allegro Finanse operation-history CSV line by line and turns each row into a
 * TransactionBase. Both Prepare overloads open the input through the base class. PrepareCheck then
 * consumes the first line and may switch the separator, so Prepare must run before any transaction
 * is requested. Each call to GetNextTransactionImplementation parses one row: it strips currency
 * markers from the amount and balance, splits packed description fields on ';', and builds a
 * multi-line description and a space-joined document number. An empty or missing line returns null
 * instead of a transaction.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji Allegro Finanse - CSV
    /// </summary>
    public class ImportCSVAllegroFinanseHistory : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVAllegroFinanseHistory()
            : base()
        {
            // This comma is only the default; PrepareCheck replaces it with ";" when the first
            // line shows the semicolon layout.
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            // Only the first 10 characters of column 0 are parsed with this format, so any time
            // part after the date is ignored.
            DateTimeFormat = "dd.MM.yyyy";

            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Allegro Finanse - historia operacji";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Saldo i historia operacji";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }


        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// The first line is read and discarded in both cases, so it is never parsed as a
        /// transaction. GetLineDataFromCSV is later called with Separator[0], so changing the
        /// separator here changes how every following row is split.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy separator CSV to średnik czy przecinek
            var firstLine = _sr.ReadLine();
            if( firstLine.Contains(";operator;") )
            {
                Separator = ";";
            }
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();

            if (String.IsNullOrEmpty(line)) return null;

            var record = GetLineDataFromCSV(line, Separator[0]);

            string id = "";

            var opisOperacji = (record[3] + " " + record[4]).Trim(); // Obciążenie / Od kupującego

            // Column 5 may pack up to four values joined by ';'. The first becomes the nick, the
            // second ptid and the third pid, and a fourth is appended to pid on a new line; any
            // missing part stays empty.
            string[] opisParagonFv = record[5].Split(';');

            string nick = "";
            string ptid = "";
            string pid = "";

            if (opisParagonFv.Length > 0) { nick = opisParagonFv[0]; }
            if (opisParagonFv.Length > 1) { ptid = opisParagonFv[1]; }
            if (opisParagonFv.Length > 2) { pid = opisParagonFv[2]; }
            if (opisParagonFv.Length > 3) { pid = pid + System.Environment.NewLine + opisParagonFv[3]; }

            string[] opisAukcjaPola = record[6].Split(';');
            string opisAukcja = ""; // AUKCJA NR
            if (opisAukcjaPola.Length > 0) { opisAukcja = opisAukcjaPola[0]; }

            // Currency markers are removed before parsing, so "1234.56 zł" becomes "1234.56" and
            // is read with the "." decimal separator set in the constructor.
            var saldoPoOperacji = record[9].Replace("zł", "").Replace("Kč", "").Replace("€", "").Replace("HUF", "").Replace("Ft", "").Trim();
            decimal saldoPoOperacjiDec = DecimalParse(saldoPoOperacji);

            var wartosc = record[8].Replace("zł", "").Replace("Kč", "").Replace("€", "").Replace("HUF", "").Replace("Ft", "").Trim();
            decimal wartoscDec = DecimalParse(wartosc);

            // Column 0 must have at least 10 characters, or Substring throws.
            var data = record[0].Substring(0, 10);
            DateTime dataDt = DateParse(data);

            var saldo = record[2];
            var pidInc = "";
            var pidOut = "";
            // The sign of the amount decides the label for column 2: an amount of 15.00 puts it
            // under "PID:", while -15.00 or 0 puts it under "POUTID:".
            if (wartoscDec > 0) pidInc = saldo; else pidOut = saldo;

            // Each part that is present goes on its own line. The Trim below removes the leading
            // newline left when ptid is empty.
            var desc = ""; if (!String.IsNullOrEmpty(ptid)) desc += ptid;
            if (!String.IsNullOrEmpty(pid)) desc = desc + System.Environment.NewLine + pid;
            if (!String.IsNullOrEmpty(opisAukcja)) desc = desc + System.Environment.NewLine + "AUKCJA NR:" + opisAukcja;
            if (!String.IsNullOrEmpty(nick)) desc = desc + System.Environment.NewLine + "LOGIN:" + nick;
            if (!String.IsNullOrEmpty(pidInc)) desc = desc + System.Environment.NewLine + "PID:" + pidInc;
            if (!String.IsNullOrEmpty(pidOut)) desc = desc + System.Environment.NewLine + "POUTID:" + pidOut;

            desc = desc.Trim();

            // Parts are joined with single spaces and only the ends are trimmed, so empty middle
            // parts leave doubled spaces: for example auction "123", nick "abc", pidInc "" and
            // pidOut "X9" give "123 abc  X9".
            var docNo = (opisAukcja + " " + nick + " " + pidInc + " " + pidOut).Trim();

            return new TransactionBase(
                id,
                dataDt,
                dataDt,
                wartoscDec,
                saldoPoOperacjiDec,
                opisOperacji,
                desc,
                ptid,
                docNo,
                "");

        }
    }
}
