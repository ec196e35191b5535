/*
 * Tests run two plug-ins against Firebird databases that each test builds from inline SQL, then
 * read back rows to check what the plug-in wrote. Both EasyUploader tests use one builder that
 * creates a sales database with two unpaid orders and sets the plug-in to match transfers by order
 * number. The RaksSQL test builds a configuration database and a company database, exports one
 * inflow and one outflow, and checks the statement, account document, transactions and settlement
 * it stores. Every test also checks which transactions the test account reports as updated.
 */
using System;
using System.Globalization;
using dorvaRel.Configuration;
using Xunit;
using static dorvaRel.Tests.PluginTestKit;

namespace dorvaRel.Tests.PluginsFirebird
{
    /// <summary>
    /// Plug-ins that work on their host program's Firebird database, run through their own code against a Firebird server
    /// (DORVAREL_TEST_FIREBIRD): 012 books payments on the orders of its sales program, 041 writes bank statements into its
    /// accounting program's company database (beside the program's configuration database). Each works in database files
    /// of its own holding just the host's tables and columns the plug-in's SQL uses.
    /// </summary>
    public class PluginsFirebirdTests
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so this runs before every test. It writes to
        /// the shared configuration singleton, which keeps the value for the rest of the process.
        /// </summary>
        public PluginsFirebirdTests()
        {
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void EasyUploader_BooksPaymentOnTheAuctionOrderItNames()
        {
            FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder server;
            var account = new TestAccount();
            // Each test passes its own database name, so the two tests do not see each other's
            // rows.
            var plugin = EasyUploaderWithTwoOrders("dorvarel_firebird_easyuploader", account, out server);
            // The title names auction 7781234567, which is order 101's number, and 150 equals that
            // order's 140 price plus 10 shipping.
            var paid = Tr(81, 150m, 1150m, "Jan Kowalski\r\nZapłata za aukcję 7781234567", "Jan Kowalski", "12 1020 3040 0000 1111 2222 3333", DateTime.Today);

            RunWorker(plugin, paid);

            // The order the transfer names is paid in full today, moved to its booked section and noted; the other stays unpaid.
            string today = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Each expected string is one row's columns in select order, joined by '|'. Order 102
            // keeps its seeded 0 and empty date.
            Assert.Equal(new[] { "101|150|" + today, "102|0|" }, FbRows(server, "SELECT ID_TRANS, KWOTA_WPLATY, DATA_WPLATY FROM TRANS_WPLATA ORDER BY ID_TRANS"));
            // Section 2 comes from the 1 to 2 mapping that the builder adds.
            Assert.Equal(new[] { "101|2", "102|1" }, FbRows(server, "SELECT ID, ID_SEKCJA FROM TRANSAKCJE ORDER BY ID"));
            // The note template "Opłacone" is appended to order 101's existing "Pilne" after a
            // space. Order 102's empty note is left unchanged.
            Assert.Equal(new[] { "101|Pilne Opłacone", "102|" }, FbRows(server, "SELECT ID_TRANS, NOTATKI FROM TRANS_WIADOM ORDER BY ID_TRANS"));
            // The test account records the transfer that booked an order.
            Assert.Contains(paid, account.Updated);
        }

        [Fact]
        public void EasyUploader_BooksAnOrderOnlyOnce_WhenTwoTransfersOfABatchNameIt()
        {
            FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder server;
            var account = new TestAccount();
            var plugin = EasyUploaderWithTwoOrders("dorvarel_firebird_easyuploader2", account, out server);
            var first = Tr(81, 150m, 1150m, "Jan Kowalski\r\nZapłata za aukcję 7781234567", "Jan Kowalski", "12 1020 3040 0000 1111 2222 3333", DateTime.Today);
            // This transfer has the same title and amount as the first, so on its own it would
            // match order 101 as well.
            var second = Tr(82, 150m, 1300m, "Jan Kowalski\r\nZapłata za aukcję 7781234567", "Jan Kowalski", "12 1020 3040 0000 1111 2222 3333", DateTime.Today);

            // Both transfers go through one run, so the second one is matched after the first has
            // already booked the order.
            RunWorker(plugin, first, second);

            // The booked order leaves the lists the batch matches against: one transfer books it, the other stays unbooked.
            Assert.Single(account.Updated);
            // A total of 150 rather than 300 shows that the payment was written once, not added
            // twice.
            Assert.Equal(new[] { "101|150", "102|0" }, FbRows(server, "SELECT ID_TRANS, KWOTA_WPLATY FROM TRANS_WPLATA ORDER BY ID_TRANS"));
        }

        /// <summary>The sales program's database with two unpaid auction orders of 140 + 10 shipping, and the plug-in on it.</summary>
        static NotifyEasyUploader EasyUploaderWithTwoOrders(string database, TestAccount account, out FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder server)
        {
            // The purchase date is built as text because DATA_ZAKUPU is VARCHAR. It replaces the
            // @KUPIONO placeholder in both order rows.
            string bought = DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 10:15:00";
            // Order 101 belongs to customer 5 and order 102 to customer 6. Both start in section 1
            // with a zero payment row, an empty payment date and 10.00 prepaid shipping.
            server = CreateFbDatabase(database, @"
CREATE TABLE DANE_BAZY (DB_TYP VARCHAR(10), DB_WERSJA VARCHAR(20));
CREATE TABLE TRANSAKCJE (ID INTEGER NOT NULL, ID_KLIENT INTEGER, SERWIS INTEGER, NR_AUKCJI VARCHAR(30), KWOTA NUMERIC(15,2), DATA_ZAKUPU VARCHAR(20),
    TYTUL_AUKCJI VARCHAR(200), ID_SEKCJA INTEGER, GRUPA_UKRYJ VARCHAR(1), GRUPA_IDS VARCHAR(200));
CREATE TABLE TRANS_KLIENCI (ID_KLIENT INTEGER NOT NULL, SERWIS INTEGER, KL_LOGIN VARCHAR(50), KL_DK_IMIENAZW VARCHAR(100), KL_DK_EMAIL VARCHAR(100));
CREATE TABLE TRANS_WPLATA (ID_TRANS INTEGER NOT NULL, KWOTA_WPLATY FLOAT, DATA_WPLATY VARCHAR(20));
CREATE TABLE TRANS_WYSYLKA (ID_TRANS INTEGER NOT NULL, KOSZT_WYSYLKI NUMERIC(15,2), FORMA_WYSYLKI VARCHAR(100), NR_NADANIA VARCHAR(50));
CREATE TABLE TRANS_WIADOM (ID_TRANS INTEGER NOT NULL, NOTATKI VARCHAR(2000));
INSERT INTO DANE_BAZY (DB_TYP, DB_WERSJA) VALUES ('EU', '3.71');
INSERT INTO TRANS_KLIENCI (ID_KLIENT, SERWIS, KL_LOGIN, KL_DK_IMIENAZW, KL_DK_EMAIL) VALUES (5, 1, 'kowal_jan', 'Jan Kowalski', 'jan@example.com');
INSERT INTO TRANS_KLIENCI (ID_KLIENT, SERWIS, KL_LOGIN, KL_DK_IMIENAZW, KL_DK_EMAIL) VALUES (6, 1, 'anna_n', 'Anna Nowak', 'anna@example.com');
INSERT INTO TRANSAKCJE (ID, ID_KLIENT, SERWIS, NR_AUKCJI, KWOTA, DATA_ZAKUPU, TYTUL_AUKCJI, ID_SEKCJA, GRUPA_UKRYJ) VALUES (101, 5, 1, '7781234567', 140.00, '@KUPIONO', 'Lampa biurkowa', 1, '0');
INSERT INTO TRANSAKCJE (ID, ID_KLIENT, SERWIS, NR_AUKCJI, KWOTA, DATA_ZAKUPU, TYTUL_AUKCJI, ID_SEKCJA, GRUPA_UKRYJ) VALUES (102, 6, 1, '7789999999', 140.00, '@KUPIONO', 'Lampa stojąca', 1, '0');
INSERT INTO TRANS_WPLATA (ID_TRANS, KWOTA_WPLATY, DATA_WPLATY) VALUES (101, 0, '');
INSERT INTO TRANS_WPLATA (ID_TRANS, KWOTA_WPLATY, DATA_WPLATY) VALUES (102, 0, '');
INSERT INTO TRANS_WYSYLKA (ID_TRANS, KOSZT_WYSYLKI, FORMA_WYSYLKI, NR_NADANIA) VALUES (101, 10.00, 'Kurier - przedpłata', '');
INSERT INTO TRANS_WYSYLKA (ID_TRANS, KOSZT_WYSYLKI, FORMA_WYSYLKI, NR_NADANIA) VALUES (102, 10.00, 'Kurier - przedpłata', '');
INSERT INTO TRANS_WIADOM (ID_TRANS, NOTATKI) VALUES (101, 'Pilne');
INSERT INTO TRANS_WIADOM (ID_TRANS, NOTATKI) VALUES (102, '');
".Replace("@KUPIONO", bought));

            var plugin = new NotifyEasyUploader();
            // The host is written as the server's data source and port joined by a colon.
            plugin.NotifySettings.Host = server.DataSource + ":" + server.Port;
            plugin.NotifySettings.Database = server.Database;
            plugin.NotifySettings.Login = server.UserID;
            plugin.NotifySettings.Password = server.Password;
            // Order-number matching is on and name or nick matching is off, so only the number in
            // the transfer title can select an order.
            plugin.NotifySettings.BookByOrderNumber = true;
            plugin.NotifySettings.BookByCustomerNameOrNick = false;
            // The EasyUploader tests expect this text at the end of the booked order's note.
            plugin.NotifySettings.BookedOrderExternalNoteTemplate = "Opłacone";
            // As the settings window stores a booked section's mapping: section 1 moves to section 2.
            plugin.NotifySettings.EUSekcje.AddSekcjePaidMappingRow("1", "2");
            // The plug-in is returned configured, and each EasyUploader test then runs its
            // transfers through it.
            InitLicensed(plugin, account);
            return plugin;
        }

        [Fact]
        public void RaksSQL_WritesBankStatementWithItsTransactionsAndThePayersSettlement()
        {
            // The program's configuration database: its version list.
            var config = CreateFbDatabase("dorvarel_firebird_raks_config", @"
CREATE TABLE R3_VERSIONS_GLOBAL (VERSION_NUMBER INTEGER, BIN_VERSION VARCHAR(20));
INSERT INTO R3_VERSIONS_GLOBAL (VERSION_NUMBER, BIN_VERSION) VALUES (1, '2024.1.10');
INSERT INTO R3_VERSIONS_GLOBAL (VERSION_NUMBER, BIN_VERSION) VALUES (2, '2025.2.3');
");
            // The company database: the own bank account with its statement code, a contractor with his bank account, and the
            // statement tables the export fills.
            var company = CreateFbDatabase("dorvarel_firebird_raks_firma", @"
CREATE TABLE R3_CONTACTS (ID INTEGER NOT NULL, CONTACT_TYPE SMALLINT, FULL_NAME VARCHAR(200), SHORT_NAME VARCHAR(60), ZIPCODE VARCHAR(10), ARCHIWALNY SMALLINT);
CREATE TABLE R3_BANK_ACCOUNTS (ID INTEGER NOT NULL, CONTACT_ID INTEGER, ACCOUNT_NUMBER VARCHAR(50), CURRENCY_SYMBOL VARCHAR(3), ARCHIWALNY SMALLINT);
CREATE TABLE R3_KODY_DOK (ID INTEGER NOT NULL, KOD VARCHAR(10), MODUL SMALLINT, RODZAJ_DOKUMENTU SMALLINT, ID_LOKALIZACJI INTEGER, ROK_OBRACHUNKOWY INTEGER,
    DOSTEPNY SMALLINT, ARCHIWALNY SMALLINT, NUM_STARTOWY INTEGER, NUM_MASKA VARCHAR(40), NUM_SPOSOB SMALLINT);
CREATE TABLE R3_ZNACZNIKI (ID INTEGER NOT NULL, NAZWA VARCHAR(40), OPIS VARCHAR(200), ARCHIWALNY SMALLINT);
CREATE TABLE R3_ZNACZNIKI_PODPIECIE (ID INTEGER NOT NULL, GUID_PODPIECIA VARCHAR(40), ZNACZNIK VARCHAR(40), TYP SMALLINT);
CREATE TABLE R3_DESCRIPTIONS (ID INTEGER NOT NULL, CONTENT VARCHAR(250));
CREATE TABLE KB_BANK_STATEMENTS (ID INTEGER NOT NULL, BANK_ACCOUNT_ID INTEGER, STATEMENT_NUMBER VARCHAR(40), STATEMENT_DATE DATE, DESCRIPTION VARCHAR(200),
    START_BALANCE NUMERIC(18,2), FINISH_BALANCE NUMERIC(18,2), STATEMENT_TYPE SMALLINT, IMPORT_MASK_ID INTEGER, C_IDENT VARCHAR(40), M_IDENT VARCHAR(40),
    C_DATE TIMESTAMP, M_DATE TIMESTAMP, BLOCKADE SMALLINT, EXCHANGE_RATE_TABLE_ID INTEGER, TEMPLATE_ID INTEGER, SERIAL_NUMBER INTEGER, GUID VARCHAR(40),
    BANK_STATEMENT_NUMBER VARCHAR(40));
CREATE TABLE KB_BANK_STATEMENT_TRANSACTIONS (ID INTEGER NOT NULL, TRANSFER_ID INTEGER, STATEMENT_ID INTEGER, DESCRIPTION_ID INTEGER, AMOUNT NUMERIC(18,2),
    BOOK_KEEPING_DATE DATE, CONTACT_ID INTEGER, AMOUNT_PLN NUMERIC(18,2), SETTLEMENT_ID INTEGER, C_IDENT VARCHAR(40), M_IDENT VARCHAR(40), C_DATE TIMESTAMP,
    M_DATE TIMESTAMP, OPERATION_DATE DATE, CURRENCY_CODE VARCHAR(3), TAGS VARCHAR(200), GUID VARCHAR(40), EXCHANGE_TABLE_ID INTEGER, HAS_SETTLEMENT SMALLINT);
CREATE TABLE R3_ACCOUNT_DOCUMENTS (ID INTEGER NOT NULL, DOC_KIND_ID INTEGER, DOC_ID INTEGER, DOCUMENT_NUMBER VARCHAR(40), DOCUMENT_DATE DATE, INTERNAL_DOCUMENT SMALLINT,
    C_IDENT VARCHAR(40), M_IDENT VARCHAR(40), C_DATE TIMESTAMP, M_DATE TIMESTAMP, ACCOUNT_CODE VARCHAR(20), ACCOUNT_CODE_ID INTEGER, ACCOUNT_DATE DATE, ACCOUNT_NUM INTEGER,
    ACCOUNT_NUM_FULL VARCHAR(40), ACCOUNT_DOC_STATE CHAR(1), CONTACT_ID INTEGER, CONTACT_NAME VARCHAR(60), CONTACT_FULL_NAME VARCHAR(200), CONTACT_EUCODE VARCHAR(4),
    CONTACT_NIP VARCHAR(20), CONTACT_ZIPCODE VARCHAR(10), CONTACT_PLACE VARCHAR(60), CONTACT_ADDRESS VARCHAR(100), CONTACT_BUILDING_NUMBER VARCHAR(10),
    CONTACT_APARTMENT_NUMBER VARCHAR(10), DOC_GROUP_ID INTEGER, ZAPIS_KH SMALLINT, ZAPIS_KR SMALLINT, ZAPIS_RC SMALLINT, ZAPIS_RS SMALLINT, ZAPIS_RZ SMALLINT,
    CHK_IDENT VARCHAR(40), A_IDENT VARCHAR(40), IMPORTED SMALLINT, EDIT_TIME INTEGER, D_IDENT VARCHAR(40), D_DATE TIMESTAMP, DESCRIPTION VARCHAR(200), GUID VARCHAR(40),
    SOURCE_M_DATE TIMESTAMP, SUGGESTED_CODE_NR INTEGER, SUGGESTED_NR_USED SMALLINT, ID_POCHODZENIA INTEGER, DOCUMENT_OP_DATE DATE, TYP_POCHODZENIA SMALLINT,
    ACCOUNT_SEPARATION_ID INTEGER, NUMER_DOKUMENTU_SAD VARCHAR(40), DATA_DOKUMENTU_SAD DATE);
CREATE TABLE R3_SETTLEMENT (ID INTEGER NOT NULL, ACCOUNT_DOC_ID INTEGER, CONTACT_ID INTEGER, SETTLE_TYPE CHAR(1), PAYMENT_DATE DATE, DESCRIPTION VARCHAR(250),
    AMOUNT_PLN NUMERIC(18,2), AMOUNT_CURR NUMERIC(18,2), CURRENCY_CODE VARCHAR(3), IS_CURR_DIFF SMALLINT, IS_PAYMENT SMALLINT, OPERATION_DATE DATE,
    C_IDENT VARCHAR(40), M_IDENT VARCHAR(40), C_DATE TIMESTAMP, M_DATE TIMESTAMP, IMPORTED SMALLINT, EDIT_TIME INTEGER, KORYGUJACY SMALLINT, SYGNATURA VARCHAR(40),
    UKRYCIE SMALLINT, ID_DOK_AGREGUJACEGO INTEGER, SYSTEMOWY SMALLINT, ODSETKOWY SMALLINT, UKRYCIE_KOREKTA_KUP_VAT SMALLINT, ARCHIWALNY SMALLINT,
    ID_ROZRACHUNKU_ROZLICZANEGO INTEGER, ID_ROZRACHUNKU_ROZLICZAJACEGO INTEGER, MECHANIZM_PODZIELONEJ_PLATNOSCI SMALLINT);
CREATE SEQUENCE KB_BANK_STATEMENTS_ID_GEN;
CREATE SEQUENCE KB_BANK_STAT_TRANSACT_ID_GEN;
CREATE SEQUENCE R3_ACCOUNT_DOCUMENTS_ID_GEN;
CREATE SEQUENCE R3_DESCRIPTIONS_ID_GEN;
CREATE SEQUENCE R3_SETTLEMENT_ID_GEN;
CREATE SEQUENCE R3_ZNACZNIKI_PODP_GEN_ID;
INSERT INTO R3_CONTACTS (ID, CONTACT_TYPE, FULL_NAME, SHORT_NAME, ZIPCODE, ARCHIWALNY) VALUES (15, 0, 'Jan Kowalski Usługi', 'KOWALSKI', '00-001', 0);
INSERT INTO R3_BANK_ACCOUNTS (ID, CONTACT_ID, ACCOUNT_NUMBER, CURRENCY_SYMBOL, ARCHIWALNY) VALUES (3, 0, '61 1090 1014 0000 0712 1981 2874', 'PLN', 0);
INSERT INTO R3_BANK_ACCOUNTS (ID, CONTACT_ID, ACCOUNT_NUMBER, CURRENCY_SYMBOL, ARCHIWALNY) VALUES (8, 15, '12-1020-3040-0000-1111-2222-3333', 'PLN', 0);
INSERT INTO R3_KODY_DOK (ID, KOD, MODUL, RODZAJ_DOKUMENTU, ID_LOKALIZACJI, ROK_OBRACHUNKOWY, DOSTEPNY, ARCHIWALNY, NUM_STARTOWY, NUM_MASKA, NUM_SPOSOB)
    VALUES (21, 'WB', 2, 4, 3, 0, 1, 0, 1, 'WB/#/MM/RRRR', 0);
");
            // The company database seeds two bank accounts. Account 3 has contact 0 and is the own
            // account that the statement is written for. Account 8 belongs to contact 15. Code 21
            // is the 'WB' document code that the statement refers to as TEMPLATE_ID.
            var account = new TestAccount();
            var plugin = new NotifyRaksSQL();
            // The connection points at the company database. The configuration database is set
            // separately, by its database path alone.
            ConnectTo(plugin.NotifySettings, company);
            plugin.NotifySettings.DatabaseConnectivity.ConfigDatabase = config.Database;
            // With this flag set, the matched payer's inflow also gets a row in R3_SETTLEMENT.
            plugin.NotifySettings.SetFlagRozrachunekPrzelewy = true;
            // The export is expected to write this status name onto the exported transaction
            // object, as the last assertion checks.
            plugin.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            // A fixed day keeps the expected statement number and dates stable; 2024-05-06 appears
            // as 20240506 in the number.
            var day = new DateTime(2024, 5, 6);
            // The payer's account is given with spaces, while the company database stores it with
            // dashes. The expected CONTACT_ID 15 shows that the match still finds contact 15. The
            // statement's expected balances follow from these figures: 1150.25 less the 150.25
            // inflow gives the start balance 1000.00, and 1070.25, given with the -80 outflow, is
            // the finish balance.
            var wplata = Tr(51, 150.25m, 1150.25m, "Zapłata za fakturę FV/1/2024", "Jan Kowalski", "12 1020 3040 0000 1111 2222 3333", day);
            // The payee has no bank account, so no contact is found: the expected row has
            // CONTACT_ID 0, SETTLEMENT_ID NULL and HAS_SETTLEMENT 0.
            var wyplata = Tr(52, -80m, 1070.25m, "Opłata za abonament 05/2024", "Telekom SA", "", day);
            var messages = Export(plugin, account, wplata, wyplata);

            // Both operations are saved and none are left waiting, so the export produces one
            // message.
            Assert.Equal(new[] { "Eksport zakończony.\r\nIlość zapisanych operacji: 2.\r\nW kolejce: 0." }, messages);
            // One statement of the own account for the day, numbered by the default format, with its balances after the export,
            // and the account document that registers it.
            Assert.Equal(new[] { "1|3|20240506/127|2024-05-06|21|1|1000.00|1070.25|0|ADMIN" },
                FbRows(company, "SELECT ID, BANK_ACCOUNT_ID, STATEMENT_NUMBER, STATEMENT_DATE, TEMPLATE_ID, SERIAL_NUMBER, START_BALANCE, FINISH_BALANCE, BLOCKADE, C_IDENT FROM KB_BANK_STATEMENTS"));
            // The document's DOC_ID 1 points to statement 1, and it carries the same number and
            // date as the statement.
            Assert.Equal(new[] { "1|2|1|20240506/127|2024-05-06|B" },
                FbRows(company, "SELECT ID, DOC_KIND_ID, DOC_ID, DOCUMENT_NUMBER, DOCUMENT_DATE, ACCOUNT_DOC_STATE FROM R3_ACCOUNT_DOCUMENTS"));
            // Its transactions with their descriptions: the payer found by his bank account is named and settled on the document.
            Assert.Equal(new[]
            {
                "1|150.25|150.25|2024-05-06|15|PLN|1|1|Zapłata za fakturę FV/1/2024",
                "1|-80.00|-80.00|2024-05-06|0|PLN|NULL|0|Opłata za abonament 05/2024",
            }, FbRows(company, "SELECT t.STATEMENT_ID, t.AMOUNT, t.AMOUNT_PLN, t.BOOK_KEEPING_DATE, t.CONTACT_ID, t.CURRENCY_CODE, t.SETTLEMENT_ID, t.HAS_SETTLEMENT, d.CONTENT FROM KB_BANK_STATEMENT_TRANSACTIONS t JOIN R3_DESCRIPTIONS d ON d.ID = t.DESCRIPTION_ID ORDER BY t.ID"));
            // The settlement belongs to account document 1 and contact 15. Its ID 1 is the
            // SETTLEMENT_ID on the inflow's transaction row. Its amount and description repeat the
            // inflow's.
            Assert.Equal(new[] { "1|1|15|Z|150.25|0.00|PLN|Zapłata za fakturę FV/1/2024" },
                FbRows(company, "SELECT ID, ACCOUNT_DOC_ID, CONTACT_ID, SETTLE_TYPE, AMOUNT_PLN, AMOUNT_CURR, CURRENCY_CODE, DESCRIPTION FROM R3_SETTLEMENT"));
            // Both transactions, the inflow and the outflow, are reported as updated, in the order
            // they were passed.
            Assert.Equal(new[] { 51, 52 }, account.Updated.ConvertAll(t => t.TransactionId).ToArray());
            // The status name is checked on the same object that was passed to the export, so the
            // export must have changed it in place.
            Assert.Equal("Wyeksportowana", wplata.TransactionStatusName);
        }
    }
}
