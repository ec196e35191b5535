/*
 * Exports queued bank transactions into a Firebird accounting database as bank statements,
 * statement operations, descriptions, tags and settlements. PerformSendNotifyImplementation first
 * reads the program version from the config database and rejects versions newer than it accepts.
 * It then resolves the target bank account and the statement document template into fields that
 * every later step reads. For each queued transaction it opens one database transaction, finds or
 * creates the statement and its account document, and inserts the operation after trying a chain
 * of optional contractor lookups. It then commits, dequeues the item and recomputes the statement
 * balances; AddTransaction filters items by amount sign before they reach the queue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using INotify.Events;
using INotify.StatementExportNotify;
using IAccount;
using ITransaction.Extensions;

namespace dorvaRel
{
    /// <summary>
    /// Statement export gate. The three instance fields below hold state shared between the setup
    /// lookups and the per-transaction code, so GetStatementBankAccountId and GetKodDokumentuId
    /// must run before GetStatementId or InsertStatementTransaction are called.
    /// </summary>
    public class NotifyRaksSQL : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Numeric module codes for the MODUL column. GetKodDokumentuId passes Finanse (2), and the
        /// diagnostic text it builds repeats the literal 2, so the two must stay in step.
        /// </summary>
        enum Moduly
        {
            Sprzedaz = 1, Finanse = 2, Ksiegowosc = 3, SrodkiTrwale = 4, KadryIPlace = 5, CRM = 6
        }

        /// <summary>
        /// Built by casting the integer NUM_SPOSOB column, so the declaration order fixes the
        /// values: Miesieczna 0, Roczna 1, Narastajaco 2. GetStatementId treats any value other
        /// than the first two like Narastajaco.
        /// </summary>
        enum SposobNumeracjiWB
        {
            Miesieczna, Roczna, Narastajaco
        }

        /// <summary>
        /// Value written as the CONTACT_TYPE parameter. The account-number, company-name,
        /// personal-data and NIP lookups all filter by Firma; the email lookup has no contact-type
        /// filter.
        /// </summary>
        enum ContactTyp
        {
            Firma = 0, Pracownik = 1
        }

        /// <summary>
        /// Both ids are nullable so a failed lookup can be detected. Each lookup resets its field
        /// to null before querying and throws if it stays null, so after a successful setup both
        /// hold values.
        /// </summary>
        int? _statementBankAccountId, _templateWyciaguId;
        /// <summary>
        /// Assigned together with _templateWyciaguId from the same template row; GetStatementId
        /// reads it to choose the period over which serial numbers are counted.
        /// </summary>
        SposobNumeracjiWB _sposobNumeracjiWyciagu;
        /// <summary>
        /// Used both when searching for and when inserting the statement's row in
        /// R3_ACCOUNT_DOCUMENTS, so the lookup finds the row the insert created; changing only one
        /// use would create a new account document on every call.
        /// </summary>
        const int WB_DOC_KIND_ID = 2;

        public NotifyRaksSQL()
          : base()
        {
            // Every connection string, filter and lookup switch in this class reads from
            // NotifySettings, so it has to be filled before any database call is made.
            NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// Used as the message box caption, the toast title and the prefix of some error texts.
        /// </summary>
        public override string GateName { get { return "Eksport wyciągów do Raks SQL"; } }
        public override string GateVer { get { return "8.0"; } }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Drops an item before it is queued when its sign is switched off in the settings. An
        /// amount of zero counts as a credit: with ImportCreditTransactions off, an amount of 0.00
        /// is dropped, while -0.01 passes to the debit check.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0)
                return;

            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0)
                return;

            base.AddTransaction(t);
        }

        /// <summary>
        /// Shows the settings form modally with this instance passed in, and disposes it when the
        /// dialog closes. The argument is not read.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings fns = new FormNotifySettings(this))
            {
                fns.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the BIN_VERSION of the row with the highest VERSION_NUMBER, or an empty string
        /// when there is no row or the value is not a string. An empty string later makes the
        /// version parsing in PerformSendNotifyImplementation throw a FormatException.
        /// </summary>
        string GetDBVersion(FbConnection conn)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
                @"
SELECT FIRST 1
    BIN_VERSION
FROM 
    R3_VERSIONS_GLOBAL
ORDER BY 
    VERSION_NUMBER DESC
";
            return cmd.ExecuteScalar() as string ?? "";
        }

        /// <summary>
        /// Both databases share the host, port and credentials; the flag only chooses
        /// ConfigDatabase over Database. Only an empty login or password is replaced with the fixed
        /// defaults below; a null value is passed through as it is.
        /// </summary>
        private string GetConnectionString(bool configDatabase = false)
        {
            FbConnectionStringBuilder sb = new FbConnectionStringBuilder();
            // The host may carry a port after a colon: "srv:3050" gives DataSource "srv" and Port
            // 3050. Only the first two parts are read, and a non-numeric port makes int.Parse
            // throw.
            string[] parts = NotifySettings.DatabaseConnectivity.Host.Split(new string[] { @":" }, StringSplitOptions.None);
            sb.DataSource = parts[0];
            if (parts.Length > 1)
                sb.Port = int.Parse(parts[1]);
            sb.Database = configDatabase ? NotifySettings.DatabaseConnectivity.ConfigDatabase : NotifySettings.DatabaseConnectivity.Database;
            sb.UserID = NotifySettings.DatabaseConnectivity.UserLogin == "" ? "SYSDBA" : NotifySettings.DatabaseConnectivity.UserLogin;
            sb.Password = NotifySettings.DatabaseConnectivity.UserPassword == "" ? "masterkey" : NotifySettings.DatabaseConnectivity.UserPassword;
            return sb.ConnectionString;
        }

        /// <summary>
        /// Returns true only if both the main and the config database open and a count query on one
        /// table in each runs. Any exception is shown in a message box and turns into false. The
        /// query result is discarded; only whether it runs matters.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (var conn = new FbConnection(this.GetConnectionString(false)))
                {
                    conn.Open();
                    DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(*) FROM KB_BANK_STATEMENTS";
                    object o = cmd.ExecuteNonQuery();
                }

                using (var conn = new FbConnection(this.GetConnectionString(true)))
                {
                    conn.Open();
                    DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(*) FROM KURSY";
                    object o = cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                MsgBox($"{GateName}: Błąd połączenia z bazą danych:\r\n{ex.Message}");
            }
            return false;
        }

        /// <summary>
        /// Builds a plain-text dump of the columns of each given table in the main database, one
        /// "TABLE name {" block per table with name, type, length, scale and null flag separated by
        /// tabs. A table that does not exist yields an empty block. All tables are read over one
        /// connection.
        /// </summary>
        string GetTableSchema(string[] tableNames)
        {
            StringBuilder sb = new StringBuilder();

            using (var conn = new FbConnection(this.GetConnectionString(false)))
            {
                conn.Open();
                foreach (string tableName in tableNames)
                {
                    FbCommand cmd = conn.CreateCommand();
                    // The CASE maps the numeric field types to names inside the query itself; any
                    // type code not listed comes out as OTHER.
                    cmd.CommandText =
@"
SELECT 
    rf.RDB$FIELD_NAME AS COLUMN_NAME,
    CASE f.RDB$FIELD_TYPE
        when 7 THEN 'SMALLINT'
        when 8 THEN 'INTEGER'
        when 10 THEN 'FLOAT'
        when 12 THEN 'DATE'
        when 13 THEN 'TIME'
        when 14 THEN 'CHAR'
        when 16 THEN 'BIGINT'
        when 27 THEN 'DOUBLE PRECISION'
        when 35 THEN 'TIMESTAMP'
        when 37 THEN 'VARCHAR'
        when 261 THEN 'BLOB'
        else 'OTHER'
    END AS DATA_TYPE,
    f.RDB$FIELD_LENGTH AS LENGTH,
    f.RDB$FIELD_SCALE AS SCALE,
    rf.RDB$NULL_FLAG AS NOT_NULL
FROM 
    RDB$RELATION_FIELDS rf
JOIN 
    RDB$FIELDS f ON rf.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME
WHERE 
    rf.RDB$RELATION_NAME = @tableName
ORDER BY 
    rf.RDB$FIELD_POSITION;

";
                    cmd.Parameters.AddWithValue("@tableName", tableName);
                    sb.AppendLine($"TABLE {tableName} {{");

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Names and type texts are trimmed because the system table columns
                            // come back padded with spaces.
                            sb.AppendLine(String.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                Convert.ToString(reader["COLUMN_NAME"]).Trim(),
                                Convert.ToString(reader["DATA_TYPE"]).Trim(),
                                reader["LENGTH"],
                                reader["SCALE"],
                                (reader["NOT_NULL"] != System.DBNull.Value ? "NOT NULL" : "NULL")));

                        }
                    }
                    sb.AppendLine("}");
                }
            }
                return sb.ToString();
        }

        /// <summary>
        /// The tables listed are the ones this export reads and writes. The result is only used as
        /// diagnostic text for the version error, and the caller ignores any failure here.
        /// </summary>
        string CollectSchema()
        {
            return GetTableSchema(new string[] { "KB_BANK_STATEMENTS", "KB_BANK_STATEMENT_TRANSACTIONS", "R3_ACCOUNT_DOCUMENTS", "R3_SETTLEMENT", "R3_DESCRIPTIONS", "R3_ZNACZNIKI", "R3_ZNACZNIKI_PODPIECIE" });
        }

        /// <summary>
        /// Modal message box without an owner window, captioned with GateName.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Falls back to the source account's number, leaving the settings as they are. It needs an
        /// active own account (CONTACT_ID 0) with this number, ignoring spaces, in the account's
        /// uppercase currency. It throws when none is found.
        /// </summary>
        int GetStatementBankAccountId()
        {
            // The configured account number takes precedence; the number from _a is used only when
            // the setting is empty.
            string numerRachunkuImportu = NotifySettings.ImportAccountNo;
            if (String.IsNullOrEmpty(numerRachunkuImportu))
                numerRachunkuImportu = _a.AccountNumber;

            if (String.IsNullOrEmpty(numerRachunkuImportu))
                throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

            using (FbConnection conn = new FbConnection(this.GetConnectionString(false)))
            {
                conn.Open();
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT
	a.ID,
	a.ACCOUNT_NUMBER
FROM
	R3_BANK_ACCOUNTS a 
WHERE 
    (REPLACE(a.ACCOUNT_NUMBER,' ','') = @numerRachunku) 
AND
    (a.CURRENCY_SYMBOL = @walutaSymbol) 
AND
    (a.CONTACT_ID = 0)
AND
    (a.ARCHIWALNY = 0)
";

                // Spaces are removed on both sides, in SQL with REPLACE and here with
                // String.Replace, so "12 3456 7890" matches a stored "1234 567890". Dashes are not
                // removed in this lookup.
                string numerRachunku = numerRachunkuImportu.Replace(" ", "");
                // The currency is uppercased here, while the column is compared as stored.
                string walutaSymbol = this._a.AccountCurrency.ToUpper();

                cmd.Parameters.AddWithValue("@walutaSymbol", walutaSymbol);
                cmd.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                // Cleared before querying so that an id from an earlier run cannot survive a
                // lookup that finds nothing.
                this._statementBankAccountId = null;

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    // When several rows match, the first row returned is used; the query has no
                    // ORDER BY.
                    if (reader.Read())
                    {
                        this._statementBankAccountId = Convert.ToInt32(reader["ID"]);
                    }
                }

                if (!this._statementBankAccountId.HasValue)
                {
                    throw new Exception($"Brak pasującej definicji aktywnego rachunku {_a.AccountCurrency} o numerze '{numerRachunku}' w bazie programu.");
                }
            }

            return this._statementBankAccountId.Value;
        }

        /// <summary>
        /// Finds the statement document template: the configured symbol, the Finanse module,
        /// document kind 4, location equal to the bank account id, year 0, available and not
        /// archived. It reads _statementBankAccountId, so GetStatementBankAccountId must run first.
        /// It stores the template id and its numbering mode. When nothing matches, it lists the
        /// expected row and every available template with the same code and kind, and throws with
        /// that text.
        /// </summary>
        int GetKodDokumentuId()
        {
            using (FbConnection conn = new FbConnection(this.GetConnectionString(false)))
            {
                conn.Open();
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT
	ID,
	NUM_STARTOWY,
    NUM_MASKA,
    NUM_SPOSOB
FROM
	R3_KODY_DOK
WHERE 
    (KOD = @KOD) 
AND
    (MODUL = @MODUL) 
AND   
    (RODZAJ_DOKUMENTU = @RODZAJ_DOKUMENTU) 
AND    
    (ID_LOKALIZACJI = @ID_LOKALIZACJI) 
AND  
    (ROK_OBRACHUNKOWY = @ROK_OBRACHUNKOWY) 
AND 
    (DOSTEPNY = 1) 
AND
    (ARCHIWALNY = 0)
";

                // The symbol is checked before the query runs, so an empty setting gives a clear
                // message instead of a failed match.
                if (String.IsNullOrEmpty(this.NotifySettings.SymbolDokumentu))
                    throw new Exception("Skonfiguruj symbol (kod) dokumentu wyciągu w ustawieniach pluginu.");

                cmd.Parameters.AddWithValue("@KOD", this.NotifySettings.SymbolDokumentu);
                cmd.Parameters.AddWithValue("@MODUL", Moduly.Finanse);
                cmd.Parameters.AddWithValue("@RODZAJ_DOKUMENTU", 4);
                // Passed as the nullable field; if it were still null no row could match and the
                // method would throw below.
                cmd.Parameters.AddWithValue("@ID_LOKALIZACJI", _statementBankAccountId);
                cmd.Parameters.AddWithValue("@ROK_OBRACHUNKOWY", 0);
                this._templateWyciaguId = null;

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        this._templateWyciaguId = Convert.ToInt32(reader["ID"]);
                        // Cast without a range check; a NUM_SPOSOB outside 0 to 2 becomes an
                        // unnamed enum value, which GetStatementId handles in its Narastajaco
                        // branch.
                        this._sposobNumeracjiWyciagu = (SposobNumeracjiWB)Convert.ToInt32(reader["NUM_SPOSOB"]);
                    }
                }

                if (!this._templateWyciaguId.HasValue)
                {
                    string msg = "";
                    msg += "ID|KOD|MODUL|RODZAJ_DOKUMENTU|ID_LOKALIZACJI|ROK_OBRACHUNKOWY\r\n";
                    // The row marked x shows the values searched for; the literals 2 and 4 repeat
                    // Moduly.Finanse and the document kind used above.
                    msg += String.Format("x|{0}|2|4|{1}|0\r\n", this.NotifySettings.SymbolDokumentu, _statementBankAccountId);

                    cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // This second query drops the module, location and year filters, so the listed
                    // rows show which of those values differ from the expected row.
                    cmd.CommandText =
@"
SELECT
	ID,
	KOD,
    MODUL,
    RODZAJ_DOKUMENTU,
    ID_LOKALIZACJI,
    ROK_OBRACHUNKOWY
FROM
	R3_KODY_DOK
WHERE 
    (KOD = @KOD) 
AND   
    (RODZAJ_DOKUMENTU = @RODZAJ_DOKUMENTU) 
AND 
    (DOSTEPNY = 1) 
AND
    (ARCHIWALNY = 0)
";
                    cmd.Parameters.AddWithValue("@KOD", this.NotifySettings.SymbolDokumentu);
                    cmd.Parameters.AddWithValue("@RODZAJ_DOKUMENTU", 4);

                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Object[] data = new object[reader.FieldCount];
                            reader.GetValues(data);

                            // Each row's values are joined with "|"; DBNull values print as empty
                            // text.
                            msg += String.Join("|", data) + Environment.NewLine;
                        }
                    }

                    throw new Exception($"Brak pasującej definicji dokumentu wyciągu o kodzie '{this.NotifySettings.SymbolDokumentu}' w bazie programu.\r\nDane:\r\n{msg}");
                }
            }

            return this._templateWyciaguId.Value;
        }

        /// <summary>
        /// Looks up a non-archived tag whose name or description equals the input, ignoring case,
        /// and returns its id plus the stored NAZWA through znacznik. Both stay null when nothing
        /// matches. It opens its own connection to the main database, outside the export
        /// transaction, and takes the first row if several match.
        /// </summary>
        int? GetZnacznikNazwa(string znacznikNazwaLubOpis, out string znacznik)
        {
            znacznik = null;

            using (FbConnection conn = new FbConnection(this.GetConnectionString(false)))
            {
                conn.Open();
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT
	ID,
	NAZWA
FROM
	R3_ZNACZNIKI
WHERE 
    ((UPPER(NAZWA) = UPPER(@znacznikNazwaOpis)) OR (UPPER(OPIS) = UPPER(@znacznikNazwaOpis))) 
AND
    (ARCHIWALNY = 0)
";

                cmd.Parameters.AddWithValue("@znacznikNazwaOpis", znacznikNazwaLubOpis);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        int? id = Convert.ToInt32(reader["ID"]);
                        znacznik = Convert.ToString(reader["NAZWA"]);
                        return id;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds or creates, inside trans, the statement for the given account, template, number
        /// and date, and then finds or creates its account document. The statement id is returned
        /// and the account document id goes out through accountDocId, which
        /// InsertStatementTransaction needs for settlements.
        /// </summary>
        int GetStatementId(FbConnection conn, FbTransaction trans, int bankAccountId, DateTime dataWyciagu, string numerWyciagu, out int? accountDocId)
        {
            accountDocId = null;
            // The statement date stored and searched for is wyciagOkresTo. In daily mode both
            // bounds equal the given date; in monthly mode the lower bound moves to the first of
            // the month. Any other statement type keeps both at the given date.
            DateTime wyciagOkresFrom = dataWyciagu.Date;
            DateTime wyciagOkresTo = dataWyciagu.Date;

            if (this.NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
            {
                wyciagOkresFrom = dataWyciagu.Date;
                wyciagOkresTo = dataWyciagu.Date;
            }
            else if (this.NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
            {
                // For 2024-03-31, which the caller passes in monthly mode, this gives 2024-03-01
                // to 2024-03-31.
                wyciagOkresFrom = new DateTime(dataWyciagu.Year, dataWyciagu.Date.Month, 1).Date;
                wyciagOkresTo = dataWyciagu.Date;
            }

            FbCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT
	ID,
	BANK_ACCOUNT_ID,
	STATEMENT_DATE,
	STATEMENT_NUMBER,
	SERIAL_NUMBER,
    GUID,
	BLOCKADE
FROM
	KB_BANK_STATEMENTS
WHERE 
    (STATEMENT_NUMBER = @STATEMENT_NUMBER) AND 
    (TEMPLATE_ID = @TEMPLATE_ID) AND 
    (BANK_ACCOUNT_ID = @BANK_ACCOUNT_ID) AND 
    (STATEMENT_DATE = @wyciagOkresTo) AND
    (BLOCKADE = 0) 
";

            cmd.Parameters.AddWithValue("@STATEMENT_NUMBER", numerWyciagu);
            cmd.Parameters.AddWithValue("@TEMPLATE_ID", this._templateWyciaguId);
            cmd.Parameters.AddWithValue("@BANK_ACCOUNT_ID", bankAccountId);
            cmd.Parameters.AddWithValue("@wyciagOkresFrom", wyciagOkresFrom);
            cmd.Parameters.AddWithValue("@wyciagOkresTo", wyciagOkresTo);

            int? statementId = null;

            // Only non-blocked statements are matched; the first row found is used.
            using (FbDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    statementId = Convert.ToInt32(reader["ID"]);
                }
            }

            // A new statement gets the next serial number within the numbering period of the
            // template: the highest existing serial in that period plus one.
            if (!statementId.HasValue)
            {
                DateTime numeracjaOkresFrom = dataWyciagu.Date;
                DateTime numeracjaOkresTo = dataWyciagu.Date;
                if (this._sposobNumeracjiWyciagu == SposobNumeracjiWB.Miesieczna)
                {
                    // Monthly numbering: for any day in March 2024 the period is 2024-03-01 to
                    // 2024-03-31, so serials start again each month.
                    numeracjaOkresFrom = new DateTime(dataWyciagu.Year, dataWyciagu.Month, 1).Date;
                    numeracjaOkresTo = new DateTime(dataWyciagu.Year, dataWyciagu.Month, DateTime.DaysInMonth(dataWyciagu.Year, dataWyciagu.Month)).Date;
                }
                else if (this._sposobNumeracjiWyciagu == SposobNumeracjiWB.Roczna)
                {
                    // Yearly numbering: the period is January 1 to December 31 of the statement's
                    // year.
                    numeracjaOkresFrom = new DateTime(dataWyciagu.Year, 1, 1).Date;
                    numeracjaOkresTo = new DateTime(dataWyciagu.Year, 12, DateTime.DaysInMonth(dataWyciagu.Year, 12)).Date;
                }
                else // SposobNumeracjiWB.Narastajaco
                {
                    // Cumulative numbering, and any unknown mode: the period spans all dates, so
                    // the serial keeps growing across years.
                    numeracjaOkresFrom = DateTime.MinValue;
                    numeracjaOkresTo = DateTime.MaxValue;
                }

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // This count covers blocked statements too, since it has no BLOCKADE filter,
                // unlike the lookup above.
                cmd.CommandText =
@"
SELECT
	Max(SERIAL_NUMBER) AS MAX_SERIAL_NUMBER
FROM
	KB_BANK_STATEMENTS
WHERE 
    (TEMPLATE_ID = @TEMPLATE_ID) AND 
    (BANK_ACCOUNT_ID = @BANK_ACCOUNT_ID) AND 
    (STATEMENT_DATE >= @numeracjaOkresFrom) AND
    (STATEMENT_DATE <= @numeracjaOkresTo)
";

                cmd.Parameters.AddWithValue("@TEMPLATE_ID", this._templateWyciaguId);
                cmd.Parameters.AddWithValue("@BANK_ACCOUNT_ID", bankAccountId);
                cmd.Parameters.AddWithValue("@numeracjaOkresFrom", numeracjaOkresFrom);
                cmd.Parameters.AddWithValue("@numeracjaOkresTo", numeracjaOkresTo);

                int nextSerialNumber = 0;

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // With no statements in the period MAX is NULL and becomes 0, so the first
                        // statement gets serial 1; with serials 1 to 4 present, the next is 5.
                        nextSerialNumber = reader["MAX_SERIAL_NUMBER"] as int? ?? 0;
                    }
                }
                nextSerialNumber++;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The statement starts with zero balances; UpdateStatementBalance fills them after
                // each committed operation. The database generates both the id and the GUID.
                cmd.CommandText =
                    @"
INSERT INTO 
    KB_BANK_STATEMENTS 
        (ID, BANK_ACCOUNT_ID, STATEMENT_NUMBER, STATEMENT_DATE, DESCRIPTION, START_BALANCE, FINISH_BALANCE, 
        STATEMENT_TYPE, IMPORT_MASK_ID, C_IDENT, M_IDENT, C_DATE, M_DATE, BLOCKADE, EXCHANGE_RATE_TABLE_ID, 
        TEMPLATE_ID, SERIAL_NUMBER, GUID, BANK_STATEMENT_NUMBER)
    VALUES 
        (gen_id(KB_BANK_STATEMENTS_ID_GEN, 1), @BANK_ACCOUNT_ID, @STATEMENT_NUMBER, @STATEMENT_DATE, NULL, 0, 0, 
        NULL, 0, @OPERATOR, @OPERATOR, CURRENT_TIME, CURRENT_TIME, 0, @EXCHANGE_RATE_TABLE_ID, 
        @TEMPLATE_ID, @SERIAL_NUMBER, uuid_to_char(gen_uuid()), @BANK_STATEMENT_NUMBER)
    RETURNING ID";
                cmd.Parameters.AddWithValue("@BANK_ACCOUNT_ID", bankAccountId);
                cmd.Parameters.AddWithValue("@STATEMENT_NUMBER", numerWyciagu);
                cmd.Parameters.AddWithValue("@STATEMENT_DATE", wyciagOkresTo);
                cmd.Parameters.AddWithValue("@OPERATOR", NotifySettings.OperatorNazwa);
                cmd.Parameters.AddWithValue("@TEMPLATE_ID", this._templateWyciaguId);
                cmd.Parameters.AddWithValue("@SERIAL_NUMBER", nextSerialNumber);
                cmd.Parameters.AddWithValue("@EXCHANGE_RATE_TABLE_ID", DBNull.Value);
                cmd.Parameters.AddWithValue("@BANK_STATEMENT_NUMBER", DBNull.Value);

                // The insert returns the id given to the new statement.
                statementId = Convert.ToInt32(cmd.ExecuteScalar());
            }

            // An account document belongs to a statement through DOC_ID and the WB_DOC_KIND_ID
            // kind. Rows in state 'X' are skipped, so a statement whose only document is in that
            // state gets a new one.
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = trans;
            cmd.CommandText =
@"
SELECT 
    ID 
FROM
    R3_ACCOUNT_DOCUMENTS 
WHERE
    (DOC_ID = @DOC_ID) 
AND 
    (DOC_KIND_ID = @DOC_KIND_ID) 
AND
    (ACCOUNT_DOC_STATE <> 'X')
";

            cmd.Parameters.AddWithValue("@DOC_ID", statementId.Value);
            cmd.Parameters.AddWithValue("@DOC_KIND_ID", WB_DOC_KIND_ID);

            using (FbDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    accountDocId = Convert.ToInt32(reader["ID"]);
                }
            }

            if (!accountDocId.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The new account document copies the statement number and uses wyciagOkresTo as
                // both the document and the operation date; most other columns are NULL or zero,
                // and the state is 'B'.
                cmd.CommandText =
@"
INSERT INTO 
    R3_ACCOUNT_DOCUMENTS (
ID, DOC_KIND_ID, DOC_ID, DOCUMENT_NUMBER, DOCUMENT_DATE, INTERNAL_DOCUMENT, 
C_IDENT, M_IDENT, C_DATE, M_DATE, 
ACCOUNT_CODE, ACCOUNT_CODE_ID, ACCOUNT_DATE, ACCOUNT_NUM, ACCOUNT_NUM_FULL, ACCOUNT_DOC_STATE, 
CONTACT_ID, CONTACT_NAME, CONTACT_FULL_NAME, CONTACT_EUCODE, CONTACT_NIP, CONTACT_ZIPCODE, CONTACT_PLACE, CONTACT_ADDRESS, 
CONTACT_BUILDING_NUMBER, CONTACT_APARTMENT_NUMBER, DOC_GROUP_ID, 
ZAPIS_KH, ZAPIS_KR, ZAPIS_RC, ZAPIS_RS, ZAPIS_RZ,
CHK_IDENT, A_IDENT, IMPORTED, EDIT_TIME, 
D_IDENT, D_DATE, DESCRIPTION, GUID, SOURCE_M_DATE, SUGGESTED_CODE_NR, SUGGESTED_NR_USED, 
ID_POCHODZENIA, DOCUMENT_OP_DATE, TYP_POCHODZENIA, 
ACCOUNT_SEPARATION_ID, NUMER_DOKUMENTU_SAD, DATA_DOKUMENTU_SAD
)
    VALUES (
gen_id(R3_ACCOUNT_DOCUMENTS_ID_GEN, 1), @DOC_KIND_ID, @DOC_ID, @DOCUMENT_NUMBER, @DOCUMENT_DATE, 0, 
@OPERATOR, @OPERATOR, CURRENT_TIME, CURRENT_TIME,
NULL, NULL, NULL, 0, NULL, 'B', 
NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 
NULL, NULL, NULL,
0, 0, 0, 0, 0,
NULL, NULL, @IMPORTED, @EDIT_TIME, 
NULL, NULL, NULL, NULL, @SOURCE_M_DATE, NULL, 0, 
NULL, @DOCUMENT_OP_DATE, 0, 
NULL, NULL, NULL
)
RETURNING ID";
                cmd.Parameters.AddWithValue("@DOC_KIND_ID", WB_DOC_KIND_ID);
                cmd.Parameters.AddWithValue("@DOC_ID", statementId.Value);
                cmd.Parameters.AddWithValue("@DOCUMENT_NUMBER", numerWyciagu);
                cmd.Parameters.AddWithValue("@DOCUMENT_DATE", wyciagOkresTo);
                cmd.Parameters.AddWithValue("@DOCUMENT_OP_DATE", wyciagOkresTo);
                cmd.Parameters.AddWithValue("@IMPORTED", 0);
                cmd.Parameters.AddWithValue("@SOURCE_M_DATE", DBNull.Value);
                cmd.Parameters.AddWithValue("@EDIT_TIME", 0);
                cmd.Parameters.AddWithValue("@OPERATOR", NotifySettings.OperatorNazwa);
                // The insert returns the id of the new account document.
                accountDocId = Convert.ToInt32(cmd.ExecuteScalar());
            }
            return statementId.Value;
        }

        /// <summary>
        /// Reads a rate from the config database for the rate table with the given number, not
        /// archived, and the currency with the given code. Returns null and a null table id when no
        /// row exists. Each sub-select may yield at most one row, because Firebird rejects a
        /// comparison with a multi-row sub-select. It uses its own connection, outside the export
        /// transaction.
        /// </summary>
        decimal? PobierzKursWaluty(string numerTabeli, string symbolWaluty, DateTime dataWaluty, out int? idTabeliKursowej)
        {
            decimal? kursWaluty = null;
            idTabeliKursowej = null;

            using (FbConnection conn = new FbConnection(this.GetConnectionString(true)))
            {
                conn.Open();
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
	KURSTMP, 
	KURS,
    IDKURSY
FROM 
    KURSYPOZ
WHERE 
    IDKURSY = (SELECT ID FROM KURSY WHERE (NUMER = @NUMER) AND (ARCHIWALNY = 0))
AND
    IDWALUTY = (SELECT ID FROM WALUTY WHERE KOD = @KOD)
";
                cmd.Parameters.AddWithValue("@NUMER", numerTabeli);
                cmd.Parameters.AddWithValue("@KOD", symbolWaluty);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kursWaluty = Convert.ToDecimal(reader["KURS"]);
                        idTabeliKursowej = Convert.ToInt32(reader["IDKURSY"]);
                    }
                }
            }

            return kursWaluty;
        }

        /// <summary>
        /// Writes one bank operation into the statement in trans: it identifies the contractor,
        /// stores the description, converts the amount to PLN, inserts the operation, attaches a
        /// tag and may add a settlement. It returns the new operation id, or null when the account
        /// mapping marks the transaction with "P", in which case nothing is written and the caller
        /// still commits and dequeues the item.
        /// </summary>
        int? InsertStatementTransaction(FbConnection conn, FbTransaction trans, int statementId, DateTime dtWyciagu, ITransaction.ITransaction transaction, int? accountDocId)
        {
            int? transactionId = null;

            // The partner's real account number is preferred; the virtual one is used only when
            // the real one is null or empty.
            string partnerAccountNumber = transaction.TransactionPartnerAccountNo ?? "";
            if (String.IsNullOrEmpty(partnerAccountNumber))
                partnerAccountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";

            // This detail text is passed to the document-number lookups as their title argument.
            string opisBezSeparatorow = ITransaction.Extensions.Helper.GetPaymentDetails(transaction);

            // Weryfikacja i identyfikacja podmiotu
            int? podmiotId = null;
            string idPodmiotu = "";
            bool isMapped = false;
            string accountNumberOrTaxId = "";
            string regon = "";
            // A matching account mapping decides first. "P" skips the transaction entirely. "X" in
            // either output marks it as mapped, which switches off every automatic lookup below.
            // The mapped account or tax id is still searched through the account-number lookup.
            if (base.GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out idPodmiotu, out accountNumberOrTaxId, out regon))
            {
                if (idPodmiotu == "P")
                    return null;

                isMapped = (idPodmiotu == "X" || accountNumberOrTaxId == "X");

                // That lookup adds a leading '%', so the mapped value matches any stored account
                // number that ends with it.
                GetKontrahentIdByAccountNumber(conn: conn, trans: trans, numerRachunku: accountNumberOrTaxId, kontrahentId: out podmiotId);
            }

            // The lookups run in a fixed order: account number, full name, short name, personal
            // data, NIP in the title, email, document number, order number, custom identifier.
            // Each runs only when its setting is on and nothing has been found yet, so the first
            // one that returns an id wins.
            if (!isMapped)
            {
                if ((podmiotId == null) && NotifySettings.IdentifyByAccountNumber)
                {
                    GetKontrahentIdByAccountNumber(conn: conn, trans: trans, numerRachunku: partnerAccountNumber, kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && NotifySettings.IdentifyByCompanyName)
                {
                    // Firma
                    string kodPocztowy = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
                    // The postal code comes from the single-line description and only narrows the
                    // name search when it is not empty.
                    GetKontrahentIdByCompanyName(conn: conn, trans: trans, partnerName: (ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? ""), kodPocztowy: kodPocztowy, kolumnaNazwa: "FULL_NAME", kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && NotifySettings.IdentifyByCompanyNameShort)
                {
                    // Firma - nazwa skrocona
                    string kodPocztowy = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
                    GetKontrahentIdByCompanyName(conn: conn, trans: trans, partnerName: (ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? ""), kodPocztowy: kodPocztowy, kolumnaNazwa: "SHORT_NAME", kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && NotifySettings.IdentifyByPersonalData)
                {
                    // Osoba fizyczna
                    string imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy;
                    imie = nazwiskoPo = nazwiskoPrzed = kodPocztowy = "";
                    // The personal-data lookup runs only when the description can be split into
                    // first name, surnames and postal code.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                        GetKontrahentIdByPersonalData(conn: conn, trans: trans, imie: imie, nazwiskoPo: nazwiskoPo, nazwiskoPrzed: nazwiskoPrzed, kodPocztowy: kodPocztowy, kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && NotifySettings.IdentifyByNIP)
                {
                    // NIP w tytule
                    GetKontrahentIdByNIP(conn: conn, trans: trans, paymentDetails: (transaction.TransactionPaymentDetails ?? ""), kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && NotifySettings.IdentifyByEmail)
                {
                    // Email
                    string email = GetEmail(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
                    GetKontrahentIdByEmail(conn: conn, trans: trans, email: email, kontrahentId: out podmiotId);
                }

                if ((podmiotId == null) && this.NotifySettings.IdentifyByDokumentFinansowy)
                {
                    // Numer dokumentu
                    string numerKSeF = "";
                    // When a valid KSeF number is found in the description, the search by KSeF
                    // number comes first, and the document-number searches follow only if it finds
                    // nothing.
                    bool isCorrectNumerKSeF = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);

                    string tytulem = ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "";
                    if (!isCorrectNumerKSeF)
                    {
                        GetKontrahentIdByNumerDokumentu(conn: conn, trans: trans, tytulem: opisBezSeparatorow, paymentDetails: tytulem, kontrahentId: out podmiotId);
                    }
                    else
                    {
                        GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn: conn, trans: trans, numerKSeF: numerKSeF, tytulem: opisBezSeparatorow, paymentDetails: tytulem, kontrahentId: out podmiotId);
                    }
                }

                if ((podmiotId == null) && this.NotifySettings.IdentifyByNumerZamowienia)
                {
                    // Numer zamówienia
                    GetKontrahentIdByNumerZamowienia(conn: conn, trans: trans, tytulem: opisBezSeparatorow, paymentDetails: (ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? ""), kontrahentId: out podmiotId);
                }

                // Needs both the switch and a non-empty format; a format that extracts nothing
                // from the transaction skips the search.
                if ((podmiotId == null) && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat))
                {
                    string customIdentifier = GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);
                    if (!string.IsNullOrEmpty(customIdentifier))
                    {
                        // Identyfikator własny
                        string numerPelny = "";
                        string numerObcy = "";
                        GetKontrahentIdByCustomIdentifier(conn: conn, trans: trans, customIdentifier: customIdentifier, podmiotId: out podmiotId, numerPelny: out numerPelny, numerObcy: out numerObcy);
                    }
                }
            }

            // The settlement description is cut to 250 characters: a 300-character description
            // keeps its first 250.
            string settlementDescription = (transaction.TransactionDescription.Length <= 250 ? transaction.TransactionDescription : transaction.TransactionDescription.Substring(0, 250));

            FbCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = trans;
            cmd.CommandText =
@"
INSERT INTO 
    R3_DESCRIPTIONS 
        (ID, CONTENT)
    VALUES 
        (gen_id(R3_DESCRIPTIONS_ID_GEN, 1), @CONTENT)
    RETURNING ID;
";

            string partnerName = transaction.TransactionPartnerName;
            string opis = "";

            // With ImportOnlyPaymentDetails on, the payment details are used and the single-line
            // description is only a fallback when they are empty; otherwise the single-line
            // description is always used.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                opis = ITransaction.Extensions.Helper.GetPaymentDetails(transaction);
                if (String.IsNullOrEmpty(opis))
                    opis = ITransaction.Extensions.Helper.GetSingleLineDescription(transaction) ?? "";
            }
            else
            {
                opis = ITransaction.Extensions.Helper.GetSingleLineDescription(transaction) ?? "";
            }

            // The stored description is also cut to 250 characters; the database returns the new
            // description id.
            cmd.Parameters.AddWithValue("@CONTENT", opis.Length <= 250 ? opis : opis.Substring(0, 250));
            // The insert returns the id of the row it wrote.
            int descriptionId = Convert.ToInt32(cmd.ExecuteScalar());

            // The same upper-case GUID is written as the operation's GUID and as GUID_PODPIECIA of
            // the tag row, which is what ties the tag to the operation.
            string guid = Guid.NewGuid().ToString("D").ToUpper();

            // Wstawienie wpisu w KB_BANK_STATEMENT_TRANSACTIONS
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = trans;
            cmd.CommandText =
@"
INSERT INTO 
    KB_BANK_STATEMENT_TRANSACTIONS 
        (ID, TRANSFER_ID, STATEMENT_ID, DESCRIPTION_ID, AMOUNT, BOOK_KEEPING_DATE, CONTACT_ID, AMOUNT_PLN, 
        SETTLEMENT_ID, C_IDENT, M_IDENT, C_DATE, M_DATE, OPERATION_DATE, CURRENCY_CODE, TAGS, GUID, 
        EXCHANGE_TABLE_ID, HAS_SETTLEMENT)
    VALUES 
        (gen_id(KB_BANK_STAT_TRANSACT_ID_GEN, 1), NULL, @STATEMENT_ID, @DESCRIPTION_ID, @AMOUNT, @BOOK_KEEPING_DATE, @CONTACT_ID, @AMOUNT_PLN, 
        @SETTLEMENT_ID, @OPERATOR, @OPERATOR, CURRENT_TIME, CURRENT_TIME, @OPERATION_DATE, @CURRENCY_CODE, NULL, @GUID, 
        @EXCHANGE_TABLE_ID, @HAS_SETTLEMENT)
    RETURNING ID;
";

            // The amount keeps its sign, so debits stay negative in AMOUNT; the currency is the
            // uppercased currency of _a.
            decimal kwota = transaction.TransactionAmount;
            string waluta = _a.AccountCurrency.ToUpper();
            decimal? kurs = 1.0m;
            int? idTabeliKursowej = null;

            var dtTransaction = transaction.TransactionBookingDate;

            // A non-PLN account with an empty rate table symbol keeps a rate of 1.0 and no rate
            // table id, so AMOUNT_PLN equals the foreign amount.
            if (waluta != "PLN")
            {
                string numerTabeli = this.NotifySettings.TabelaKursuSymbol;
                if (!String.IsNullOrEmpty(numerTabeli))
                {
                    // With {NBP-1D} in the symbol, the rate date moves back one day and is passed
                    // through GetWorkingDay before the token becomes {NBP}. All placeholders below
                    // then use the shifted date.
                    if (numerTabeli.Contains("{NBP-1D}"))
                    {
                        dtTransaction = dtTransaction.AddDays(-1);
                        dtTransaction = GetWorkingDay(dtTransaction);

                        numerTabeli = numerTabeli.Replace("{NBP-1D}", "{NBP}");
                    }

                    // The date placeholders use invariant digits: for 2024-03-05, {yyyy} gives
                    // 2024, {MM} gives 03 and {dd} gives 05.
                    numerTabeli = numerTabeli.Replace("{yyyy}", dtTransaction.ToString("yyyy", CultureInfo.InvariantCulture));
                    numerTabeli = numerTabeli.Replace("{MM}", dtTransaction.ToString("MM", CultureInfo.InvariantCulture));
                    numerTabeli = numerTabeli.Replace("{dd}", dtTransaction.ToString("dd", CultureInfo.InvariantCulture));

                    // {NBP} is replaced with the working-day count from January 1 to the rate
                    // date, left-padded to three digits: 7 gives "007" and 123 stays "123".
                    int liczbaDniRoboczychOdBiezacegoRoku = GetWorkingDays(new DateTime(dtTransaction.Year, 1, 1), dtTransaction);
                    numerTabeli = numerTabeli.Replace("{NBP}", liczbaDniRoboczychOdBiezacegoRoku.ToString().PadLeft(3, '0'));

                    kurs = PobierzKursWaluty(numerTabeli, waluta, dtTransaction, out idTabeliKursowej);

                    // A missing rate throws, so the caller rolls back this item's work, including
                    // the description already inserted, and the item stays in the queue.
                    if (!kurs.HasValue)
                    {
                        throw new Exception($"{GateName}: Brak definicji kursu waluty {waluta} na dzień {dtTransaction.Date.ToString("dd-MM-yyyy")}");
                    }
                }
            }

            // A rate of 1.0 leaves the amount unchanged; 100.00 EUR at 4.30 gives 430.00.
            decimal kwotaPLN = (kwota * kurs.Value);

            cmd.Parameters.AddWithValue("@GUID", guid);
            cmd.Parameters.AddWithValue("@STATEMENT_ID", statementId);
            cmd.Parameters.AddWithValue("@DESCRIPTION_ID", descriptionId);
            cmd.Parameters.AddWithValue("@AMOUNT", kwota);
            cmd.Parameters.AddWithValue("@AMOUNT_PLN", kwotaPLN);

            if (idTabeliKursowej != null)
                cmd.Parameters.AddWithValue("@EXCHANGE_TABLE_ID", idTabeliKursowej.Value);
            else
                cmd.Parameters.AddWithValue("@EXCHANGE_TABLE_ID", DBNull.Value);

            cmd.Parameters.AddWithValue("@CURRENCY_CODE", waluta);
            cmd.Parameters.AddWithValue("@BOOK_KEEPING_DATE", transaction.TransactionBookingDate.Date);
            // An operation without an identified contractor is stored with CONTACT_ID 0.
            if (podmiotId != null)
                cmd.Parameters.AddWithValue("@CONTACT_ID", podmiotId.Value);
            else
                cmd.Parameters.AddWithValue("@CONTACT_ID", 0);
            // The operation starts without a settlement; the update further down links one when it
            // is created.
            cmd.Parameters.AddWithValue("@SETTLEMENT_ID", DBNull.Value);
            cmd.Parameters.AddWithValue("@HAS_SETTLEMENT", 0);
            cmd.Parameters.AddWithValue("@OPERATOR", NotifySettings.OperatorNazwa);
            cmd.Parameters.AddWithValue("@OPERATION_DATE", transaction.TransactionOperationDate.Date);
            transactionId = Convert.ToInt32(cmd.ExecuteScalar());

            // Wstawienie kategorii
            string znacznik = null;

            // With SetKategoria on, the transaction's group name is tried first and
            // KategoriaOperacji is the fallback; otherwise only KategoriaOperacji is tried. A tag
            // is attached only if it exists in R3_ZNACZNIKI, and the stored NAZWA is written
            // rather than the input text.
            if (this.NotifySettings.SetKategoria)
            {
                if (!String.IsNullOrEmpty(transaction.TransactionGroupName))
                    GetZnacznikNazwa(transaction.TransactionGroupName, out znacznik);

                if (String.IsNullOrEmpty(znacznik) && (!String.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji)))
                    GetZnacznikNazwa(this.NotifySettings.KategoriaOperacji, out znacznik);
            }
            else
            {
                if (!String.IsNullOrEmpty(this.NotifySettings.KategoriaOperacji))
                    GetZnacznikNazwa(this.NotifySettings.KategoriaOperacji, out znacznik);
            }

            if (!String.IsNullOrEmpty(znacznik))
            {
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = trans;
                cmd.CommandText =
    @"
INSERT INTO 
    R3_ZNACZNIKI_PODPIECIE 
        (ID, GUID_PODPIECIA, ZNACZNIK, TYP)
VALUES 
        (gen_id(R3_ZNACZNIKI_PODP_GEN_ID, 1), @GUID_PODPIECIA, @ZNACZNIK, @TYP);
";
                cmd.Parameters.AddWithValue("@GUID_PODPIECIA", guid);
                cmd.Parameters.AddWithValue("@ZNACZNIK", znacznik);
                // The link row uses the fixed type 4.
                cmd.Parameters.AddWithValue("@TYP", 4);
                cmd.ExecuteNonQuery();
            }

            // Transfers with a partner account qualify when SetFlagRozrachunekPrzelewy is on.
            // SetFlagRozrachunekPozostale on its own qualifies every transaction, with or without
            // an account number.
            bool rozliczajFlaga = false;

            if ((NotifySettings.SetFlagRozrachunekPrzelewy == true) && !String.IsNullOrEmpty(partnerAccountNumber))
                rozliczajFlaga = true;
            else if (NotifySettings.SetFlagRozrachunekPozostale == true)
                rozliczajFlaga = true;

            // A settlement also needs the statement's account document and an identified
            // contractor; without a contractor no settlement is written.
            if (rozliczajFlaga && accountDocId != null && podmiotId != null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
INSERT INTO
    R3_SETTLEMENT
(
ID, ACCOUNT_DOC_ID, CONTACT_ID, SETTLE_TYPE, PAYMENT_DATE, DESCRIPTION, 
AMOUNT_PLN, AMOUNT_CURR, CURRENCY_CODE,
IS_CURR_DIFF, IS_PAYMENT, OPERATION_DATE, C_IDENT, M_IDENT, C_DATE, M_DATE, 
IMPORTED, EDIT_TIME, KORYGUJACY, SYGNATURA, UKRYCIE, ID_DOK_AGREGUJACEGO,
SYSTEMOWY, ODSETKOWY, UKRYCIE_KOREKTA_KUP_VAT, ARCHIWALNY, 
ID_ROZRACHUNKU_ROZLICZANEGO, ID_ROZRACHUNKU_ROZLICZAJACEGO, MECHANIZM_PODZIELONEJ_PLATNOSCI
)
VALUES
(
GEN_ID(R3_SETTLEMENT_ID_GEN,1), @ACCOUNT_DOC_ID, @CONTACT_ID, @SETTLE_TYPE, @PAYMENT_DATE, @DESCRIPTION, 
@AMOUNT_PLN, @AMOUNT_CURR, @CURRENCY_CODE,
0, @IS_PAYMENT, @OPERATION_DATE, @OPERATOR, @OPERATOR, CURRENT_TIME, CURRENT_TIME, 
0, 0, 0, NULL, 0, NULL,
@SYSTEMOWY, 0, 0, 0, 
NULL, NULL, @MECHANIZM_PODZIELONEJ_PLATNOSCI
)
RETURNING ID;
";
                cmd.Parameters.AddWithValue("@ACCOUNT_DOC_ID", accountDocId.Value);
                cmd.Parameters.AddWithValue("@CONTACT_ID", podmiotId.Value);
                // The sign of the amount chooses the settlement type: 'Z' for zero or positive
                // amounts and 'N' for negative ones, while both amounts are stored as absolute
                // values.
                cmd.Parameters.AddWithValue("@SETTLE_TYPE", (kwota >= 0) ? "Z" : "N");
                cmd.Parameters.AddWithValue("@PAYMENT_DATE", DBNull.Value);
                cmd.Parameters.AddWithValue("@DESCRIPTION", settlementDescription);
                cmd.Parameters.AddWithValue("@AMOUNT_PLN", Math.Abs(kwotaPLN));
                // For -50.00 EUR at 4.30, AMOUNT_PLN is 215.00 and AMOUNT_CURR is 50.00; for a PLN
                // account AMOUNT_CURR is 0.
                cmd.Parameters.AddWithValue("@AMOUNT_CURR", (waluta != "PLN" ? Math.Abs(kwota) : 0.0m));
                cmd.Parameters.AddWithValue("@CURRENCY_CODE", waluta);
                cmd.Parameters.AddWithValue("@IS_PAYMENT", 1);
                cmd.Parameters.AddWithValue("@SYSTEMOWY", 1);
                cmd.Parameters.AddWithValue("@OPERATION_DATE", transaction.TransactionOperationDate.Date);
                cmd.Parameters.AddWithValue("@OPERATOR", NotifySettings.OperatorNazwa);
                cmd.Parameters.AddWithValue("@MECHANIZM_PODZIELONEJ_PLATNOSCI", 0);
                int settlementId = Convert.ToInt32(cmd.ExecuteScalar());

                // Przypisanie rozrachunku do operacji na rachunku
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
UPDATE 
    KB_BANK_STATEMENT_TRANSACTIONS
SET
    SETTLEMENT_ID = @SETTLEMENT_ID,
    HAS_SETTLEMENT = @HAS_SETTLEMENT
WHERE
    ID = @ID
";
                cmd.Parameters.AddWithValue("@SETTLEMENT_ID", settlementId);
                cmd.Parameters.AddWithValue("@HAS_SETTLEMENT", 1);
                cmd.Parameters.AddWithValue("@ID", transactionId);
                cmd.ExecuteNonQuery();
            }

            return transactionId;
        }
        /// <summary>
        /// Returns the bank account id and, through kontrahentId, its contact for a stored account
        /// number that ends with the given one, once spaces and dashes are removed, ignoring case.
        /// The account must be in _a's currency and belong to a non-archived company contact that
        /// is not archived either. An empty number returns null for both. The first row returned is
        /// used even if several match.
        /// </summary>
        int? GetKontrahentIdByAccountNumber(FbConnection conn, FbTransaction trans, string numerRachunku, out int? kontrahentId)
        {
            kontrahentId = null;
            int? bankId = null;

            if (!String.IsNullOrEmpty(numerRachunku))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = trans;
                cmd.CommandText =
@"
SELECT
	a.ID,
	a.CONTACT_ID,
	a.ACCOUNT_NUMBER,
	a.CURRENCY_SYMBOL
FROM
	R3_BANK_ACCOUNTS a 
JOIN 
    R3_CONTACTS c
ON  
    a.CONTACT_ID = c.ID
WHERE 
    (UPPER(REPLACE(REPLACE(a.ACCOUNT_NUMBER,' ',''),'-','')) LIKE UPPER(@NumerBezSeparatorow)) 
AND 
    (a.CURRENCY_SYMBOL = @CURRENCY_SYMBOL) 
AND
    (a.ARCHIWALNY = 0) 
AND
    (c.CONTACT_TYPE = @CONTACT_TYPE) 
AND
    (c.ARCHIWALNY = 0)
";

                // The input is cut to 49 characters before NumberRachunkuBezSeparatorowIPL is
                // applied to it.
                numerRachunku = (numerRachunku.Length > 49 ? numerRachunku.Substring(0, 49) : numerRachunku);
                // The leading '%' makes this a suffix match: "12345678" matches a stored "PL 11
                // 1234-5678", which becomes "PL1112345678" after spaces and dashes are removed.
                cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                cmd.Parameters.AddWithValue("@CURRENCY_SYMBOL", this._a.AccountCurrency.ToUpper());
                cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        bankId = Convert.ToInt32(reader["ID"]);
                        kontrahentId = Convert.ToInt32(reader["CONTACT_ID"]);
                    }
                }
            }
            return bankId;
        }

        /// <summary>
        /// Matches a company by name. The fragments from GetPossibleLIKEFragmentsForCompanyName are
        /// SQL conditions inserted into the query text joined with OR. Each returned row is then
        /// checked in code against the column named by kolumnaNazwa, and a second passing row
        /// clears the result. With a postal code, the search restricted to that code runs first,
        /// and the unrestricted search runs whenever that one leaves the result null. No fragments
        /// means no query and a null result.
        /// </summary>
        void GetKontrahentIdByCompanyName(FbConnection conn, FbTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? kontrahentId)
        {
            kontrahentId = null;

            List<string> likeFragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, true);
            if (likeFragments.Count > 0)
            {
                string querryWhere = String.Join(" OR ", likeFragments);

                FbCommand cmd = null;
                string nazwaFirmyLokalna = "";

                if ((kontrahentId == null) && (!String.IsNullOrEmpty(kodPocztowy)))
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
    $@"
SELECT
	c.ID,
	c.FULL_NAME,
	c.SHORT_NAME,
    c.ZIPCODE
FROM
    R3_CONTACTS c
WHERE 
    ({querryWhere}) 
AND 
    (c.CONTACT_TYPE = @CONTACT_TYPE) 
AND
    (c.ZIPCODE = @ZIPCODE) 
AND
    (c.ARCHIWALNY = 0)
";
                    cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);
                    cmd.Parameters.AddWithValue("@ZIPCODE", kodPocztowy);

                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaFirmyLokalna = reader[kolumnaNazwa] as string ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaFirmyLokalna))
                            {
                                // Two passing rows mean the name is ambiguous: the id is cleared
                                // and the scan stops.
                                if (kontrahentId != null)
                                {
                                    // Wiele firm spasowało - nie przypisujemy id kontrahenta
                                    kontrahentId = null;
                                    break;
                                }

                                kontrahentId = Convert.ToInt32(reader["ID"]);
                            }
                        }
                    }
                }

                // Reached when there is no postal code, no row passed under that code, or the
                // match under that code was ambiguous.
                if (kontrahentId == null)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
    $@"
SELECT
	c.ID,
	c.FULL_NAME,
	c.SHORT_NAME,
    c.ZIPCODE
FROM
    R3_CONTACTS c
WHERE 
    ({querryWhere}) AND 
    (c.CONTACT_TYPE = @CONTACT_TYPE) AND
    (c.ARCHIWALNY = 0)
";
                    cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);

                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaFirmyLokalna = reader[kolumnaNazwa] as string ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaFirmyLokalna))
                            {
                                if (kontrahentId != null)
                                {
                                    // Wiele firm spasowało - nie przypisujemy id kontrahenta
                                    kontrahentId = null;
                                    break;
                                }

                                kontrahentId = Convert.ToInt32(reader["ID"]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches a contact whose FULL_NAME contains first name and surname in either order,
        /// trying both surname values, among non-archived Firma contacts. For first name "A" and
        /// surname "B" the patterns are "%A B%" and "%B A%". Exactly one row must match; two or
        /// more clear the result. Unlike the name search, the broad query runs first and the
        /// postal-code query runs only when it found nothing or several rows.
        /// </summary>
        void GetKontrahentIdByPersonalData(FbConnection conn, FbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
        {
            kontrahentId = null;

            FbCommand cmd = conn.CreateCommand(); 
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT
	c.ID,
	c.FULL_NAME,
	c.SHORT_NAME,
    c.ZIPCODE
FROM
    R3_CONTACTS c
WHERE 
    (  (UPPER(c.FULL_NAME) LIKE UPPER(@ImieNazwisko)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@NazwiskoImie)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (c.CONTACT_TYPE = @CONTACT_TYPE) 
AND
    (c.ARCHIWALNY = 0)
";

            cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);

            using (FbDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    kontrahentId = Convert.ToInt32(reader["ID"]);
                    // Only a second row is read, which is enough to tell one match from many.
                    if (reader.Read())
                    {
                        // Wiele firm spasowało - nie przypisujemy id kontrahenta
                        kontrahentId = null;
                    }
                }
            }
            if (kontrahentId == null && !String.IsNullOrEmpty(kodPocztowy))
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
    @"
SELECT
	c.ID,
	c.FULL_NAME,
	c.SHORT_NAME,
    c.ZIPCODE
FROM
    R3_CONTACTS c
WHERE 
    (  (UPPER(c.FULL_NAME) LIKE UPPER(@ImieNazwisko)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@NazwiskoImie)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(c.FULL_NAME) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (c.CONTACT_TYPE = @CONTACT_TYPE) 
AND
    (c.ARCHIWALNY = 0) 
AND
    (c.ZIPCODE = @ZIPCODE)
";

                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);
                cmd.Parameters.AddWithValue("@ZIPCODE", kodPocztowy);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches a company by a tax number found in the payment details. The fragments from
        /// GetPossibleFragmentsForCompanyNIP are placed verbatim into the IN list, so each must
        /// already be a valid SQL literal. Stored tax ids are compared with dashes and spaces
        /// removed, and exactly one matching row is required.
        /// </summary>
        void GetKontrahentIdByNIP(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            List<string> nipsFragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (nipsFragments.Count > 0)
            {
                string nips = String.Join(",", nipsFragments);

                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
String.Format(
@"
SELECT
	c.ID,
    c.TAXID
FROM
    R3_CONTACTS c
WHERE 
    (REPLACE(REPLACE(c.TAXID,'-',''),' ','') IN ({0})) 
AND
    (c.CONTACT_TYPE = @CONTACT_TYPE) 
AND
    (c.ARCHIWALNY = 0)
"
, nips
);
                cmd.Parameters.AddWithValue("@CONTACT_TYPE", ContactTyp.Firma);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches a contact by web address with LIKE, ignoring case. No wildcards are added, so
        /// the text must match the whole stored address, and any '%' or '_' in it act as wildcards.
        /// No contact type is checked, and two address rows of the same contact also count as two
        /// matches and give null.
        /// </summary>
        void GetKontrahentIdByEmail(FbConnection conn, FbTransaction trans, string email, out int? kontrahentId)
        {
            kontrahentId = null;

            if (!String.IsNullOrEmpty(email))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.CONTACT_ID
FROM 
    R3_CONTACT_WEB_ADDRESSES a
JOIN 
    R3_CONTACTS c
ON  
    a.CONTACT_ID = c.ID
WHERE 
    (UPPER(a.ADDRESS) LIKE UPPER(@ADDRESS)) 
AND
    (c.ARCHIWALNY = 0)
";
                cmd.Parameters.AddWithValue("@ADDRESS", email);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["CONTACT_ID"]);

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries three stages, each only while no contractor is found. First the KSeF number is
        /// looked up in sales invoices through GM_KSEF and in purchase invoices through their own
        /// column. Next the stripped title is compared with document numbers. Last come the
        /// fragments from the payment details. All stages consider only documents issued within
        /// IdentifyMaxPeriodInDays of today, and purchase documents yield the supplier and sales
        /// documents the payer.
        /// </summary>
        void GetKontrahentIdByNumerDokumentuOrNumerKSeF(FbConnection conn, FbTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (kontrahentId == null && !String.IsNullOrEmpty(numerKSeF))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO, a.WAL_KWOTA_VAT, a.WAL_WARTOSC_BRUTTO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO, a.PLN_KWOTA_VAT, a.PLN_WARTOSC_BRUTTO, 
    a.UWAGI
FROM 
    GM_FS a
INNER JOIN
    GM_KSEF k
ON
    a.ID = k.ID_FS
WHERE
    ((CHAR_LENGTH(k.NR_KSEF)>0) AND (UPPER(k.NR_KSEF) = UPPER(@numerKSeF))) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO_PO, a.WAL_KWOTA_VAT_PO, a.WAL_WARTOSC_BRUTTO_PO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO_PO, a.PLN_KWOTA_VAT_PO, a.PLN_WARTOSC_BRUTTO_PO, 
    a.UWAGI
FROM 
    GM_FZ a
WHERE
    ((CHAR_LENGTH(a.NR_KSEF)>0) AND (UPPER(a.NR_KSEF) = UPPER(@numerKSeF)))  
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The window counts back from today, not from the transaction date: with 30 days
                // and today 2024-05-31, documents from 2024-05-01 on are considered.
                cmd.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // UNION removes identical rows, but two different documents still give two
                        // rows, which clears the result.
                        kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            if (kontrahentId == null && !String.IsNullOrEmpty(tytulem))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO, a.WAL_KWOTA_VAT, a.WAL_WARTOSC_BRUTTO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO, a.PLN_KWOTA_VAT, a.PLN_WARTOSC_BRUTTO, 
    a.UWAGI
FROM 
    GM_FS a
WHERE
    ((CHAR_LENGTH(a.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO_PO, a.WAL_KWOTA_VAT_PO, a.WAL_WARTOSC_BRUTTO_PO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO_PO, a.PLN_KWOTA_VAT_PO, a.PLN_WARTOSC_BRUTTO_PO, 
    a.UWAGI
FROM 
    GM_FZ a
WHERE
    (
    ((CHAR_LENGTH(a.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) OR 
    ((CHAR_LENGTH(a.NR_FAKTURY_DOSTAWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NR_FAKTURY_DOSTAWCY),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu)))
    ) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                // The first 20 characters of the title go through StripNumerDokumentuFinansowego,
                // and the result is compared with document numbers that are uppercased and
                // stripped of spaces, '-', '/', '\' and '_'; for purchases the supplier's invoice
                // number is compared as well.
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego((tytulem.Length > 20 ? tytulem.Substring(0, 20) : tytulem)));
                cmd.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            // This stage accepts several documents as long as all of them point to the same
            // contractor; a different CLIENT_ID in any later row clears the result.
            if (kontrahentId == null)
            {
                List<string> fragmenty = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (fragmenty.Count > 0)
                {
                    // The fragments are placed verbatim into both IN lists, so each must already
                    // be a valid SQL literal.
                    string fragmentyStr = String.Join(",", fragmenty);

                    FbCommand cmdWD = conn.CreateCommand();
                    cmdWD.Transaction = trans;
                    cmdWD.CommandType = CommandType.Text;
                    cmdWD.CommandText = $@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO, a.WAL_KWOTA_VAT, a.WAL_WARTOSC_BRUTTO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO, a.PLN_KWOTA_VAT, a.PLN_WARTOSC_BRUTTO, 
    a.UWAGI
FROM 
    GM_FS a
WHERE
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))  
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO_PO, a.WAL_KWOTA_VAT_PO, a.WAL_WARTOSC_BRUTTO_PO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO_PO, a.PLN_KWOTA_VAT_PO, a.PLN_WARTOSC_BRUTTO_PO, 
    a.UWAGI
FROM 
    GM_FZ a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr}))) OR
    ((CHAR_LENGTH(NR_FAKTURY_DOSTAWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NR_FAKTURY_DOSTAWCY),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))
    )
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                    cmdWD.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (FbDataReader reader = cmdWD.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                            while (reader.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader["CLIENT_ID"]))
                                {
                                    kontrahentId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The document-number search without a KSeF stage: first the stripped first 20 characters
        /// of the title must match exactly one document, then fragments of the payment details may
        /// match several documents of a single contractor. The date window is the same as in the
        /// KSeF variant.
        /// </summary>
        void GetKontrahentIdByNumerDokumentu(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (kontrahentId == null && !String.IsNullOrEmpty(tytulem))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO, a.WAL_KWOTA_VAT, a.WAL_WARTOSC_BRUTTO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO, a.PLN_KWOTA_VAT, a.PLN_WARTOSC_BRUTTO, 
    a.UWAGI
FROM 
    GM_FS a
WHERE
    ((CHAR_LENGTH(a.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO_PO, a.WAL_KWOTA_VAT_PO, a.WAL_WARTOSC_BRUTTO_PO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO_PO, a.PLN_KWOTA_VAT_PO, a.PLN_WARTOSC_BRUTTO_PO, 
    a.UWAGI
FROM 
    GM_FZ a
WHERE
    (
    ((CHAR_LENGTH(a.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) OR 
    ((CHAR_LENGTH(a.NR_FAKTURY_DOSTAWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(a.NR_FAKTURY_DOSTAWCY),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu)))
    ) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego((tytulem.Length > 20 ? tytulem.Substring(0, 20) : tytulem)));
                cmd.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            if (kontrahentId == null)
            {
                List<string> fragmenty = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (fragmenty.Count > 0)
                {
                    string fragmentyStr = String.Join(",", fragmenty);

                    FbCommand cmdWD = conn.CreateCommand();
                    cmdWD.Transaction = trans;
                    cmdWD.CommandType = CommandType.Text;
                    cmdWD.CommandText = $@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO, a.WAL_KWOTA_VAT, a.WAL_WARTOSC_BRUTTO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO, a.PLN_KWOTA_VAT, a.PLN_WARTOSC_BRUTTO, 
    a.UWAGI
FROM 
    GM_FS a
WHERE
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))  
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.WAL_WARTOSC_NETTO_PO, a.WAL_KWOTA_VAT_PO, a.WAL_WARTOSC_BRUTTO_PO, a.WARTOSC_ROZRACHUNKU, 
    a.PLN_WARTOSC_NETTO_PO, a.PLN_KWOTA_VAT_PO, a.PLN_WARTOSC_BRUTTO_PO, 
    a.UWAGI
FROM 
    GM_FZ a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr}))) OR
    ((CHAR_LENGTH(NR_FAKTURY_DOSTAWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NR_FAKTURY_DOSTAWCY),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))
    )
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                    cmdWD.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (FbDataReader reader = cmdWD.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                            while (reader.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader["CLIENT_ID"]))
                                {
                                    kontrahentId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the contractor through customer orders, by the order number or the buyer's
        /// order number, and through supplier orders, by their number, within the same date window.
        /// The title stage needs exactly one row; the fragment stage accepts many rows of one
        /// contractor. The fragments are computed even when the first stage succeeds, but they are
        /// only used when it did not.
        /// </summary>
        void GetKontrahentIdByNumerZamowienia(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (!String.IsNullOrEmpty(tytulem))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_ZAMOWIENIA_NABYWCY AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.UWAGI
FROM 
    GM_ZK a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) OR 
    ((CHAR_LENGTH(NR_ZAMOWIENIA_NABYWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NR_ZAMOWIENIA_NABYWCY),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu)))
    ) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.UWAGI
FROM 
    GM_ZD a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu)))
    ) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego((tytulem.Length > 20 ? tytulem.Substring(0, 20) : tytulem)));
                cmd.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            List<string> fragmenty = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
            if (kontrahentId == null && (fragmenty.Count > 0))
            {
                string fragmentyStr = String.Join(",", fragmenty);

                FbCommand cmdWD = conn.CreateCommand();
                cmdWD.Transaction = trans;
                cmdWD.CommandType = CommandType.Text;
                cmdWD.CommandText = $@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_ZAMOWIENIA_NABYWCY AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID, 
    a.UWAGI
FROM 
    GM_ZK a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr}))) OR
    ((CHAR_LENGTH(NR_ZAMOWIENIA_NABYWCY)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NR_ZAMOWIENIA_NABYWCY),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))
    ) 
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
UNION
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID, 
    a.UWAGI
FROM 
    GM_ZD a
WHERE
    (
    ((CHAR_LENGTH(NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN ({fragmentyStr})))
    )
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                cmdWD.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (FbDataReader reader = cmdWD.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["CLIENT_ID"]);
                        while (reader.Read())
                        {
                            if (kontrahentId != Convert.ToInt32(reader["CLIENT_ID"]))
                            {
                                kontrahentId = null;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the notes of sales and purchase invoices within the date window for the custom
        /// identifier anywhere in the text, ignoring case; only the first 256 characters of the
        /// note, read as UTF-8 text, are compared. The first row gives the contractor and its
        /// document numbers. A later row with a different contractor clears the result and posts a
        /// toast naming both document numbers.
        /// </summary>
        void GetKontrahentIdByCustomIdentifier(FbConnection conn, FbTransaction trans, string customIdentifier, out int? podmiotId, out string numerPelny, out string numerObcy)
        {
            podmiotId = null;
            numerPelny = "";
            numerObcy = "";

            if (!String.IsNullOrEmpty(customIdentifier))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, '' AS NUMER_OBCY,
    a.ID_PLATNIKA AS CLIENT_ID 
FROM 
    GM_FS a
WHERE
    (UPPER(cast(cast(UWAGI as blob sub_type text character set utf8) as varchar(256))) LIKE UPPER(@UWAGI))
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)

UNION

SELECT 
    a.ID, a.MAGNUM, a.KOD, a.DATA_WYSTAWIENIA, a.NUMER AS NUMER, a.NR_FAKTURY_DOSTAWCY AS NUMER_OBCY,
    a.ID_DOSTAWCY AS CLIENT_ID
FROM 
    GM_FZ a
WHERE
    (UPPER(cast(cast(UWAGI as blob sub_type text character set utf8) as varchar(256))) LIKE UPPER(@UWAGI))
AND
    (DATA_WYSTAWIENIA >= @DATA_WYSTAWIENIA)
";
                // Typed as VARCHAR(256) to match the length the note is cast to in the query.
                cmd.Parameters.Add("@UWAGI", FbDbType.VarChar, 256).Value = "%" + customIdentifier + "%";
                cmd.Parameters.AddWithValue("@DATA_WYSTAWIENIA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["CLIENT_ID"]);

                        numerPelny = reader["NUMER"] as string ?? "";
                        numerObcy = reader["NUMER_OBCY"] as string ?? "";

                        // Further rows for the same contractor are accepted; only a different
                        // CLIENT_ID counts as a conflict.
                        while (reader.Read())
                        {
                            if (podmiotId != Convert.ToInt32(reader["CLIENT_ID"]))
                            {
                                podmiotId = null;

                                PostToastNotificationEventArgs e = new PostToastNotificationEventArgs("", "", null);
                                e.Title = GateName;
                                e.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + (reader["NUMER"] as string ?? "") + ".";
                                OnPostToastNotification(e);

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the statement balances after an operation is committed. The start balance is
        /// derived from the transaction: a balance of 1000.00 after an amount of -200.00 gives
        /// 1200.00. It is written only when the statement holds exactly one operation and its start
        /// balance is still 0. The finish balance is always the start balance plus the sum of all
        /// operation amounts: 1200.00 with -200.00 and +50.00 gives 1050.00. The command has no
        /// transaction set.
        /// </summary>
        void UpdateStatementBalance(FbConnection conn, int statementId, ITransaction.ITransaction transaction)
        {
            decimal startBalance = transaction.TransactionBalance - transaction.TransactionAmount;

            FbCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
EXECUTE BLOCK (STATEMENT_ID INT = @STATEMENT_ID, START_BALANCE NUMERIC(18,2) = @START_BALANCE)
AS
    DECLARE rowCount INT = 0;
    DECLARE rowSum NUMERIC(18,2) = 0;
BEGIN
    SELECT Count(*) FROM KB_BANK_STATEMENT_TRANSACTIONS WHERE STATEMENT_ID = :STATEMENT_ID INTO :rowCount;
    SELECT Sum(AMOUNT) FROM KB_BANK_STATEMENT_TRANSACTIONS WHERE STATEMENT_ID = :STATEMENT_ID INTO :rowSum;
    
    IF (:rowCount = 1) THEN
        UPDATE KB_BANK_STATEMENTS SET START_BALANCE = :START_BALANCE WHERE (ID = :STATEMENT_ID) AND (START_BALANCE = 0);   
    
    UPDATE KB_BANK_STATEMENTS SET FINISH_BALANCE = START_BALANCE + :rowSum WHERE ID = :STATEMENT_ID;    
END
";
            cmd.Parameters.AddWithValue("@STATEMENT_ID", statementId);
            cmd.Parameters.AddWithValue("@START_BALANCE", startBalance);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the export. It checks the version on the config database, resolves the account and
        /// template, then processes the queue one item at a time until it is empty or an item
        /// fails, and posts a summary toast when it is done.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            using (FbConnection conn = new FbConnection(this.GetConnectionString(true)))
            {
                conn.Open();
                // The version is read over the config database connection, and the schema text is
                // gathered only to be attached to a version error.
                string dbVer = GetDBVersion(conn);
                string schema = "";
                try
                {
                    schema = CollectSchema();
                }
                catch
                { }

                // The version is split on dots and compared part by part: anything above 2026.1.34
                // is rejected, so "2026.1.35" and "2026.2.0" fail while "2025.9.99" passes. A
                // non-numeric part makes int.Parse throw, and so does a missing part when it is
                // reached.
                string[] dbVerSplitted = dbVer.Split(new string[] { "." }, StringSplitOptions.None);
                if (int.Parse(dbVerSplitted[0]) > 2026)
                    ThrowUnknownDatabaseVersion(dbVer.ToString(), schema);
                if (int.Parse(dbVerSplitted[0]) == 2026 && int.Parse(dbVerSplitted[1]) > 1)
                    ThrowUnknownDatabaseVersion(dbVer.ToString(), schema);
                if (int.Parse(dbVerSplitted[0]) == 2026 && int.Parse(dbVerSplitted[1]) == 1 && int.Parse(dbVerSplitted[2]) > 34)
                    ThrowUnknownDatabaseVersion(dbVer.ToString(), schema);
            }

            // The order matters: the template lookup uses the account id as its location filter.
            // Only the fields they set are used; the return values are discarded.
            GetStatementBankAccountId();
            GetKodDokumentuId();

            using (FbConnection conn = new FbConnection(this.GetConnectionString(false)))
            {
                conn.Open();
                FbTransaction trans = null;
                int successCount = 0;
                while (queue.Count > 0)
                {
                    // The item is read without removing it, so an item that fails stays at the
                    // head of the queue.
                    ITransaction.ITransaction transaction = queue.Peek();

                    // Daily statements use today's date unless ImportOnTransactionDate selects the
                    // booking date. Monthly statements use the last day of the booking month, so a
                    // booking on 2024-02-10 lands on the statement dated 2024-02-29. Any other
                    // type uses today.
                    DateTime dtWyciagu = DateTime.Today;

                    if (this.NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                    {
                        if (this.NotifySettings.ImportOnTransactionDate)
                            dtWyciagu = transaction.TransactionBookingDate.Date;
                    }
                    else if (this.NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                    {
                        int daysInMonth = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dtWyciagu = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, daysInMonth).Date;
                    }

                    string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

                    int? statementId = null;

                    try
                    {
                        int? accountDocId = null;
                        int? transactionId = null;
                        // Each item gets its own database transaction covering the statement,
                        // account document, description, operation, tag and settlement, so a
                        // failure removes a statement created for that item as well.
                        trans = conn.BeginTransaction();
                        statementId = GetStatementId(conn, trans, _statementBankAccountId.Value, dtWyciagu, numerWyciagu, out accountDocId);
                        transactionId = InsertStatementTransaction(conn, trans, statementId.Value, dtWyciagu, transaction, accountDocId);
                        trans.Commit();
                        // Cleared right after the commit so the catch block never rolls back a
                        // committed transaction.
                        trans = null;
                        // The item is removed only after its commit. Any exception rolls back and
                        // is rethrown, which ends the loop and leaves this item and all later ones
                        // queued.
                        queue.Dequeue();
                        successCount++;

                        // The status, group and note are updated only when an operation was
                        // inserted, not when the mapping skipped the transaction.
                        if (transactionId != null)
                            UpdateTransactionGroupAndStatusAndNote(transaction, this.NotifySettings.AssignStatusNameAfterImport, this.NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch
                    {
                        if (trans != null)
                            trans.Rollback();
                        throw;
                    }

                    // The balances are updated after the commit and outside any explicit
                    // transaction. A failure here is passed to
                    // HandleUpdateStatementSummaryException and the loop carries on. This step
                    // also runs for items that the mapping skipped.
                    if (statementId != null)
                    {
                        try
                        {
                            UpdateStatementBalance(conn, statementId.Value, transaction);
                        }
                        catch (Exception ex)
                        {
                            HandleUpdateStatementSummaryException(ex);
                        }
                    }
                }

                // Reached only when the loop ends without an exception; the message gives the
                // number of committed items and the number still queued.
                var e = new PostToastNotificationEventArgs("", "", null);
                e.Title = GateName;

                e.Message = $"Eksport zakończony.\r\nIlość zapisanych operacji: {successCount}.\r\nW kolejce: {queue.Count}.";
                OnPostToastNotification(e);
            }
        }
    }
}
