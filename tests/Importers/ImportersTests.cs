/*
 * Holds the helpers the other importer test classes call, together with the tests for formats
 * other than plain bank CSV: MT940, camt.053 XML, another XML layout, XLSX, and a file in the
 * Mazovia code page. InitExternalServicePoints sets ImporterTools.MyServicePoint, a static shared
 * by every importer, which must hold a value before an importer is constructed. Every test class
 * therefore calls it in its constructor, and the one test that clears it restores it. Reading
 * follows a fixed order: set properties, call Prepare with text or a path, then have ReadAll call
 * GetNextTransaction until it returns null. ImportMBank reuses the MBANK_CSV sample for several
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ServicePoint = dorvaRel.Base.ServicePoint.ServicePoint;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.Imports.XLSX;
using NPOI.XSSF.UserModel;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// The file importers (026, 037, 064, 084, 085), started the way the program starts them.
    /// </summary>
    public class ImportersTests
    {
        /// <summary>
        /// Runs before every test, because the static may have been cleared by an earlier one.
        /// </summary>
        public ImportersTests()
        {
            InitExternalServicePoints();
        }

        /// <summary>
        /// What dorvaRelApp.InitExternalServicePoints does at the program's start (XtraFormMain's Load):
        /// hands the importers their service point.
        /// </summary>
        internal static void InitExternalServicePoints()
        {
            // Joins a constant with the characters of SERVICE_POINT_DATA into one string. Because
            // MyServicePoint is static, this value is seen by every importer created afterwards in
            // the run.
            ImporterTools.MyServicePoint = ServicePoint.ABCD_1234 + new string(ServicePoint.SERVICE_POINT_DATA);
        }

        internal static List<ITransaction.ITransaction> ReadAll(IFileImporter importer)
        {
            // Prepare must already have been called. If the first call returns null, the result is
            // an empty list.
            var ret = new List<ITransaction.ITransaction>();
            // Stops at the first null, so a null in the middle of a file would also end the list
            // there.
            for (var t = importer.GetNextTransaction(); t != null; t = importer.GetNextTransaction())
                ret.Add(t);
            return ret;
        }

        /// <summary>Reads a file's text whole, with the parameters and account currency the import dialog hands on.</summary>
        internal static List<ITransaction.ITransaction> Import(IFileImporter importer, string content, string importParams = "", string currency = "PLN")
        {
            // The parameters and currency are set before Prepare so they are in place when the
            // content is read. The text is handed over with UTF-8 as its encoding.
            importer.ImportParams = importParams;
            importer.AccountCurrency = currency;
            importer.Prepare(content, Encoding.UTF8);
            return ReadAll(importer);
        }

        /// <summary>
        /// A title line, then a '#'-prefixed header with a trailing semicolon, then two rows. The
        /// amounts and balances carry a space thousands separator and a PLN suffix, and the first
        /// description contains a double space and a 26-digit account number.
        /// </summary>
        const string MBANK_CSV =
            "mBank S.A. Bankowość Detaliczna;\r\n" +
            "#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;#Saldo po operacji;\r\n" +
            "2023-01-05;\"PRZELEW ZEWNĘTRZNY  ŻÓŁW SP. Z O.O. 61109010140000071219812874\";\"eKonto\";\"Bez kategorii\";-150,00 PLN;850,00 PLN;\r\n" +
            "2023-01-06;\"WYNAGRODZENIE\";\"eKonto\";\"Wpływy\";2 500,50 PLN;3 350,50 PLN;\r\n";

        /// <summary>
        /// Unlike Import, this leaves AccountCurrency unset and sets only ImportParams before
        /// Prepare.
        /// </summary>
        static List<ITransaction.ITransaction> ImportMBank(string importParams = "", string content = MBANK_CSV)
        {
            var importer = new ImportCSVmBankListaOperacji { ImportParams = importParams };
            importer.Prepare(content, Encoding.UTF8);
            return ReadAll(importer);
        }

        [Fact]
        public void Importer_StartsOnlyAfterTheProgramHandsOverItsServicePoint()
        {
            // Clears the shared static. The finally block restores it even if the assertion fails,
            // so later tests can still construct importers.
            ImporterTools.MyServicePoint = null;
            try
            {
                // Constructing the importer is enough to throw. Assert.Throws matches the exact
                // type, so a derived exception type would fail this test.
                Assert.Throws<Exception>(() => new ImportCSVmBankListaOperacji());
            }
            finally
            {
                InitExternalServicePoints();
            }
            // Once the value is restored, construction succeeds.
            Assert.NotNull(new ImportCSVmBankListaOperacji());
        }

        [Fact]
        public void MT940_PKO_SplitsSubfieldsAndCarriesBalances()
        {
            // In MT940, :60F: holds the opening credit balance 1000,00. Each :61: line holds the
            // value date, the entry date, D or C, the amount, a type code, and the reference
            // before // with the bank's reference after it. Each :86: line carries >nn subfields
            // continued on the lines that follow.
            const string statement =
                ":20:ST230105\r\n" +
                ":25:/PL61102010260000042270201111\r\n" +
                ":28C:1/1\r\n" +
                ":60F:C230104PLN1000,00\r\n" +
                ":61:2301050105D150,00NTRFNONREF//BANKREF1\r\n" +
                ":86:020>00PRZELEW ZEWNĘTRZNY\r\n" +
                ">20Faktura FV/1/2023\r\n" +
                ">21zapłata\r\n" +
                ">3010901014\r\n" +
                ">310000071219812874\r\n" +
                ">32JAN KOWALSKI\r\n" +
                ">33UL. POLNA 1\r\n" +
                ":61:2301060107C2500,50NTRFREF2//BANKREF2\r\n" +
                ":86:020>00PRZELEW PRZYCHODZĄCY\r\n" +
                ">20Wynagrodzenie\r\n" +
                ">32FIRMA SP. Z O.O.\r\n" +
                ":62F:C230107PLN3350,50\r\n" +
                "-\r\n";
            // With CalculateTransactionsBalances set, each balance is expected to run on from the
            // opening one: 1000,00 - 150,00 = 850.00, then + 2500,50 = 3350.50, which matches
            // :62F:. The statement text is passed with a null encoding.
            var importer = new ImportMT940PKO { CalculateTransactionsBalances = true };
            importer.Prepare(statement, null);
            var list = ReadAll(importer);

            Assert.Equal(2, list.Count);
            var t = list[0];
            Assert.Equal(-150.00m, t.TransactionAmount);
            Assert.Equal(850.00m, t.TransactionBalance);
            Assert.Equal(new DateTime(2023, 1, 5), t.TransactionOperationDate);
            // NONREF, the part before //, is the reference, not BANKREF1.
            Assert.Equal("NONREF", t.TransactionRefNumber);
            Assert.Equal("PRZELEW ZEWNĘTRZNY", t.TransactionType);
            // >32 and >33 are joined with a space into the partner name. >30 and >31 together give
            // the partner account, and >20 with >21 the upper-cased payment details.
            Assert.Equal("JAN KOWALSKI UL. POLNA 1", t.TransactionPartnerName);
            Assert.Equal("109010140000071219812874", t.TransactionPartnerAccountNo);
            Assert.Equal("FAKTURA FV/1/2023 ZAPŁATA", t.TransactionPaymentDetails);
            Assert.Equal(2500.50m, list[1].TransactionAmount);
            Assert.Equal(3350.50m, list[1].TransactionBalance);
            // The entry date 0107 in the second :61: line gives 7 January as the booking date.
            Assert.Equal(new DateTime(2023, 1, 7), list[1].TransactionBookingDate);
            Assert.Equal("FIRMA SP. Z O.O.", list[1].TransactionPartnerName);
        }

        [Fact]
        public void CSV_mBank_ReadsDatesDecimalsAndAccount()
        {
            var list = ImportMBank();

            Assert.Equal(2, list.Count);
            // The #Data operacji column fills the booking date.
            Assert.Equal(new DateTime(2023, 1, 5), list[0].TransactionBookingDate);
            // "-150,00 PLN" must lose its currency suffix. "2 500,50 PLN" below must also lose its
            // space thousands separator.
            Assert.Equal(-150.00m, list[0].TransactionAmount);
            Assert.Equal(850.00m, list[0].TransactionBalance);
            // The 26-digit account number is taken from inside the description text.
            Assert.Equal("61109010140000071219812874", list[0].TransactionPartnerAccountNo);
            Assert.Equal(2500.50m, list[1].TransactionAmount);
            Assert.Equal(3350.50m, list[1].TransactionBalance);
        }

        [Fact]
        public void CSV_HeaderCheck_RefusesAnotherFile()
        {
            // This header has #Data instead of #Data operacji and only three columns. Importing it
            // must throw an exception whose message names a wrong header.
            var ex = Assert.Throws<Exception>(() => ImportMBank("", "#Data;#Opis operacji;#Kwota;\r\n2023-01-05;X;1,00 PLN;\r\n"));
            Assert.Contains("Błędny nagłówek", ex.Message);
        }

        [Fact]
        public void ImportParams_Credits_Debits_OppositeSign()
        {
            // -Uznania keeps only credits and -Obciążenia only debits. -PrzeciwnyZnak keeps both
            // and flips each sign: -150.00 becomes 150.00, and 2500.50 becomes -2500.50.
            Assert.Equal(new[] { 2500.50m }, ImportMBank("-Uznania").ConvertAll(t => t.TransactionAmount));
            Assert.Equal(new[] { -150.00m }, ImportMBank("-Obciążenia").ConvertAll(t => t.TransactionAmount));
            Assert.Equal(new[] { 150.00m, -2500.50m }, ImportMBank("-PrzeciwnyZnak").ConvertAll(t => t.TransactionAmount));
        }

        [Fact]
        public void XML_INGCamt053_ReadsEntries()
        {
            // A single Ntry: the unsigned amount 150.25 marked DBIT, a booking date of 2023-01-05
            // and a value date of 2023-01-04.
            const string camt =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"><BkToCstmrStmt><Stmt>" +
                "<Ntry><Amt Ccy=\"PLN\">150.25</Amt><CdtDbtInd>DBIT</CdtDbtInd>" +
                "<BookgDt><Dt>2023-01-05</Dt></BookgDt><ValDt><Dt>2023-01-04</Dt></ValDt>" +
                "<NtryDtls><TxDtls><Refs><TxId>TX1</TxId></Refs>" +
                "<RltdPties><Cdtr><Nm>JAN KOWALSKI</Nm></Cdtr><CdtrAcct><Id><IBAN>PL61109010140000071219812874</IBAN></Id></CdtrAcct></RltdPties>" +
                "<RmtInf><Ustrd>Faktura FV/1/2023</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>" +
                "</Stmt></BkToCstmrStmt></Document>";
            var importer = new ImportXMLINGBUSINESS();
            importer.Prepare(camt, null);
            var list = ReadAll(importer);

            Assert.Single(list);
            // DBIT turns 150.25 into -150.25. ValDt gives the operation date, BookgDt the booking
            // date, TxId the reference, and the upper-cased Ustrd the payment details.
            Assert.Equal(-150.25m, list[0].TransactionAmount);
            Assert.Equal(new DateTime(2023, 1, 4), list[0].TransactionOperationDate);
            Assert.Equal(new DateTime(2023, 1, 5), list[0].TransactionBookingDate);
            Assert.Equal("TX1", list[0].TransactionRefNumber);
            Assert.Equal("JAN KOWALSKI", list[0].TransactionPartnerName);
            Assert.Equal("PL61109010140000071219812874", list[0].TransactionPartnerAccountNo);
            Assert.Equal("FAKTURA FV/1/2023", list[0].TransactionPaymentDetails);
        }

        [Fact]
        public void XML_INGCamt053_DebitKeepsTheCreditorAsPartner()
        {
            // Two entries that each name both debtor and creditor, with the own company on the
            // opposite side each time: first a debit, then a credit.
            const string camt =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"><BkToCstmrStmt><Stmt>" +
                "<Ntry><Amt Ccy=\"PLN\">150.25</Amt><CdtDbtInd>DBIT</CdtDbtInd>" +
                "<BookgDt><Dt>2023-01-05</Dt></BookgDt><ValDt><Dt>2023-01-04</Dt></ValDt>" +
                "<NtryDtls><TxDtls><Refs><TxId>TX1</TxId></Refs><RltdPties>" +
                "<Dbtr><Nm>MOJA FIRMA SP. Z O.O.</Nm></Dbtr><DbtrAcct><Id><IBAN>PL27114020040000300201355387</IBAN></Id></DbtrAcct>" +
                "<Cdtr><Nm>JAN KOWALSKI</Nm></Cdtr><CdtrAcct><Id><IBAN>PL61109010140000071219812874</IBAN></Id></CdtrAcct>" +
                "</RltdPties><RmtInf><Ustrd>Faktura FV/1/2023</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>" +
                "<Ntry><Amt Ccy=\"PLN\">80.00</Amt><CdtDbtInd>CRDT</CdtDbtInd>" +
                "<BookgDt><Dt>2023-01-06</Dt></BookgDt><ValDt><Dt>2023-01-06</Dt></ValDt>" +
                "<NtryDtls><TxDtls><Refs><TxId>TX2</TxId></Refs><RltdPties>" +
                "<Dbtr><Nm>ANNA NOWAK</Nm></Dbtr><DbtrAcct><Id><IBAN>PL10105000997603123456789123</IBAN></Id></DbtrAcct>" +
                "<Cdtr><Nm>MOJA FIRMA SP. Z O.O.</Nm></Cdtr><CdtrAcct><Id><IBAN>PL27114020040000300201355387</IBAN></Id></CdtrAcct>" +
                "</RltdPties></TxDtls></NtryDtls></Ntry>" +
                "</Stmt></BkToCstmrStmt></Document>";
            var importer = new ImportXMLINGBUSINESS();
            importer.Prepare(camt, null);
            var list = ReadAll(importer);

            // The other party: the creditor of the payment out, the debtor of the payment in.
            Assert.Equal(2, list.Count);
            Assert.Equal("JAN KOWALSKI", list[0].TransactionPartnerName);
            Assert.Equal("PL61109010140000071219812874", list[0].TransactionPartnerAccountNo);
            Assert.Equal("ANNA NOWAK", list[1].TransactionPartnerName);
            Assert.Equal("PL10105000997603123456789123", list[1].TransactionPartnerAccountNo);
        }

        [Fact]
        public void XML_VWBank_ReadsTheOtherPartysAccount()
        {
            // The amounts are unsigned, and strona decides the sign: WN 150.25 must become
            // -150.25, while MA 80.00 stays positive.
            const string xml =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><operacje>" +
                "<operacja><data_waluty>2023-01-05</data_waluty><strona>WN</strona><kwota>150.25</kwota><nazwa1>JAN KOWALSKI</nazwa1>" +
                "<rachunek_n>27114020040000300201355387</rachunek_n><rachunek_o>61109010140000071219812874</rachunek_o><tresc1>Faktura FV/1/2023</tresc1></operacja>" +
                "<operacja><data_waluty>2023-01-06</data_waluty><strona>MA</strona><kwota>80.00</kwota><nazwa1>ANNA NOWAK</nazwa1>" +
                "<rachunek_n>10105000997603123456789123</rachunek_n><rachunek_o>27114020040000300201355387</rachunek_o><tresc1>Zwrot</tresc1></operacja>" +
                "</operacje>";
            var importer = new ImportXMLVWBank();
            importer.Prepare(xml, Encoding.UTF8);
            var list = ReadAll(importer);

            // The receiver's account for money out (WN), the sender's for money in (MA); never the own one.
            Assert.Equal(2, list.Count);
            Assert.Equal(-150.25m, list[0].TransactionAmount);
            Assert.Equal("61109010140000071219812874", list[0].TransactionPartnerAccountNo);
            Assert.Equal(80.00m, list[1].TransactionAmount);
            Assert.Equal("10105000997603123456789123", list[1].TransactionPartnerAccountNo);
        }

        [Fact]
        public void XLSX_InPost_ReadsCashOnDelivery()
        {
            // A unique temporary name, so separate runs do not overwrite each other's file. The
            // finally block below deletes it.
            string file = Path.Combine(Path.GetTempPath(), "inpost_" + Guid.NewGuid().ToString("N") + ".xlsx");
            var wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("Raport");
            var header = sheet.CreateRow(0);
            // Eight header names. The row fills the matching cells, with the two dates as date
            // cells and the cash-on-delivery amount 123.45 as a number.
            string[] columns = { "Lp", "Status", "Numer przesyłki", "Gabaryt", "Na dzień", "Kwota pobrania", "Uwagi", "Data rozliczenia" };
            for (int i = 0; i < columns.Length; i++)
                header.CreateCell(i).SetCellValue(columns[i]);
            var row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("1");
            row.CreateCell(1).SetCellValue("Dostarczona");
            row.CreateCell(2).SetCellValue("620000000000001");
            row.CreateCell(3).SetCellValue("A");
            row.CreateCell(4).SetCellValue(new DateTime(2023, 1, 5));
            row.CreateCell(5).SetCellValue(123.45);
            row.CreateCell(6).SetCellValue("");
            row.CreateCell(7).SetCellValue(new DateTime(2023, 1, 9));
            // The workbook is written and the stream closed before Prepare opens the file by its
            // path.
            using (var fs = File.Create(file))
                wb.Write(fs);
            try
            {
                var importer = new ImportINPOSTXLSX();
                // This importer's Prepare takes a file path rather than text.
                importer.Prepare(file);
                var list = ReadAll(importer);

                Assert.Single(list);
                Assert.Equal(123.45m, list[0].TransactionAmount);
                Assert.Equal(new DateTime(2023, 1, 5), list[0].TransactionOperationDate);
                Assert.Equal(new DateTime(2023, 1, 9), list[0].TransactionBookingDate);
                // The parcel number from the third column is expected as the partner name. "Na
                // dzień" gives the operation date and "Data rozliczenia" the booking date.
                Assert.Equal("620000000000001", list[0].TransactionPartnerName);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Mazovia_FileIsDecodedAndEncodedBack()
        {
            // The name is resolved to an Encoding object, which is then used in both directions.
            var mazovia = ImporterTools.GetEncoding("mazovia");
            const string polskie = "ąćęłńóśźż ĄĆĘŁŃÓŚŹŻ";
            byte[] bytes = { 0x86, 0x8D, 0x91, 0x92, 0xA4, 0xA2, 0x9E, 0xA6, 0xA7, 0x20, 0x8F, 0x95, 0x90, 0x9C, 0xA5, 0xA3, 0x98, 0xA0, 0xA1 };
            // Both directions are checked, so each character must map to exactly one byte and back
            // again.
            Assert.Equal(polskie, mazovia.GetString(bytes));
            Assert.Equal(bytes, mazovia.GetBytes(polskie));

            // The MBANK_CSV sample is written in this code page to a temporary file.
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, mazovia.GetBytes(MBANK_CSV));
            try
            {
                // The importer's Encoding property decides how Prepare decodes the file it reads
                // by path.
                var importer = new ImportCSVmBankListaOperacji { Encoding = mazovia };
                importer.Prepare(file);
                // The Polish letters must decode correctly, and the sample's double space in
                // "ZEWNĘTRZNY  ŻÓŁW" must come back as a single space.
                Assert.StartsWith("PRZELEW ZEWNĘTRZNY ŻÓŁW SP. Z O.O.", importer.GetNextTransaction().TransactionDescription);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
