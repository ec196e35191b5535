/*
 * Assembles the XML of a transaction list by hand on a caller-owned XmlDocument.
 * PrepareTransactionsData must run first, because it reloads the document from the serialized data
 * under the DocumentElement root. The other Prepare methods each build a fragment from a fixed
 * template and prepend it as the root's first children, so the last one called ends up first.
 * SetDocumentRoot sets number-format attributes on the root. For example, calling the account,
 * statement and entity methods in that order gives Podmiot, PodmiotAdres, BankStatement, Account,
 * then the transactions.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;

namespace dorvaRel.Base.Classes
{
    public class XMLTransactionListExporter
    {
        public const string DOCUMEMT_ROOT = "DocumentElement";

        /// <summary>
        /// Ustawienie korzenia dokumentu dla komunikatów w formacie dec-fmt
        /// </summary>
        public static void SetDocumentRoot(XmlDocument xmlDoc, string decimalSeparator)
        {
            // Only "." and "," are recognised; any other separator leaves the root without either
            // attribute.
            if (decimalSeparator == ".")
            {
                xmlDoc.DocumentElement.SetAttribute("decimal-format-name", "US");
                xmlDoc.DocumentElement.SetAttribute("format-number-pattern", "0.00");
            }
            else if (decimalSeparator == ",")
            {
                xmlDoc.DocumentElement.SetAttribute("decimal-format-name", "PL");
                xmlDoc.DocumentElement.SetAttribute("format-number-pattern", "0,00");
            }
        }

        /// <summary>
        /// Przygotowanie obiektu listy transakcji do Xml-a
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="dataType"></param>
        /// <param name="data"></param>
        public static void PrepareTransactionsData(XmlDocument xmlDoc, System.Type dataType, object data)
        {
            // Serializes with the XML declaration kept and characters cleaned by XMLExporter;
            // LoadXml then replaces everything previously in xmlDoc.
            string xmlString = XMLExporter.SerializeToXmlString(dataType, data, DOCUMEMT_ROOT);

            xmlDoc.LoadXml(xmlString);
        }

        /// <summary>
        /// Wstawienie wygenerowanego stringa z danymi rachunku
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="accountId"></param>
        /// <param name="accountName"></param>
        /// <param name="accountNumber"></param>
        /// <param name="accountCurrency"></param>
        /// <param name="accountBalance"></param>
        /// <param name="accountAvailableFunds"></param>
        /// <param name="customAccountNumber"></param>
        public static void PrepareAccountData(XmlDocument xmlDoc, int accountId, string accountName,
            string accountNumber, string accountCurrency, decimal accountBalance, decimal accountAvailableFunds, string customAccountNumber)
        {
            XmlDocumentFragment xmlFrag = xmlDoc.CreateDocumentFragment();

            // Balances use the invariant culture, so 1234.5m is written as 1234.5 whatever the
            // current culture. Currency and id go into the markup as given, while name and number
            // are left empty here and filled below.
            xmlFrag.InnerXml = string.Format(@"
<Account>
<AccountAvailableFunds>{0}</AccountAvailableFunds>
<AccountBalance>{1}</AccountBalance>
<AccountCurrency>{2}</AccountCurrency>
<AccountId>{3}</AccountId>
<AccountName></AccountName>
<AccountNumber></AccountNumber>
</Account>
", accountAvailableFunds.ToString(System.Globalization.CultureInfo.InvariantCulture), accountBalance.ToString(System.Globalization.CultureInfo.InvariantCulture), accountCurrency, accountId);

            // InnerText escapes markup characters, so a name such as "A & B" stays text instead of
            // breaking the fragment.
            xmlFrag["Account"]["AccountName"].InnerText = accountName;
            // A non-empty customAccountNumber takes the place of accountNumber; null or empty
            // falls back to accountNumber.
            if (!string.IsNullOrEmpty(customAccountNumber))
            {
                xmlFrag["Account"]["AccountNumber"].InnerText = customAccountNumber;
            }
            else
            {
                xmlFrag["Account"]["AccountNumber"].InnerText = accountNumber;
            }

            xmlDoc.DocumentElement.PrependChild(xmlFrag);
        }

        /// <summary>
        /// Wstawnienie wygenerowanego stringa danych wyciągu
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="statementName"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="startBalance"></param>
        /// <param name="endBalance"></param>
        public static void PrepareStatementData(XmlDocument xmlDoc, string statementName, DateTime startDate, DateTime endDate,
            decimal startBalance, decimal endBalance)
        {
            // The export time is the local clock at the moment of the call.
            var exportTime = DateTime.Now;

            XmlDocumentFragment xmlFrag = xmlDoc.CreateDocumentFragment();

            // The placeholders are numbered out of element order: {0} export time, {1} start date,
            // {2} end date, {3} start balance, {4} end balance. Each date is followed by a space
            // and its day of the year padded to three digits, so day 5 gives "005".
            xmlFrag.InnerXml = string.Format(@"
<BankStatement>
<EndBalance>{4}</EndBalance>
<EndDate>{2}</EndDate>
<ExportDate>{0}</ExportDate>
<StartBalance>{3}</StartBalance>
<StartDate>{1}</StartDate>
<StatementName></StatementName>
</BankStatement>
",
            exportTime.ToString("yyyy-MM-dd HH:mm:ss") + " " + exportTime.DayOfYear.ToString("D3"),
            startDate.ToString("yyyy-MM-dd") + " " + startDate.DayOfYear.ToString("D3"),
            endDate.ToString("yyyy-MM-dd") + " " + endDate.DayOfYear.ToString("D3"),
            startBalance.ToString(System.Globalization.CultureInfo.InvariantCulture),
            endBalance.ToString(System.Globalization.CultureInfo.InvariantCulture)
            );

            // The statement name is the only value set through InnerText here, so it alone has
            // markup characters escaped.
            xmlFrag["BankStatement"]["StatementName"].InnerText = statementName;

            xmlDoc.DocumentElement.PrependChild(xmlFrag);
        }

        /// <summary>
        /// Wstawnienie wygenerowanego stringa danych podmiotu
        /// </summary>
        public static void PreparePodmiotData(XmlDocument xmlDoc, string kodKraju, string nazwaPodmiotu,
        string NIP, string REGON, string kodUS, string adresWojewodztwo, string adresPowiat, string adresGmina,
        string adresMiejscowosc, string adresUlica, string adresNumerDomu, string adresNumerLokalu, string adresKodPocztowy,
        string adresPoczta)
        {
            XmlDocumentFragment xmlFrag = xmlDoc.CreateDocumentFragment();

            // The fragment holds two sibling elements, Podmiot and PodmiotAdres, which are
            // prepended together in that order.
            xmlFrag.InnerXml = @"
<Podmiot>
<Nazwa></Nazwa>
<NIP></NIP>
<REGON></REGON>
<KodUS></KodUS>
</Podmiot>
<PodmiotAdres>
<KodKraju></KodKraju>
<Wojewodztwo></Wojewodztwo>
<Powiat></Powiat>
<Gmina></Gmina>
<Miejscowosc></Miejscowosc>
<Ulica></Ulica>
<NumerDomu></NumerDomu>
<NumerLokalu></NumerLokalu>
<KodPocztowy></KodPocztowy>
<Poczta></Poczta>
</PodmiotAdres>
";
            // Every value goes in through InnerText, so the template's element names must match
            // these lookups; a missing element makes the indexer return null and the assignment
            // throw.
            xmlFrag["Podmiot"]["Nazwa"].InnerText = nazwaPodmiotu;
            xmlFrag["Podmiot"]["NIP"].InnerText = NIP;
            xmlFrag["Podmiot"]["REGON"].InnerText = REGON;
            xmlFrag["Podmiot"]["KodUS"].InnerText = kodUS;

            xmlFrag["PodmiotAdres"]["KodKraju"].InnerText = kodKraju;
            xmlFrag["PodmiotAdres"]["Wojewodztwo"].InnerText = adresWojewodztwo;
            xmlFrag["PodmiotAdres"]["Powiat"].InnerText = adresPowiat;
            xmlFrag["PodmiotAdres"]["Gmina"].InnerText = adresGmina;
            xmlFrag["PodmiotAdres"]["Miejscowosc"].InnerText = adresMiejscowosc;
            xmlFrag["PodmiotAdres"]["Ulica"].InnerText = adresUlica;
            xmlFrag["PodmiotAdres"]["NumerDomu"].InnerText = adresNumerDomu;
            xmlFrag["PodmiotAdres"]["NumerLokalu"].InnerText = adresNumerLokalu;
            xmlFrag["PodmiotAdres"]["KodPocztowy"].InnerText = adresKodPocztowy;
            xmlFrag["PodmiotAdres"]["Poczta"].InnerText = adresPoczta;

            xmlDoc.DocumentElement.PrependChild(xmlFrag);
        }
    }
}
