using System;
using System.Globalization;
using System.Linq;
using System.Text;
using ITransaction;
using dorvaRel.Imports;

namespace dorvaRel.Imports
{
    public class ImportBase
    {
        public readonly static IFormatProvider PL = CultureInfo.GetCultureInfo("PL-pl");
        public readonly static IFormatProvider US = CultureInfo.GetCultureInfo("en-US");
        protected const string IMPORT_CATEGORY_POBRANIA = "Pobrania kurierskie";
        protected const string IMPORT_CATEGORY_PSP = "Płatności internetowe";
        protected const string IMPORT_CATEGORY_ECOMMERCE = "Transakcje eCommerce";
        protected const string IMPORT_CATEGORY_JPK_WB = "Wyciągi - JPK WB";
        protected const string IMPORT_CATEGORY_BANK_BS = "Wyciągi - banki spółdzielcze";
        protected const string IMPORT_CATEGORY_BANK = "Wyciągi - banki komercyjne";
        protected const string IMPORT_CATEGORY_INNE = "Inne formaty";
        protected const string IMPORT_CATEGORY_INNE_ZAMOWIONE = "Inne formaty - na zamówienie";

        protected struct PARAMETRY_IMPORTU
        {
            public const string BEZ_WERYFIKACJI_NAGLOWKA = "BezWeryfikacjiNagłówka";
            public const string OBCIAZENIA = "Obciążenia";
            public const string UZNANIA = "Uznania";
            public const string PRZECIWNY_ZNAK = "PrzeciwnyZnak";
            public const string NIEZEROWE_OPERACJE = "NiezeroweOperacje";
            public const string DATA_OPERACJI = "DataOperacji";
            public const string PODANY_RACHUNEK = "PodanyRachunek";
            public const string TYLKO_Z_RACHUNKU = "TylkoZRachunku";
        }

        public virtual string ImporterCategory { get; set; } = "";

        public ImportBase()
        {
            DecimalSeparator = ",";
            Separator = "";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
            ImportParams = "";
            ImportDate = null;
            Info =
                "Parametry importu (globalne):" +
                "\r\n" +
                "-Uznania - importuje jedynie transakcje z kwotą operacji > 0" +
                "\r\n" +
                "-Obciążenia - importuje jedynie transakcje z kwotą operacji < 0" +
                "\r\n" +
                "-NiezeroweOperacje - importuje jedynie transakcje z kwotą operacji różną od zera" +
                "\r\n" +
                "-DataOperacji - importuje transakcje na datę operacji zamiast na datę księgowania" +
                "\r\n" +
                "-PrzeciwnyZnak - importuje transakcje zmieniając znak kwot na przeciwny" +
                "\r\n" +
                "-PodanyRachunek - przypisuje każdej importowanej operacji numer rachunku z definicji konta lub 26-cyfrowy numer rachunku podany w nazwie konta (koniecznie w nawiasie okrągłym)" +
                "\r\n" +
                "-BezWeryfikacjiNagłówka - import bez weryfikacji nagłówka pliku" +
                "\r\n\r\n" +
                "Jeśli nie możesz znaleźć swojego banku na liście wyboru, poproś o przygotowanie dedykowanego modułu importu." +
                "\r\n\r\n" +
                "W przypadku jakikolwiek trudności z importem operacji bankowych z pliku zgłoś swój problem na support@vendor.example.";
            if (!dorvaRel.Base.Classes.App.IsDesignMode)
            {
                var sege = dorvaRel.Base.ServicePoint.ServicePoint.ABCD_1234 + new string(dorvaRel.Base.ServicePoint.ServicePoint.SERVICE_POINT_DATA);
                if (ImporterTools.MyServicePoint != sege)
                    throw new Exception("emSzmal 3: insufficent rights to read from a file. (servicepoint:" + ImporterTools.MyServicePoint + ")");
            }
        }

        public virtual string ImporterName => GetType().ToString();

        public virtual string TemplateDescription => "Historia operacji";

        public virtual Encoding Encoding { get; set; }
        public virtual string EncodingDescription => Encoding.WebName;
        public virtual string DecimalSeparator { get; set; }
        public virtual string DecimalSeparatorDescription => GetDecimalSeparatorDescription(DecimalSeparator);
        public virtual string Separator { get; set; }
        public virtual string SeparatorDescription => GetSeparatorDescription(Separator);
        public virtual string DateTimeFormat { get; set; }
        public virtual string ImportParams { get; set; }
        public virtual DateTime? ImportDate { get; set; }
        public virtual bool NewestTransactionsOnTop { get; set; }
        public virtual string Info { get; set; }
        public virtual string LicensedTo { get; set; }
        public string AccountNumber { get; set; }
        public string AccountCurrency { get; set; }

        protected virtual bool UseImportParams(ITransaction.ITransaction t)
        {
            if (t != null)
            {
                if (ImportDate != null)
                {
                    t.TransactionBookingDate = ImportDate.Value.Date;
                }

                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.PRZECIWNY_ZNAK.ToLower()))
                {
                    t.TransactionAmount *= -1;
                }

                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.NIEZEROWE_OPERACJE.ToLower()) && t.TransactionAmount == 0)
                {
                    return false;
                }
                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.UZNANIA.ToLower()) && t.TransactionAmount < 0)
                {
                    return false;
                }
                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.OBCIAZENIA.ToLower()) && t.TransactionAmount > 0)
                {
                    return false;
                }
                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.DATA_OPERACJI.ToLower()))
                {
                    t.TransactionBookingDate = t.TransactionOperationDate;
                }
                if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.PODANY_RACHUNEK.ToLower()))
                {
                    if (string.IsNullOrEmpty(t.TransactionPartnerAccountNo))
                    {
                        if (!string.IsNullOrEmpty(AccountNumber))
                        {
                            t.TransactionPartnerAccountNo = AccountNumber;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        private static string GetDecimalSeparatorDescription(string separator)
        {
            switch (separator)
            {
                case ",": return "Przecinek (,)";
                case ".": return "Kropka (.)";
                default: return separator;
            }
        }

        private static string GetSeparatorDescription(string separator)
        {
            switch (separator)
            {
                case "|": return "Kreska (|)";
                case "\t": return "Tabulator";
                case ",": case "\",\"": case "\"\",\"\"": return "Przecinek (,)";
                case ";": case "\";\"": return "Średnik (;)";
                default: return separator;
            }
        }

        protected decimal DecimalParse(string decimalS)
        {
            return DecimalParse(decimalS, DecimalSeparator);
        }

        public static decimal DecimalParse(string decimalS, string decimalSeparator)
        {
            decimal d = 0;
            decimalS = decimalS.Replace(" ", ""); // nie ma spacji
            if (decimalS.Length > 3 && decimalS[decimalS.Length - 1 - 2] == ','/* para groszy */ && decimal.TryParse(decimalS.Replace(".", ""), NumberStyles.Any, PL, out d))
                return d;

            if (decimalSeparator == "." && decimal.TryParse(decimalS, NumberStyles.Any, US, out d))
            {
                return d;
            }
            else if (decimalSeparator == "," && decimal.TryParse(decimalS, NumberStyles.Any, PL, out d))
            {
                return d;
            }
            else if (decimalS.Contains(".") && decimal.TryParse(decimalS, NumberStyles.Any, US, out d))
            {
                return d;
            }
            else if (decimalS.Contains(",") && decimal.TryParse(decimalS, NumberStyles.Any, PL, out d))
            {
                return d;
            }
            else
            {
                if (decimal.TryParse(decimalS, NumberStyles.Any, PL, out d))
                {
                    return d;
                }
            }
            throw new Exception("Niepoprawny format kwoty: '" + decimalS + "' - oczekiwany separator dziesiętny: '" + decimalSeparator + "'.");
        }

        protected DateTime DateParse(string dateS) => DateParse(dateS, CultureInfo.InvariantCulture);

        protected DateTime DateParse(string dateS, IFormatProvider format)
        {
            return DateParse(dateS, format, DateTimeFormat);
        }

        public static DateTime DateParse(string dateS, IFormatProvider format, string dateTimeFormat)
        {
            DateTime dt = new DateTime();
            if (dateS.Length > 10 && dateTimeFormat.Length == 10 && dateS[10] == 'T')
            {
                dateS = dateS.Substring(0, 10); // pomijamy czas w formacie 2020-11-12T14:33:23
            }

            string separator = "";

            if (dateS.Contains("-"))
                separator = "-";
            else if (dateS.Contains("."))
                separator = ".";
            else if (dateS.Contains("/"))
                separator = "/";

            // dokładnie określony format
            if (DateTime.TryParseExact(dateS, dateTimeFormat, format, DateTimeStyles.None, out dt)) return dt;

            // format korzystając z analogicznego separatora
            if (DateTime.TryParseExact(dateS, "dd" + separator + "MM" + separator + "yyyy", format, DateTimeStyles.None, out dt)) return dt;
            if (dateS.Length < 10 && dateS.Contains(separator) && DateTime.TryParseExact(dateS, "d" + separator + "MM" + separator + "yyyy", format, DateTimeStyles.None, out dt)) return dt;
            if (dateS.Length < 10 && dateS.Contains(separator) && DateTime.TryParseExact(dateS, "d" + separator + "M" + separator + "yyyy", format, DateTimeStyles.None, out dt)) return dt;

            // format numeryczny o kolejności rok-miesiąc-dzień
            if (DateTime.TryParseExact(dateS, "yyyy" + separator + "MM" + separator + "dd", format, DateTimeStyles.None, out dt)) return dt;
            if (dateS.Length < 10 && dateS.Contains(separator) && DateTime.TryParseExact(dateS, "yyyy" + separator + "MM" + separator + "d", format, DateTimeStyles.None, out dt)) return dt;
            if (dateS.Length < 10 && dateS.Contains(separator) && DateTime.TryParseExact(dateS, "yyyy" + separator + "M" + separator + "d", format, DateTimeStyles.None, out dt)) return dt;

            // format słowny - angielski
            if (DateTime.TryParseExact(dateS, "d MMM yyyy", format, DateTimeStyles.None, out dt)) return dt;
            if (DateTime.TryParseExact(dateS, "MMM d yyyy", format, DateTimeStyles.None, out dt)) return dt;

            // format z jednoznakowym dniem i miesiącem
            if (dateTimeFormat == "dd/MM/yyyy" && DateTime.TryParseExact(dateS, "d/M/yyyy", format, DateTimeStyles.None, out dt)) return dt;

            throw new Exception("Niepoprawny format daty: '" + dateS + "' - oczekiwany: '" + dateTimeFormat + "'.");
        }

        protected void ThrowBadFormat()
        {
            throw new Exception("Błędny format pliku CSV.");
        }

        protected virtual string[] GetAcceptedHeaders()
        {
            return new string[0];
        }

        protected void ValidateHeaders(string[] requiredHeaders, string header)
        {
            if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.BEZ_WERYFIKACJI_NAGLOWKA.ToLower()))
                return;
            if (string.IsNullOrEmpty(header))
                ThrowBadHeader(requiredHeaders, "NULL lub pusty");
            if (string.IsNullOrEmpty(Separator))
                throw new Exception("Błąd walidacji nagłówka pliku: nieokreślony separator danych.");
            if (requiredHeaders.All(rh => header.Trim().TrimEnd(Separator[0]).StartsWith(rh.Trim().TrimEnd(Separator[0])) == false))
                ThrowBadHeader(requiredHeaders, header);
        }

        protected void ValidateHeader(string requiredHeader, string header)
        {
            if (ImportParams.ToLower().Contains("-" + PARAMETRY_IMPORTU.BEZ_WERYFIKACJI_NAGLOWKA.ToLower()))
                return;

            if (string.IsNullOrEmpty(header))
                ThrowBadHeader(new[] { requiredHeader }, "NULL lub pusty");
            if (header.Trim().TrimEnd(Separator[0]).StartsWith(requiredHeader.Trim().TrimEnd(Separator[0])) == false)
                ThrowBadHeader(new[] { requiredHeader }, header);
        }

        protected void ThrowBadHeader(string[] requiredHeaders, string header)
        {
            throw new Exception(Environment.NewLine + "Błędny nagłówek pliku CSV - odczytany nagłówek:" +
                "\r\n" + header +
                "\r\n\r\nWymagany nagłówek:\r\n" + string.Join("\r\nlub\r\n", requiredHeaders) +
                "\r\n\r\nUwaga:" +
                "\r\nJeśli odczytany nagłówek zawiera niepoprawne znaki diakrytyczne, to ustaw właściwe kodowanie znaków przy imporcie." +
                "\r\nJeśli nazwy kolumn lub ich kolejność różnią się, wybierasz zły szablon importu lub wymaga on aktualizacji.");
        }
    }

    public class ImporterTools
    {
        public static string MyServicePoint { get; set; }

        public static IFileImporter GetFileImporterInstance(Type type)
        {
            return Activator.CreateInstance(type) as IFileImporter;
        }

        public static Encoding GetEncoding(string encodingName)
        {
            switch (encodingName.ToLower())
            {
                case "utf-8 bez bom": return new UTF8Encoding(false);
                case "mazovia": return new MazoviaEncoding();
                default: return Encoding.GetEncoding(encodingName);
            }
        }
    }
}
