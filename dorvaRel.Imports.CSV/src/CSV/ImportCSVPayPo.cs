using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer płatności dla buyer'a PayPo - CSV
    /// </summary>
    public class ImportCSVPayPo : ImportCSVPlatnosciInternetoweBase
    {
        private const string HEADER = @"""ID PayPo"";Sprzedawca;""ID zamówienia"";""Data operacji"";Kwota;""Tytuł przelewu"";""Kwota przelewu"";""Data przelewu"";Produkt";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVPayPo()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "PayPo";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Merchant transactions";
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
        
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            var firstLine = _sr.ReadLine();

            // The header must match exactly, including the quotes around field names that contain
            // spaces.
            ValidateHeader(HEADER, firstLine);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();

            // An empty line ends the import, as does the end of input.
            if (String.IsNullOrEmpty(line))
                return null;

            var record = GetLineDataFromCSV(line, Separator[0]);

            // The PayPo ID from column 0, used as the transaction id.
            var idpaypo = record[0];
            var idzamowienia = record[2];
            var dataop = DateParse(record[3].Substring(0, 10));
            // Column 4 is taken as signed; no sign change is applied.
            var kwotaop = DecimalParse(record[4]);

            // The transfer title is read but not used in the transaction.
            var tytulprzelewu = record[5];

            string desc = "";

            if (!String.IsNullOrEmpty(idpaypo))
                desc += Environment.NewLine + "ID PAYPO: " + idpaypo;

            if (!String.IsNullOrEmpty(idzamowienia))
                desc += Environment.NewLine + "NR ZAM.: " + idzamowienia;

            desc = desc.Trim();

            return new TransactionBase(
                idpaypo,
                dataop,
                dataop,
                kwotaop,
                0.0M,
                "",
                desc,
                "",
                "",
                "");
        }
    }
}
