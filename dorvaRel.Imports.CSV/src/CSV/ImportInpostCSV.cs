/*
 * Reads a courier's cash-on-delivery CSV export in either of two header layouts and yields one
 * transaction per data row. Both Prepare overloads defer to the base class and then call
 * PrepareValidate, which reads the first line from the reader, stores it in _header and checks it
 * against the two known headers. GetNextTransactionImplementation picks the parser by exact match
 * on _header and falls back to the first layout. Each parser skips blank lines, stops at a row
 * starting with six separators, and builds the description and reference from the non-empty
 * columns.
 */
using ITransaction;
using System;
using System.Globalization;

namespace dorvaRel.Imports.CSV
{
	public class ImportInpostCSV : ImportCSVPobraniaKurierskieBase
    {
        private const string HEADER = "Data;Nr klienta;Nadawca;Odbiorca;Nr listu;Data nadania;Data doręczenia;Kwota;Uwagi;Referencja;Miasto i kod Odbiorcy;MPK";
        private const string HEADER2 = "data;platnik_skrot;nadawca;nr_zlecenia;nrlistu;list_zewn;datanadania;datadoreczenia;kwota;uwagi;akcja;mpk;odbiorca;przesylkado;odbiorca_adres;odbiorca_kod;odbiorca_miasto;kontakt2;email2";

        private string _header = "";

        public ImportInpostCSV()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Inpost (CSV)";

        public override string TemplateDescription => "Pobrania Inpost - CSV";

        public override void Prepare(string content, System.Text.Encoding enc)
		{
            base.Prepare(content, enc);

            PrepareValidate();
        }

		public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            PrepareValidate();
        }

        private void PrepareValidate()
        {
            // The header is read straight from _sr, so it is not counted in _lineNo.
            _header = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER, HEADER2 }, _header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Any header other than HEADER2 is parsed with the first layout's column positions.
            if (_header == HEADER)
                return GetNextTransactionImplementation_HEADER();
            else if (_header == HEADER2)
                return GetNextTransactionImplementation_HEADER2();
            else
                return GetNextTransactionImplementation_HEADER();
        }

		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER()
        {
            // Passing true makes GetNextLine skip empty lines, so blank rows never reach the
            // end-marker check.
            var line = GetNextLine(true);

            if (line == null)
                return null;

            // A row starting with six separators ends the data, and no rows after it are read.
            if (line.StartsWith(";;;;;;")) // koniec
                return null;

            var data = GetLineDataFromCSV(line, Separator[0]);

            /*
Index Kolumna
0	Data
1	Nr klienta
2	Nadawca
3	Odbiorca
4	Nr listu
5	Data nadania
6	Data doręczenia
7	Kwota
8	Uwagi
9	Referencja
10	Miasto i kod Odbiorcy
11	MPK
             */

            DateTime date = DateParse(data[0]);
            string payer = data[3].Trim();
            string documentCode = data[4].Trim();
            DateParse(data[5]);
            DateParse(data[6]);
            // The amount keeps the sign from the file; no Math.Abs is applied in this importer.
            decimal amount = DecimalParse(data[7]);
            string rep = data[8].Trim();
            string payerRef = data[9].Trim();
            string city = data[10].Trim();
            string mpk = data[11].Trim();

            // Non-empty parts are joined in a fixed order, each with a leading space that Trim
            // removes from the first. For example, mpk 'A1', no reference, document 'X9' and no
            // remark give 'MPK: A1 X9'.
            string payerRef2 = "";
            if (!string.IsNullOrEmpty(mpk)) payerRef2 += " MPK: " + mpk;
            if (!string.IsNullOrEmpty(payerRef)) payerRef2 += " REF: " + payerRef;
            if (!string.IsNullOrEmpty(documentCode)) payerRef2 += " " + documentCode;
            if (!string.IsNullOrEmpty(rep)) payerRef2 += " U: " + rep;
            payerRef2 = payerRef2.Trim();

            string description = "";
            if (!string.IsNullOrEmpty(payer)) description += payer;
            if (!string.IsNullOrEmpty(city)) description += Environment.NewLine + city;
            if (!string.IsNullOrEmpty(payerRef2)) description += Environment.NewLine + payerRef2;
            description = description.Trim();

            // The column 0 date serves as both transaction dates. The payer name and the joined
            // reference are also passed on their own.
            return new TransactionBase(
                "", date, date, amount, 0.0m, "", 
                description, payer, payerRef2, "");
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER2()
        {
            var line = GetNextLine(true);

            if (line == null)
                return null;

            if (line.StartsWith(";;;;;;")) // koniec
                return null;

            // A record broken by a newline inside a field arrives as two lines. When the first
            // line has fewer separator-split parts than the 19 header columns, the next non-empty
            // line is appended directly, with no separator or newline between them. Only one extra
            // line is joined, and separators inside quotes count toward the total.
            if (line.Split(new char[] { Separator[0] }).Length < HEADER2.Split(new char[] { Separator[0] }).Length)
				line += GetNextLine(true);

			var data = GetLineDataFromCSV(line, Separator[0]);

            /*
Index Kolumna
0	data
1	platnik_skrot
2	nadawca
3	nr_zlecenia
4	nrlistu
5	list_zewn
6	datanadania
7	datadoreczenia
8	kwota
9	uwagi
10	akcja
11	mpk
12	odbiorca
13	przesylkado
14	odbiorca_adres
15	odbiorca_kod
16	odbiorca_miasto
17	kontakt2
18	email2
             */
            DateTime date = DateParse(data[0].Substring(0, 10), CultureInfo.InvariantCulture, "dd.MM.yyyy");
            string documentCode = data[4].Trim();
            // Only the first 10 characters of each date field are parsed as dd.MM.yyyy, so a
            // trailing time is ignored, and a field shorter than 10 characters throws from
            // Substring.
            DateParse(data[6].Substring(0, 10), CultureInfo.InvariantCulture, "dd.MM.yyyy");
            DateParse(data[7].Substring(0, 10), CultureInfo.InvariantCulture, "dd.MM.yyyy");
            decimal amount = DecimalParse(data[8]);
            string rep = data[9].Trim();
            string mpk = data[11].Trim();
            string payer = data[12].Trim();
            string payerAddress = data[14].Trim();
            string postalCode = data[15].Trim();
            string city = data[16].Trim();

            // The joining rule matches the first layout but has no REF part, since this header has
            // no reference column.
            string payerRef2 = "";
            if (!string.IsNullOrEmpty(mpk)) payerRef2 += " MPK: " + mpk;
            if (!string.IsNullOrEmpty(documentCode)) payerRef2 += " " + documentCode;
            if (!string.IsNullOrEmpty(rep)) payerRef2 += " U: " + rep;
            payerRef2 = payerRef2.Trim();

            string description = "";
            if (!string.IsNullOrEmpty(payer)) description += payer;
            if (!string.IsNullOrEmpty(payerAddress)) description += Environment.NewLine + payerAddress;
            // The postal-code line is written only when the postal code is non-empty. A city
            // without a code is left out, and a code without a city yields the code alone after
            // Trim.
            if (!string.IsNullOrEmpty(postalCode)) description += Environment.NewLine + (postalCode + " " + city).Trim();
            if (!string.IsNullOrEmpty(payerRef2)) description += Environment.NewLine + payerRef2;
            description = description.Trim();

            return new TransactionBase(
                "", date, date, amount, 0.0m, "",
                description, payer, payerRef2, "");
        }
    }
}
