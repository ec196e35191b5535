/*
 * Imports Blue Media CSV rows, comma-separated with "." decimals, after Prepare has discarded the
 * header. Each row yields one TransactionBase. Import parameters decide whether the value is the
 * gross amount, gross minus commission, or the negated commission. Direction "W" flips the sign of
 * the gross amount first. Rows with fewer than 7 fields, or an empty line, end the import.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer plików Blue Media CSV
    /// </summary>
    public class ImportCSVBlueMedia : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVBlueMedia()
            : base()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";

            // The parameter help is placed in front of the Info text already set by the base
            // constructor.
            Info = "Parametry importu:\r\n" +
                "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n" +
                "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n" +
                "-Prowizje - import prowizji\r\n" +
                Environment.NewLine + Info;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Blue Media";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine(); // header
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine(); // header
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();

            if (String.IsNullOrEmpty(line)) return null;

            var record = GetLineDataFromCSV(line, Separator[0]);

            // Rows with fewer than 7 fields end the import. Columns from 8 onwards are optional
            // and read as empty when missing.
            if (record.Length < 7) return null;

            decimal wartosc = 0;

            // Column 0 is parsed whole; no Substring is taken, so it must contain only a date in
            // yyyy-MM-dd form.
            var date = DateParse(record[0]);
            decimal grossValue = DecimalParse(record[4]);

            // Column 1 marks the direction: "W" in either case makes the gross amount negative,
            // and any other value keeps it as it is.
            if(record[1].ToUpper()== "W")
                grossValue *= -1;

            var type = record[2];
            var contract = record[3];
            var currency_gross = DecimalParse(record[5]);
            var commission = DecimalParse(record[6]);

            // The switches are tested in this order and matched case-insensitively as substrings,
            // so "-Prowizje" wins when several are given. Example: gross 100.00, commission 1.50,
            // direction W gives gross -100.00. Then -Netto yields -101.50, -Prowizje yields -1.50,
            // and -Brutto or no switch yields -100.00.
            if (ImportParams.ToLower().Contains("-prowizje"))
            {
                wartosc = -1*commission;
            }
            else if (ImportParams.ToLower().Contains("-brutto"))
            {
                wartosc = grossValue;
            }
            else if (ImportParams.ToLower().Contains("-netto"))
            {
                wartosc = grossValue - commission;
            }
            else
            {
                wartosc = grossValue;
            }

            // These columns are optional; any that are absent become empty strings.
            var bankid = record.Length > 8 ? record[8] : "";
            var itemid = record.Length > 9 ? record[9] : "";
            var bankcontract = record.Length > 10 ? record[10] : "";

            var id = (type + " " + itemid).Trim();

            string desc = "";

            if(!String.IsNullOrEmpty(type))
                desc += Environment.NewLine + type;

            if (!String.IsNullOrEmpty(itemid))
                desc += Environment.NewLine + itemid;

            // This test runs after the sign flip, so rows marked "W" never get the transfer line.
            if (!String.IsNullOrEmpty(bankcontract) && grossValue > 0)
                desc += Environment.NewLine + "przelew: " + bankcontract;

            // The last line records gross and commission as "gross|commission", written with
            // decimal's culture-dependent string form.
            desc += Environment.NewLine + grossValue + "|" + commission;

            desc = desc.Trim();

            // Column 3 is the first argument, column 8 the sixth, and the type plus item id the
            // ninth; the balance is always zero.
            return new TransactionBase(
                contract,
                date,
                date,
                wartosc,
                0.0M,
                bankid,
                desc,
                "",
                id,
                "");
        }
    }
}
