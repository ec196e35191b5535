/*
 * Exports queued bank transactions into a LeftHand Firebird database as bank statements, statement
 * operations and, where a contractor can be identified, payment links to its account-plan entry.
 * AddTransaction filters transactions by direction before queuing them.
 * PerformSendNotifyImplementation first checks the database version, then resolves the statement
 * account and operator IDs into the _statementAccountId and _userId fields, which later queries
 * rely on. After that it drains the queue, one database transaction per bank transaction. Each
 * pass finds or creates the target statement, inserts the operation with its PLN value, tries the
 * enabled contractor-identification strategies in a fixed order, commits, and then recalculates
 * the statement totals.
 */
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Globalization;


namespace dorvaRel
{
    /// <summary>
    /// The queue, the _a account object and the notification plumbing come from
    /// StatementExportNotifyBase; this class adds the Firebird-specific export and the
    /// identification strategies.
    /// </summary>
    public class NotifyLeftHandFK : StatementExportNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        /// <summary>
        /// Null until GetStatementAccount succeeds; PerformSendNotifyImplementation reads .Value,
        /// so that lookup must run before the export loop.
        /// </summary>
        int? _statementAccountId = null; // Id aktywnego rachunku - to samo co GT_BANK_ACCOUNT.ID
        /// <summary>
        /// Filled by GetUserId and written as VERSION_USER on every insert; it also filters the
        /// currency-rate rows in PobierzKursWaluty, so it must be set before any operation is
        /// inserted.
        /// </summary>
        int? _userId = null;
        /// <summary>
        /// Passed as the ID column on every insert. The real ID is then read back, through
        /// RETURNING ID for statements and operations and through the generator for connections.
        /// </summary>
        const int NEW_ID_TRIGGER_VALUE = 0;

        /// <summary>
        /// Default settings are created here, so Configure and the export can read NotifySettings
        /// before any saved settings are assigned.
        /// </summary>
        public NotifyLeftHandFK()
        {
            this.NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// Used as the message-box caption and as the prefix of error and toast messages.
        /// </summary>
        public override string GateName
        {
            get { return "Eksport wyciągów do LeftHand Pełna Księgowość"; }
        }

        public override string GateVer
        {
            get { return "3.9"; }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// A transaction whose direction is disabled is dropped before it reaches the queue. A zero
        /// amount counts as a credit, so with credits disabled a 0.00 entry is dropped even when
        /// debits are enabled.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // Przelewy przychodzace
            if (!this.NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0) return;
            // Przelewy wychodzace
            if (!this.NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0) return;

            // Only transactions that pass both direction filters are handed to the base class.
            base.AddTransaction(t);
        }

        /// <summary>
        /// The argument is ignored; the settings form gets this instance and edits its settings
        /// while the modal dialog is open.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the Firebird connection string from the configured host, database and
        /// credentials. Every database method calls it anew, so settings changes take effect on the
        /// next connection.
        /// </summary>
        string GetConnectionString()
        {
            FbConnectionStringBuilder csb = new FbConnectionStringBuilder();

            // Host may be "name" or "name:port"; for example "srv:3050" gives DataSource "srv" and
            // Port 3050. Tokens after a second colon are ignored, and a non-numeric port makes
            // Convert.ToInt32 throw.
            string[] tokens = this.NotifySettings.DatabaseConnectivity.Host.Split(':');
            csb.DataSource = tokens[0];

            if (tokens.Length > 1)
            {
                csb.Port = Convert.ToInt32(tokens[1]);
            }

            csb.Database = this.NotifySettings.DatabaseConnectivity.Database;
            // Only an empty string triggers the built-in default login and password; a null value
            // is passed through unchanged.
            csb.UserID = this.NotifySettings.DatabaseConnectivity.UserLogin == "" ? "SYSDBA" : this.NotifySettings.DatabaseConnectivity.UserLogin;
            csb.Password = this.NotifySettings.DatabaseConnectivity.UserPassword == "" ? "masterkey" : this.NotifySettings.DatabaseConnectivity.UserPassword;
            // UTF8 matches the UTF8 casts used when operation texts are inserted.
            csb.Charset = "UTF8";

            return csb.ConnectionString;
        }

        /// <summary>
        /// Returns true only if the connection opens and the query runs. Any exception is shown to
        /// the user through MsgBox and turned into false rather than rethrown.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                string connectionString = GetConnectionString();

                using (FbConnection con = new FbConnection(connectionString))
                {
                    con.Open();

                    // The count itself is never read; running the statement is enough to fail when
                    // the LH_STATEMENTS table is not present.
                    FbCommand cmd = con.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(*) FROM LH_STATEMENTS";
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox(GateName + ": Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Shown with no owner window and with the Information icon, whatever the message.
        /// </summary>
        public void MsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(null, msg, this.GateName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the highest LH_UPDATE_CONTROL version that starts with "$VER", with that prefix
        /// removed; for example "$VER187" becomes "187".
        /// </summary>
        string GetDBVersion()
        {
            string dbVersion = "";
            using (FbConnection conn = new FbConnection(GetConnectionString()))
            {
                conn.Open();

                FbCommand cmd1 = conn.CreateCommand();

                cmd1.CommandType = System.Data.CommandType.Text;
                cmd1.CommandText = @"
SELECT 
    MAX(VERSION)
FROM 
    LH_UPDATE_CONTROL
WHERE 
    VERSION LIKE '$VER%'
";
                // With no matching rows ExecuteScalar yields DBNull, which Convert.ToString turns
                // into an empty string; Int32.Parse in the caller then throws.
                dbVersion = Convert.ToString(cmd1.ExecuteScalar());
                dbVersion = dbVersion.Replace("$VER", "");
            }

            return dbVersion;
        }

        /// <summary>
        /// Resolves the LH_STATEMENT_ACCOUNTS row that matches both the import account number and
        /// the currency. It stores the result in _statementAccountId and also returns it, and it
        /// throws when nothing matches.
        /// </summary>
        int GetStatementAccount()
        {
            // When no account number is configured, the current account's number is used; the
            // settings stay as they are.
            string numerRachunkuImportu = this.NotifySettings.ImportAccountNo;
            if (String.IsNullOrEmpty(numerRachunkuImportu))
            {
                numerRachunkuImportu = _a.AccountNumber;
            }

            // Reached when neither the settings nor _a supply a number; the export stops with a
            // message asking for the target account to be configured.
            if (String.IsNullOrEmpty(numerRachunkuImportu))
            {
                throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
            }

            using (FbConnection conn = new FbConnection(GetConnectionString()))
            {
                conn.Open();

                FbCommand cmd1 = conn.CreateCommand();
                cmd1.CommandType = System.Data.CommandType.Text;
                cmd1.CommandText = @"
SELECT
	a.ID,
	ID_LH_NEW_BANK_ACCOUNT,
	ID_LH_STATEMENT_BANK,
	ACCOUNT_NUMBER

FROM
	LH_STATEMENT_ACCOUNTS a 
	JOIN LH_CURRENCY c ON a.ID_LH_CURRENCY = c.ID
	WHERE 
(ACCOUNT_NUMBER = @numerRachunku) AND
(c.SYMBOL = @walutaSymbol)
";
                string numerRachunku = numerRachunkuImportu; // IBAN
                // Uppercased to match LH_CURRENCY.SYMBOL; the account number itself is compared
                // exactly, so spacing must match the stored value.
                string walutaSymbol = _a.AccountCurrency.ToUpper();

                cmd1.Parameters.AddWithValue("@walutaSymbol", walutaSymbol); // Waluta
                cmd1.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                // Reset before the lookup so an ID from an earlier run cannot survive a failed
                // match.
                _statementAccountId = null;
                using (FbDataReader dr = cmd1.ExecuteReader())
                {
                    // If several rows match, only the first one returned is used.
                    if (dr.Read())
                    {
                        _statementAccountId = Convert.ToInt32(dr["ID"]);
                    }
                }

                if (_statementAccountId == null)
                {
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerRachunku + " w bazie programu.");
                }
            }

            return _statementAccountId.Value;
        }

        /// <summary>
        /// Looks up the configured operator login in LH_USER. ExecuteScalar gives the ID from the
        /// first row, or null when there is no row; the null case throws with the login in the
        /// message.
        /// </summary>
        int? GetUserId()
        {
            string login = this.NotifySettings.OperatorNazwa;

            using (FbConnection conn = new FbConnection(GetConnectionString()))
            {
                conn.Open();

                FbCommand cmd1 = conn.CreateCommand();

                cmd1.CommandType = System.Data.CommandType.Text;
                cmd1.CommandText = @"
SELECT
	ID,	
	LOGIN	
FROM
	LH_USER
WHERE 
LOGIN = @LOGIN";
                cmd1.Parameters.AddWithValue("@LOGIN", login);

                _userId = cmd1.ExecuteScalar() as System.Nullable<int>;
                if (_userId == null)
                {
                    throw new Exception("Nie znaleziono operatora o loginie " + login + " w tabeli [LH_USER].");
                }
                else
                {
                    return _userId.Value;
                }
            }
        }

        /// <summary>
        /// Finds or creates the statement a transaction belongs to, within the caller's database
        /// transaction, so a newly inserted statement is rolled back together with a failed
        /// operation.
        /// </summary>
        int GetStatementId(FbConnection conn, FbTransaction trans, int statementAccountId, DateTime dataWyciagu, string numerWyciagu)
        {
            DateTime dtFrom = dataWyciagu.Date;
            DateTime dtTo = dataWyciagu.Date;

            // Agregacja z dnia
            if (this.NotifySettings.BankStatementType == 0)
            {
                dtFrom = dataWyciagu.Date;
                dtTo = dataWyciagu.Date;
            }
            // Agregacja z miesiąca
            else if (this.NotifySettings.BankStatementType == 1)
            {
                dtFrom = new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1);
                dtTo = dataWyciagu.Date;
            }

            // A statement is reused only when title, account, both range dates and a status other
            // than the one passed in @ST_STATUS all match.
            FbCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
	ID,
	ID_LH_STATEMENT_ACCOUNTS,
	STATEMENT_DATE_FROM,
	STATEMENT_DATE_TO,
	STATEMENT_TITLE,
	ISCONNECTED,
	ST_STATUS
FROM
	LH_STATEMENTS
WHERE 
    (STATEMENT_TITLE = @STATEMENT_TITLE) 
AND 
    (ID_LH_STATEMENT_ACCOUNTS = @ID_LH_STATEMENT_ACCOUNTS)
AND 
    (STATEMENT_DATE_FROM = @STATEMENT_DATE_FROM) 
AND 
    (STATEMENT_DATE_TO = @STATEMENT_DATE_TO)
AND 
    (ST_STATUS <> @ST_STATUS) 
";
            cmd.Parameters.AddWithValue("@STATEMENT_TITLE", numerWyciagu);
            cmd.Parameters.AddWithValue("@ID_LH_STATEMENT_ACCOUNTS", statementAccountId);
            cmd.Parameters.AddWithValue("@STATEMENT_DATE_FROM", dtFrom);
            cmd.Parameters.AddWithValue("@STATEMENT_DATE_TO", dtTo);
            // Statements whose status equals "Zaksięgowany" are excluded, so such a statement is
            // never extended; a new one with the same title and range is created instead.
            cmd.Parameters.AddWithValue("@ST_STATUS", "Zaksięgowany");

            int? statementId = null;
            using (FbDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    statementId = Convert.ToInt32(dr["ID"]);
                }
            }

            // No reusable statement was found, so a new one is inserted with zero amounts and zero
            // positions; UpdateSaldoStatement fills those in after the commit.
            if (statementId == null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
INSERT INTO LH_STATEMENTS
	(ID, ID_LH_STATEMENT_ACCOUNTS, STATEMENT_DATE_FROM, STATEMENT_DATE_TO, STATEMENT_TITLE, 
START_AMOUNT, END_AMOUNT, POSITIONS_COUNT, ID_LH_NEW_BANK, 
VERSION, VERSION_USER)
VALUES 
	(@ID, @ID_LH_STATEMENT_ACCOUNTS, @STATEMENT_DATE_FROM, @STATEMENT_DATE_TO, @STATEMENT_TITLE, 
0, 0, 0, @ID_LH_NEW_BANK, 
@VERSION, @VERSION_USER)
RETURNING ID;
";

                cmd.Parameters.AddWithValue("@ID", NEW_ID_TRIGGER_VALUE);
                cmd.Parameters.AddWithValue("@ID_LH_STATEMENT_ACCOUNTS", statementAccountId);
                cmd.Parameters.AddWithValue("@STATEMENT_DATE_FROM", dtFrom);
                cmd.Parameters.AddWithValue("@STATEMENT_DATE_TO", dtTo);
                cmd.Parameters.AddWithValue("@STATEMENT_TITLE", numerWyciagu);
                cmd.Parameters.AddWithValue("@ID_LH_NEW_BANK", DBNull.Value);
                cmd.Parameters.AddWithValue("@VERSION", 0.0M);
                // Depends on GetUserId having run; until then _userId is null.
                cmd.Parameters.AddWithValue("@VERSION_USER", _userId);
                // The insert returns the ID given to the new statement.
                statementId = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return statementId.Value;
        }

        /// <summary>
        /// Returns the AVG_RATE of the first rate row whose table number contains numerTabeli,
        /// whose date equals the operation date, whose currency group has the given symbol and
        /// whose operator is _userId. It returns null when no row matches.
        /// </summary>
        decimal? PobierzKursWaluty(FbConnection conn, FbTransaction trans, string numerTabeli, string symbolWaluty, DateTime dataWaluty)
        {
            /*            
Ze względu na to, że numer tabeli może być sztucznie przerabiany przez funkcję {NBP-1D} na {NBP} i nie będzie ona posiadać formatu ###/A/NBP/####
to należy szukac dowolnej pozycji która pasuje do podstawowego pola po numerze tabeli
*/

            decimal? kurs = null;
            FbCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT FIRST 1
    a.BUY_RATE, 
    a.AVG_RATE, 
    a.SELL_RATE, 
    a.EXTRA_RATE    
FROM 
    LH_CURRRATE_TABLE a
INNER JOIN
    LH_CURRRATE_TABLE_GR gr
ON
    (a.ID_LH_CURRRATE_TABLE_GR = gr.ID) AND (gr.CURRENCY_SYMBOL = @CURRENCY_SYMBOL)
WHERE 
    (a.TABLE_NUMBER LIKE @TABLE_NUMBER)
AND
    (a.SHOW_DATE = @SHOW_DATE)
AND
    (a.ID_LH_USER = @ID_LH_USER)
";
            cmd.Parameters.AddWithValue("@CURRENCY_SYMBOL", symbolWaluty);
            // The table number is wrapped in % wildcards, so any stored number containing the
            // built text matches, and FIRST 1 picks one row if several do.
            cmd.Parameters.AddWithValue("@TABLE_NUMBER", "%" + numerTabeli + "%");
            cmd.Parameters.AddWithValue("@SHOW_DATE", dataWaluty.Date);
            // Rates are filtered by the operator ID, so rows entered under another LH_USER are not
            // found.
            cmd.Parameters.AddWithValue("@ID_LH_USER", _userId);

            using (FbDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    kurs = Convert.ToDecimal(dr["AVG_RATE"]);
                }
            }

            return kurs;
        }

        /// <summary>
        /// Inserts one statement operation with its PLN value. It then runs the identification
        /// chain and, on success, links the operation to the contractor's account. Any exception
        /// propagates to the caller, which rolls back the whole transaction, statement creation
        /// included.
        /// </summary>
        void InsertStatementOperation(FbConnection conn, FbTransaction trans, int statementId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Null partner data becomes an empty string; when the real account number is empty,
            // the virtual account number is used instead.
            string conNameAndAddress = transaction.TransactionPartnerName ?? "";
            string conAccount = transaction.TransactionPartnerAccountNo ?? "";
            if (String.IsNullOrEmpty(conAccount))
            {
                conAccount = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            string operationTitle = "";

            // With ImportOnlyPaymentDetails the title is the payment details, falling back to the
            // single-line description when they are empty. Otherwise the description is always
            // used.
            if (this.NotifySettings.ImportOnlyPaymentDetails)
            {
                operationTitle = Helper.GetPaymentDetails(transaction);
                if (String.IsNullOrEmpty(operationTitle))
                    operationTitle = Helper.GetSingleLineDescription(transaction) ?? "";
            }
            else
            {
                operationTitle = Helper.GetSingleLineDescription(transaction) ?? "";
            }

            FbCommand cmd = conn.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Transaction = trans;

            // INSERT ... SELECT takes the currency ID from the LH_CURRENCY row whose SYMBOL equals
            // the account currency, so that currency must exist there. The UTF8 casts fix the text
            // lengths at 600 or 60 characters.
            cmd.CommandText = @"
INSERT INTO LH_STATEMENT_OPERATIONS
	(
ID, ID_LH_STATEMENTS, CLIENT_REFERENTIONS, BANK_REFERENTIONS, OPERATION_CODE, 
OPERATION_TITLE,
CON_NAME_AND_ADDRESS, 
CON_ACCOUNT, 
OPERATION_DESCRIPTION, 
OPERATION_SWIFT, 
OPERATION_DATE, BOOKING_DATE, 
CREDIT_AMOUNT, 
DEBIT_AMOUNT, 
EXCH_RATE, 
INCOME_PLN, 
OUTCOME_PLN, 
ID_LH_CURRENCY, 
CURR_SYMBOL,
VERSION, VERSION_USER
)
SELECT 
@ID, @ID_LH_STATEMENTS, '', '', NULL, 
CAST(@OPERATION_TITLE as varchar(600) character set UTF8), 
CAST(@CON_NAME_AND_ADDRESS as varchar(600) character set UTF8), 
CAST(@CON_ACCOUNT as varchar(60) character set UTF8), 
CAST(@OPERATION_DESCRIPTION as varchar(600) character set UTF8), 
'', 
@OPERATION_DATE, @BOOKING_DATE, 
@CREDIT_AMOUNT, 
@DEBIT_AMOUNT,
@EXCH_RATE,
@INCOME_PLN,
@OUTCOME_PLN,
ID, 
@CURR_SYMBOL,
@VERSION, @VERSION_USER
FROM LH_CURRENCY WHERE SYMBOL = @CURR_SYMBOL
RETURNING ID;
";
            // A zero amount counts as a credit; the stored amount is always non-negative and the
            // sign decides which column receives it.
            bool isCredit = transaction.TransactionAmount >= 0;
            decimal amount = Math.Abs(transaction.TransactionAmount);
            string waluta = _a.AccountCurrency.ToUpper();

            // A rate of 1 applies to PLN accounts and also to foreign accounts when no rate table
            // symbol is configured, so the PLN value then equals the original amount.
            decimal? kursWaluty = 1.0M;
            DateTime dtPozycji = transaction.TransactionBookingDate;


            if (waluta != "PLN")
            {
                string tabelaKursu = this.NotifySettings.TabelaKursuSymbol;
                if (!String.IsNullOrEmpty(tabelaKursu))
                {
                    // Date operacji mozna przesunac na poprzedni dzien roboczy

                    if (tabelaKursu.Contains("{NBP-1D}"))
                    {
                        dtPozycji = dtPozycji.AddDays(-1);
                        dtPozycji = GetWorkingDay(dtPozycji);
                        tabelaKursu = tabelaKursu.Replace("{NBP-1D}", "{NBP}");
                    }
                    // The date tokens are filled from the possibly shifted date using the
                    // invariant culture, so month and day are always two digits.
                    tabelaKursu = tabelaKursu.Replace("{yyyy}", dtPozycji.ToString("yyyy", CultureInfo.InvariantCulture));
                    tabelaKursu = tabelaKursu.Replace("{MM}", dtPozycji.ToString("MM", CultureInfo.InvariantCulture));
                    tabelaKursu = tabelaKursu.Replace("{dd}", dtPozycji.ToString("dd", CultureInfo.InvariantCulture));
                    // {NBP} becomes the GetWorkingDays count from January 1 of the date's year,
                    // left-padded to three digits; 7 becomes "007", 42 becomes "042", and 123
                    // stays "123". For example "{NBP}/A/NBP/{yyyy}" with a count of 42 yields
                    // "042/A/NBP/" followed by the year.
                    int workingDays = GetWorkingDays(new DateTime(dtPozycji.Year, 1, 1), dtPozycji);
                    tabelaKursu = tabelaKursu.Replace("{NBP}", workingDays.ToString().PadLeft(3,'0'));
                    kursWaluty = PobierzKursWaluty(conn, trans, tabelaKursu, waluta, dtPozycji);
                    // A missing rate throws, which makes the caller roll back this transaction and
                    // stop the batch with it still queued.
                    if (kursWaluty == null)
                    {
                        throw new Exception(GateName + ": Brak definicji kursu waluty " + waluta + " na dzień " + dtPozycji.Date.ToString("dd-MM-yyyy"));
                    }
                }
            }
            // No rounding is applied; for example 100.00 at a rate of 4.30 gives 430.0000.
            decimal? plnResult = amount * kursWaluty;

            // Typed parameters with lengths that match the casts in the SQL text.
            cmd.Parameters.Add("@ID", FbDbType.Integer).Value = NEW_ID_TRIGGER_VALUE;
            cmd.Parameters.Add("@ID_LH_STATEMENTS", FbDbType.Integer).Value = statementId;
            cmd.Parameters.Add("@OPERATION_TITLE", FbDbType.VarChar, 600).Value = operationTitle;
            cmd.Parameters.Add("@CON_NAME_AND_ADDRESS", FbDbType.VarChar, 600).Value = conNameAndAddress;
            cmd.Parameters.Add("@CON_ACCOUNT", FbDbType.VarChar, 60).Value = conAccount;
            // The description column receives the transaction type, not the title computed above.
            cmd.Parameters.Add("@OPERATION_DESCRIPTION", FbDbType.VarChar, 600).Value = transaction.TransactionType;
            cmd.Parameters.Add("@OPERATION_DATE", FbDbType.Date).Value = transaction.TransactionOperationDate.Date;
            cmd.Parameters.Add("@BOOKING_DATE", FbDbType.Date).Value = transaction.TransactionBookingDate.Date;
            // Exactly one of the credit or debit pairs is non-zero, chosen by the sign of the
            // original amount.
            if (isCredit)
            {
                cmd.Parameters.Add("@CREDIT_AMOUNT", FbDbType.Numeric).Value = amount;
                cmd.Parameters.Add("@INCOME_PLN", FbDbType.Numeric).Value = plnResult;
                cmd.Parameters.Add("@DEBIT_AMOUNT", FbDbType.Numeric).Value = 0.0M;
                cmd.Parameters.Add("@OUTCOME_PLN", FbDbType.Numeric).Value = 0.0M;
            }
            else
            {
                cmd.Parameters.Add("@CREDIT_AMOUNT", FbDbType.Numeric).Value = 0.0M;
                cmd.Parameters.Add("@INCOME_PLN", FbDbType.Numeric).Value = 0.0M;
                cmd.Parameters.Add("@DEBIT_AMOUNT", FbDbType.Numeric).Value = amount;
                cmd.Parameters.Add("@OUTCOME_PLN", FbDbType.Numeric).Value = plnResult;
            }
            cmd.Parameters.Add("@EXCH_RATE", FbDbType.Numeric).Value = kursWaluty.Value;
            cmd.Parameters.Add("@CURR_SYMBOL", FbDbType.VarChar, 30).Value = waluta;
            cmd.Parameters.Add("@VERSION", FbDbType.Numeric).Value = 0.00M;
            cmd.Parameters.Add("@VERSION_USER", FbDbType.Integer).Value = _userId;

            // The insert returns the ID of the new operation, the same way as for statements.
            // Identification below links to this ID.
            int operationId = Convert.ToInt32(cmd.ExecuteScalar());

            // Identification

            int? konID = null;
            string kontrahentSymbol = "";
            string kontrahentNazwa = "";
            // When the mapping matches, the symbol it returns is passed to the account-number
            // lookup as the value to search for.
            if (GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out kontrahentSymbol, out kontrahentNazwa))
            {
                this.GetKontrahentIdByAccountNumber(conn, trans, kontrahentSymbol, out konID);
            }

            if (konID == null && this.NotifySettings.IdentifyByAccountNumber)
            {
                this.GetKontrahentIdByAccountNumber(conn, trans, conAccount, out konID);
            }

            if (konID == null && this.NotifySettings.IdentifyByNumerDokumentu)
            {
                // Priorytet - numer KSEF
                string numerKSeF = "";
                // When the description carries a valid KSeF number, the lookup that tries that
                // number first is used. Otherwise only the document-number stages run.
                bool czyNumerKSeF = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);
                string tytulemMinusNumerKSeF = Helper.GetPaymentDetails(transaction) ?? "";
                if (!czyNumerKSeF)
                {
                    this.GetKontrahentIdByNumerDokumentu(conn, trans, operationTitle, tytulemMinusNumerKSeF, out konID);
                }
                else
                {
                    this.GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, numerKSeF, operationTitle, tytulemMinusNumerKSeF, out konID);
                }
            }

            if (konID == null && this.NotifySettings.IdentifyByNumerZamowienia)
            {
                this.GetKontrahentIdByNumerZamowienia(conn, trans, operationTitle, Helper.GetPaymentDetails(transaction) ?? "", out konID);
            }

            // Requires both the flag and a non-empty format. The document numbers returned through
            // the out parameters are not used here.
            if (konID == null && this.NotifySettings.IdentifyByCustomIdentifier && !String.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat))
            {
                string tmpCustomIdentifier = GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);
                if (!String.IsNullOrEmpty(tmpCustomIdentifier))
                {
                    string podmiotNumerObcy = "";
                    string podmiotNumerPelny = "";
                    this.GetKontrahentIdByCustomIdentifier(conn, trans, tmpCustomIdentifier, out konID, out podmiotNumerPelny, out podmiotNumerObcy);
                }
            }

            if (konID == null && this.NotifySettings.IdentifyByCompanyName)
            {
                // A postal code found in the description lets the company-name search try a
                // ZIP-restricted match first.
                string tmpKodPocztowy = GetKodPocztowy(Helper.GetSingleLineDescription(transaction));
                this.GetKontrahentIdByCompanyName(conn, trans, Helper.GetPartnerName(transaction) ?? "", tmpKodPocztowy, out konID);
            }

            if (konID == null && this.NotifySettings.IdentifyByPersonalData)
            {
                string imie = "", nazwiskoPo = "", nazwiskoPrzed = "", kodPocztowy = "";
                // Runs only when GetOsobaFizycznaData can split the description into first name,
                // both surnames and postal code.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    this.GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out konID);
                }
            }

            if (konID == null && this.NotifySettings.IdentifyBySymbol)
            {
                this.GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out konID);
                // Uwaga, tutaj jest TransactionPaymentDetails - i nie wybrane formatem pola TransactionGT.OperationDetails, tylko edytowalne pole
            }

            if (konID == null && this.NotifySettings.IdentifyByNIP)
            {
                // NIP candidates are taken from the same editable payment-details field as the
                // symbol search.
                this.GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out konID);
            }

            if (konID == null && this.NotifySettings.IdentifyByEmail)
            {
                string email = GetEmail(Helper.GetSingleLineDescription(transaction));
                GetKontrahentIdByEmail(conn, trans, email, out konID);
            }

            // Unidentified operations are kept without a link; only an identified contractor leads
            // to a connection row.
            if (konID != null)
            {
                InsertStatementConnection(conn, trans, operationId, konID.Value, transaction);
            }
        }

        /// <summary>
        /// Links an operation to the contractor's account-plan entry for the configured fiscal
        /// year. A fiscal year with no plan entries throws and rolls back the operation too. A
        /// missing entry for this contractor silently skips the link and leaves the operation
        /// saved.
        /// </summary>
        void InsertStatementConnection(FbConnection conn, FbTransaction trans, int statementOperationId, int kontrahentId, ITransaction.ITransaction transaction)
        {
            // Ustalenie roku obrotowego

            FbCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
	COUNT(*)
FROM
	LH_ACCOUNT_PLAN
WHERE
	(CIRCULATING_YEAR_LABEL = @CIRCULATING_YEAR_LABEL)
";
            cmd.Parameters.AddWithValue("@CIRCULATING_YEAR_LABEL", this.NotifySettings.RokObrotowy);
            // Counts the plan entries labelled with the configured fiscal year; zero means that
            // year has no accounts, and the export stops.
            int? count = Convert.ToInt32(cmd.ExecuteScalar());
            if (count == 0 || count == null)
            {
                throw new Exception("Brak kont analitycznych dla podanego roku obrotowego: " + this.NotifySettings.RokObrotowy);
            }

            bool isCredit = transaction.TransactionAmount >= 0;
            // Credits use the recipient account template and debits the supplier template.
            string symbol = isCredit ? this.NotifySettings.KontoKontrahentowOdbiorcy : this.NotifySettings.KontoKontrahentowDostawcow;
            // Every "X" in the template is replaced by the contractor ID; a template "201-X" with
            // ID 57 becomes "201-57".
            symbol = symbol.Replace("X", kontrahentId.ToString());

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
	ID
FROM
	LH_ACCOUNT_PLAN
WHERE
    (FULL_SYMBOL = @FULL_SYMBOL) AND
	(CIRCULATING_YEAR_LABEL = @CIRCULATING_YEAR_LABEL)
";
            cmd.Parameters.AddWithValue("@FULL_SYMBOL", symbol);
            cmd.Parameters.AddWithValue("@CIRCULATING_YEAR_LABEL", this.NotifySettings.RokObrotowy);
            // ExecuteScalar returns null when no plan entry has this symbol in the fiscal year,
            // and then no connection is written.
            int? accountPlanId = cmd.ExecuteScalar() as int?;
            if (accountPlanId != null)
            {
                cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Transaction = trans;
                // DOC_DATE is the Firebird literal 'NOW', so it gets the server time of the
                // insert. The whole paid amount is recorded, with nothing left to pay.
                cmd.CommandText = @"
INSERT INTO LH_STATEMENT_CONNECTIONS
	(ID,ID_LH_STATEMENT_OPERATIONS, DOC_NUMBER, DOC_DATE, 
ID_LH_ACCOUNT_PLAN, ACC_SYMBOL, 
LEFTTOPAY, PAYED, CON_TYPE, 
VERSION, VERSION_USER)
VALUES 
	(@ID, @ID_LH_STATEMENT_OPERATIONS, @DOC_NUMBER, 'NOW', 
@ID_LH_ACCOUNT_PLAN, @ACC_SYMBOL, 
@LEFTTOPAY, @PAYED, CAST(@CON_TYPE as varchar(30) character set UTF8), 
@VERSION, @VERSION_USER);
";

                cmd.Parameters.AddWithValue("@ID", NEW_ID_TRIGGER_VALUE);
                cmd.Parameters.AddWithValue("@ID_LH_STATEMENT_OPERATIONS", statementOperationId);
                cmd.Parameters.AddWithValue("@ID_LH_ACCOUNT_PLAN", accountPlanId.Value);
                cmd.Parameters.AddWithValue("@ACC_SYMBOL", symbol);
                cmd.Parameters.AddWithValue("@DOC_NUMBER", "Brak");
                cmd.Parameters.AddWithValue("@LEFTTOPAY", 0.0M);
                cmd.Parameters.AddWithValue("@PAYED", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@CON_TYPE", (isCredit ? "Wpłata" : "Wypłata"));
                cmd.Parameters.AddWithValue("@VERSION", 0.00M);
                cmd.Parameters.AddWithValue("@VERSION_USER", _userId);
                cmd.ExecuteNonQuery();


                // gen_id with an increment of 0 reads the generator's current value without
                // advancing it.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
select gen_id(LH_STATEMENT_CONNECTIONS_GEN, 0)
from rdb$database;
";
                int statementConnectionId = Convert.ToInt32(cmd.ExecuteScalar());

                // Modyfikacja statusu "Tak"

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
UPDATE 
    LH_STATEMENT_OPERATIONS
SET
    STATUS = @STATUS
WHERE 
    ID=@ID
";
                cmd.Parameters.AddWithValue("@ID", statementOperationId);
                cmd.Parameters.AddWithValue("@STATUS", "Tak");
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wyszukanie kontrahenta po numerze rachunku (wymagane dopasowanie konta)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="numerRachunku">Format OK (IBAN) lub NOK (numer + znaki "-" + spacje)</param>
        /// <param name="kontrahentId"></param>
        void GetKontrahentIdByAccountNumber(FbConnection conn, FbTransaction trans, string numerRachunku, out int? kontrahentId)
        {
            // Returns the first non-hidden contractor that owns a bank account with a matching
            // number; an empty number returns null without a query.
            kontrahentId = null;

            if (!String.IsNullOrEmpty(numerRachunku))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT
	c.ID
FROM
	LH_BANK_ACCOUNT a 
JOIN 
    LH_CONTRACTOR c
ON 
    a.ID_LH_CONTRACTOR = c.ID
WHERE 
    ((NUMBER=@NUMER_RACHUNKU) OR (NUMBER=@NUMER_RACHUNKU2) OR (NUMBER LIKE @NUMER_RACHUNKU3))
AND
    (c.VISIBLE <> 1)
";
                // Three forms are tried: the number as given, with spaces removed, and with spaces
                // and hyphens turned into % wildcards. For example "12 3456-78" gives "12
                // 3456-78", "123456-78" and the pattern "12%3456%78".
                cmd.Parameters.AddWithValue("@NUMER_RACHUNKU", numerRachunku);
                cmd.Parameters.AddWithValue("@NUMER_RACHUNKU2", numerRachunku.Replace(" ", ""));
                cmd.Parameters.AddWithValue("@NUMER_RACHUNKU3", numerRachunku.Replace(" ", "%").Replace("-", "%"));

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Matches a company contractor by name fragments and accepts a result only if it is
        /// unique. A ZIP-restricted search comes first, then a search without the ZIP.
        /// </summary>
        void GetKontrahentIdByCompanyName(FbConnection conn, FbTransaction trans, string partnerName, string kodPocztowy, out int? kontrahentId)
        {
            kontrahentId = null;

            // The returned fragments are joined with OR and placed directly into the SQL text as
            // conditions on NAME; an empty list ends the search with null.
            List<string> fragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, "NAME", true);
            if (fragments.Count > 0)
            {
                string likes = String.Join(" OR ", fragments);

                string tmpNazwa = "";

                // Podmiot - kod pocztowy

                if (kontrahentId == null && !String.IsNullOrEmpty(kodPocztowy))
                {
                    FbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT
	c.ID,
	c.SYMBOL,
	c.NAME,
	a.ZIP	
FROM
	LH_CONTRACTOR c
JOIN
	LH_ADDRESS a
ON 
    a.ID_LH_CONTRACTOR = c.ID
WHERE 
    (" + likes + @") 
AND 
    (a.ZIP=@ZIP)
AND
    (c.KIND='firma')
AND
    (c.VISIBLE <> 1)
";
                    cmd.Parameters.AddWithValue("@ZIP", kodPocztowy);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            tmpNazwa = dr["NAME"] as string ?? "";
                            // A row from the LIKE search counts only if
                            // IsPartnerNameContainsAllFragmentsFromCompanyName also accepts its
                            // name.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, tmpNazwa))
                            {
                                // A second accepted row makes the match ambiguous, so the result
                                // is reset to null and reading stops. After an ambiguous ZIP
                                // search, the search without the ZIP still runs because the ID is
                                // null again.
                                if (kontrahentId != null)
                                {
                                    // Wiele możliwości
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(dr["ID"]);
                            }
                        }
                    }
                }

                // Podmiot

                if (kontrahentId == null)
                {
                    FbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT
	c.ID,
	c.SYMBOL,
	c.NAME	
FROM
	LH_CONTRACTOR c
WHERE 
    (" + likes + @") 
AND
    (c.KIND='firma')
AND
    (c.VISIBLE <> 1)
";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            tmpNazwa = dr["NAME"] as string ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, tmpNazwa))
                            {
                                if (kontrahentId != null)
                                {
                                    // Wiele możliwości
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(dr["ID"]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches a person contractor by first name with either surname, in both orders and
        /// case-insensitively. Exactly one row must come back. If none or several do and a postal
        /// code is known, the same search is repeated restricted to that ZIP.
        /// </summary>
        void GetKontrahentIdByPersonalData(FbConnection conn, FbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
        {
            kontrahentId = null;

            FbCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
	c.ID,
	c.SYMBOL,
	c.NAME	
FROM
	LH_CONTRACTOR c
WHERE 
    (  (UPPER(NAME) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAME) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAME) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAME) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (c.KIND='osoba')
AND
    (c.VISIBLE <> 1)
";
            // With first name X and surname Y the patterns are "%X Y%" and "%Y X%", built once for
            // each of the two surnames.
            cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            using (FbDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    kontrahentId = Convert.ToInt32(dr["ID"]);
                    // A second row means several contractors fit, so no one is chosen.
                    if (dr.Read())
                    {
                        kontrahentId = null;
                    }
                }
            }

            if (kontrahentId == null && !String.IsNullOrEmpty(kodPocztowy))
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT
	c.ID,
	c.SYMBOL,
	c.NAME	
FROM
	LH_CONTRACTOR c
JOIN
	LH_ADDRESS a
ON 
    a.ID_LH_CONTRACTOR = c.ID
WHERE 
    (  (UPPER(NAME) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAME) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAME) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAME) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (a.ZIP=@ZIP)
AND
    (c.KIND='osoba')
AND
    (c.VISIBLE <> 1)
";
                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ZIP", kodPocztowy);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries three stages in turn, each only if the previous one found nothing: the KSeF
        /// number, then the whole title as a document number, then document numbers taken from the
        /// payment details. Sales and purchase invoices are both searched, limited to those written
        /// in the last IdentifyMaxPeriodInDays days.
        /// </summary>
        void GetKontrahentIdByNumerDokumentuOrNumerKSeF(FbConnection conn, FbTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (kontrahentId == null && !String.IsNullOrEmpty(numerKSeF))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((CHAR_LENGTH(a.KSEF_NUMBER)>0) AND (UPPER(a.KSEF_NUMBER) = UPPER(@numerKSeF)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((CHAR_LENGTH(a.KSEF_NUMBER)>0) AND (UPPER(a.KSEF_NUMBER) = UPPER(@numerKSeF)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The cut-off counts back from today, not from the transaction date; with 30 days,
                // invoices written earlier than today minus 30 days are ignored.
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        // The KSeF and whole-title stages require exactly one row; UNION drops
                        // rows that are identical in both tables.
                        if (dr.Read())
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
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) = UPPER(@nrDokumentu)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) = UPPER(@nrDokumentu)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                // Only the first 90 characters of the title are compared with invoice numbers.
                cmd.Parameters.AddWithValue("@nrDokumentu", (tytulem.Length > 90 ? tytulem.Substring(0, 90) : tytulem));
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            if (kontrahentId == null)
            {
                // Tytulem
                List<string> numeryDokumentow = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, false);
                if (numeryDokumentow.Count > 0)
                {
                    string fragments = String.Join(",", numeryDokumentow);
                    FbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) IN (" + fragments + @")))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) IN (" + fragments + @")))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                    cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                            // Unlike the earlier stages, several rows are accepted here as long as
                            // they all name the same contractor; the first different contractor
                            // makes the result null.
                            while (dr.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(dr["ID_LH_CONTRACTOR"]))
                                {
                                    // więcej niż jeden inny żródłowy dokumetu źródłowy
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
        /// The same title and payment-details stages as the KSeF variant, without the KSeF stage.
        /// They use the same invoice tables, the same day limit and the same uniqueness rules.
        /// </summary>
        void GetKontrahentIdByNumerDokumentu(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (kontrahentId == null && !String.IsNullOrEmpty(tytulem))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) = UPPER(@nrDokumentu)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) = UPPER(@nrDokumentu)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                cmd.Parameters.AddWithValue("@nrDokumentu", (tytulem.Length > 90 ? tytulem.Substring(0, 90) : tytulem));
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            if (kontrahentId == null)
            {
                // Tytulem
                List<string> numeryDokumentow = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, false);
                if (numeryDokumentow.Count > 0)
                {
                    string fragments = String.Join(",", numeryDokumentow);
                    FbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) IN (" + fragments + @")))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) IN (" + fragments + @")))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                    cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                            while (dr.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(dr["ID_LH_CONTRACTOR"]))
                                {
                                    // więcej niż jeden inny żródłowy dokumetu źródłowy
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
        /// Searches LH_ORDER with the same two stages as the invoice search. The title is cut to 30
        /// characters, and the payment-details stage accepts several rows only when they share one
        /// contractor.
        /// </summary>
        void GetKontrahentIdByNumerZamowienia(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if (!String.IsNullOrEmpty(tytulem))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_ORDER a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) = UPPER(@nrDokumentu)))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";
                cmd.Parameters.AddWithValue("@nrDokumentu", (tytulem.Length > 30 ? tytulem.Substring(0, 30) : tytulem));
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }

            }

            // Tytulem

            List<string> numeryDokumentow = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, false);
            if (kontrahentId == null && numeryDokumentow.Count > 0)
            {
                string fragments = String.Join(",", numeryDokumentow);
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_ORDER a
WHERE
    ((CHAR_LENGTH(a.NUMBER)>0) AND (UPPER(a.NUMBER) IN (" + fragments + @")))  
AND
    (a.WRITE_DATE >= @WRITE_DATE)

";
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        while (dr.Read())
                        {
                            if (kontrahentId != Convert.ToInt32(dr["ID_LH_CONTRACTOR"]))
                            {
                                // więcej niż jeden inny żródłowy dokumetu źródłowy
                                kontrahentId = null;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches invoice notes and descriptions for the identifier as a case-insensitive
        /// substring within the day limit. numerPelny gets the first matching document's number.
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
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_INVOICE a
WHERE
    ((UPPER(a.ADD_INFO) LIKE UPPER(@UWAGI)) OR (UPPER(a.DESCRIPTION) LIKE UPPER(@UWAGI)))
AND
    (a.WRITE_DATE >= @WRITE_DATE)

UNION

SELECT 
    a.NUMBER, a.WRITE_DATE, a.ID_LH_CONTRACTOR
FROM 
    LH_BUY_INVOICE a
WHERE
    ((UPPER(a.ADD_INFO) LIKE UPPER(@UWAGI)) OR (UPPER(a.DESCRIPTION) LIKE UPPER(@UWAGI)))
AND
    (a.WRITE_DATE >= @WRITE_DATE)
";

                // The identifier is wrapped in % wildcards, so it may appear anywhere in ADD_INFO
                // or DESCRIPTION.
                cmd.Parameters.Add("@UWAGI", "%" + customIdentifier + "%");
                cmd.Parameters.AddWithValue("@WRITE_DATE", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        podmiotId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        numerPelny = (dr["NUMBER"] as string) ?? "";
                        while (dr.Read())
                        {
                            // Documents from two different contractors make the identifier
                            // ambiguous. The result is cleared and a toast names both document
                            // numbers, so the user can see why no link was made.
                            if (podmiotId != Convert.ToInt32(dr["ID_LH_CONTRACTOR"]))
                            {
                                // Jest wiele podmiotów z tym samym indentyfikatorem
                                podmiotId = null;

                                PostToastNotificationEventArgs e = new PostToastNotificationEventArgs("", "", null);
                                e.Title = this.GateName;
                                e.Message = @"Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + ((dr["NUMBER"] as string) ?? "") + ".";
                                OnPostToastNotification(e);

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches contractor symbols against candidates taken from the payment details. The
        /// candidates are placed directly into the SQL IN list, and exactly one visible contractor
        /// must match.
        /// </summary>
        void GetKontrahentIdBySymbol(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            List<string> fragments = GetPossibleFragmentsForCompanySymbol(paymentDetails, true);

            if (fragments.Count > 0)
            {
                string shortSymbolsIN = String.Join(",", fragments);
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = String.Format(@"
SELECT
	c.ID,
	c.SYMBOL,
	c.NAME	
FROM
	LH_CONTRACTOR c
WHERE 
    (UPPER(SYMBOL) IN ({0}))
AND
    (c.VISIBLE <> 1)
", shortSymbolsIN);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = (int?)dr["ID"];
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uwaga, NIP jest tylko dla kontrahenta firmowego
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="paymentDetails"></param>
        /// <param name="kontrahentId"></param>
        void GetKontrahentIdByNIP(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            // Each candidate is compared with both NO_1 and NO_2; a single matching company
            // contractor is required, and two or more rows give null.
            kontrahentId = null;

            List<string> fragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (fragments.Count > 0)
            {
                string nips = String.Join(",", fragments);

                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = String.Format(@"
SELECT 
    c.ID    
FROM 
    LH_CONTRACTOR c
WHERE 
    ((c.NO_1 IN ({0})) OR (c.NO_2 IN ({0})))
AND
    (c.KIND='firma')
AND
    (c.VISIBLE <> 1)

", nips);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches the e-mail case-insensitively against LH_EMAIL.NAME. The address is used as a
        /// LIKE pattern without added wildcards, and exactly one row must match.
        /// </summary>
        void GetKontrahentIdByEmail(FbConnection conn, FbTransaction trans, string email, out int? kontrahentId)
        {
            kontrahentId = null;

            if (!String.IsNullOrEmpty(email))
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    a.ID_LH_CONTRACTOR    
FROM 
    LH_EMAIL a
INNER JOIN
    LH_CONTRACTOR c
ON
    a.ID_LH_CONTRACTOR = c.ID
WHERE 
    (UPPER(a.NAME) LIKE UPPER(@NAME)) 
AND
    (c.VISIBLE <> 1)
";
                cmd.Parameters.AddWithValue("@NAME", email);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kontrahentId = Convert.ToInt32(dr["ID_LH_CONTRACTOR"]);
                        if (dr.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates a statement's totals from its operations. It runs on the connection without
        /// a transaction, after the operation's transaction has been committed.
        /// </summary>
        void UpdateSaldoStatement(FbConnection conn, int statementId, ITransaction.ITransaction transaction)
        {
            FbCommand cmd = conn.CreateCommand();

            cmd.CommandType = System.Data.CommandType.Text;
            // END_AMOUNT adds the sum of credits minus debits over all the statement's operations,
            // so credits of 100 and a debit of 30 add 70. COALESCE keeps a statement with no
            // operations at 0.
            cmd.CommandText = @"
UPDATE
	LH_STATEMENTS
SET	
    START_AMOUNT = 0,
    END_AMOUNT = START_AMOUNT + COALESCE((SELECT SUM(CREDIT_AMOUNT + (-1 * DEBIT_AMOUNT)) FROM LH_STATEMENT_OPERATIONS WHERE ID_LH_STATEMENTS = @ID),0),
    POSITIONS_COUNT = (SELECT COUNT(*) FROM LH_STATEMENT_OPERATIONS WHERE ID_LH_STATEMENTS = @ID)
WHERE 
    ID = @ID;
";
            cmd.Parameters.AddWithValue("@ID", statementId);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Exports the whole queue over one connection. Each transaction is committed separately,
        /// so operations exported before a failure stay in the database while the failing one
        /// remains at the head of the queue.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            string dbVersion = GetDBVersion();
            // An empty or non-numeric version makes Int32.Parse throw before anything is exported;
            // versions above 187 go to ThrowUnknownDatabaseVersion.
            if (Int32.Parse(dbVersion) > 187)
            {
                ThrowUnknownDatabaseVersion(dbVersion);
            }

            // Both lookups fill fields the loop depends on: the statement account ID and the
            // VERSION_USER operator ID.
            GetStatementAccount();
            GetUserId();

            using (FbConnection conn = new FbConnection(GetConnectionString()))
            {
                conn.Open();

                FbTransaction trans = null;

                // Do rejestru wsadowego 
                int exportCount = 0;
                while (queue.Count > 0)
                {
                    // Peek rather than Dequeue, so a transaction leaves the queue only after its
                    // data is committed.
                    ITransaction.ITransaction t = queue.Peek();

                    // Defaults to today. With daily statements and ImportOnTransactionDate the
                    // booking date is used instead. Monthly statements take the last day of the
                    // booking month, so a February booking in a leap year gives day 29.
                    DateTime dtWyciagu = DateTime.Today;
                    // Agregacja z dnia
                    if (this.NotifySettings.BankStatementType == 0)
                    {
                        if (this.NotifySettings.ImportOnTransactionDate)
                        {
                            dtWyciagu = t.TransactionBookingDate.Date;
                        }
                    }
                    // Agregacja z miesiąca
                    else if (this.NotifySettings.BankStatementType == 1)
                    {
                        int daysInMonth = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        dtWyciagu = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, daysInMonth);
                    }

                    // The statement number depends only on the computed statement date and the
                    // configured number format, so transactions with the same date share a
                    // statement.
                    string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

                    int? statementId = null;
                    try
                    {
                        trans = conn.BeginTransaction();

                        statementId = GetStatementId(conn, trans, _statementAccountId.Value, dtWyciagu, numerWyciagu);

                        InsertStatementOperation(conn, trans, statementId.Value, dtWyciagu, t);

                        trans.Commit();
                        // Cleared after the commit so the catch block never rolls back a
                        // transaction that has already been committed.
                        trans = null;

                        this.queue.Dequeue();

                        exportCount = exportCount + 1;

                        // Runs after the commit and the dequeue. If it throws, nothing is rolled
                        // back, but the exception still ends the batch.
                        UpdateTransactionGroupAndStatusAndNote(t, this.NotifySettings.AssignStatusNameAfterImport, this.NotifySettings.AssignGroupNameAfterImport);
                    }
                    catch (Exception)
                    {
                        if (trans != null)
                            trans.Rollback();

                        // Rethrown after the rollback, which ends the export with the failed
                        // transaction still queued.
                        throw;
                    }

                    // Totals are refreshed after each committed operation. Errors here go to
                    // HandleUpdateStatementSummaryException instead of the rollback-and-rethrow
                    // path, since the operation is already saved.
                    if (statementId != null)
                    {
                        try
                        {
                            UpdateSaldoStatement(conn, statementId.Value, t);
                        }
                        catch (Exception ex2)
                        {
                            HandleUpdateStatementSummaryException(ex2);
                        }
                    }
                } // while

				// Reports how many operations were written in this run and how many transactions
				// are still queued.
				OnPostToastNotification(
                    new PostToastNotificationEventArgs("", "", null)
					{
						Title = this.GateName,
						Message = String.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", exportCount, queue.Count)
					}
					);
            } // using
        }

        /// <summary>
        /// The explicit interface event forwards subscriptions to the base class event, so handlers
        /// attached through INotify.INotify receive what the base class raises.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        /// <summary>
        /// Forwards subscriptions in the same way as ExceptionOccurred, so toasts raised through
        /// OnPostToastNotification reach interface subscribers.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

	} // class
} // namespace
