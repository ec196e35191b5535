/*
 * Finds customer orders in a Subiekt GT SQL Server database that are not yet marked as paid, so
 * the notification base class can match them against incoming transactions. Every query opens its
 * own connection from _connStr, which SetConnStr builds from NotifySettings and also hands to the
 * booking helper. Each cycle, LoadTransactionsAndOrders refreshes the paid-flag and category ids,
 * moves new transactions to the awaiting queue, and only then reloads orders. The order query
 * reads _paidFlagId, so that id must be refreshed first. The INotify events are passed through to
 * the base class.
 */
using dorvaRel.ORM.Helpers;
using INotify;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using dorvaRel;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
    public class NotifySubiektGTOrders : SaleManager2BookingNotifyBase, INotify4
    {
        /// <summary>
        /// Refreshed every cycle from GetPaidFlagId. It stays null when the flag group or the flag
        /// is not found, and LoadOrders then skips the flag check.
        /// </summary>
        public int? _paidFlagId = null;
        /// <summary>
        /// Refreshed every cycle from GetKategoriaId. It is null when no type-2 category matches
        /// PaidStatusName.
        /// </summary>
        public int? _kategoriaId = null;

        /// <summary>
        /// Stays empty until SetConnStr runs. Every SqlConnection in this class is built from it.
        /// </summary>
        private string _connStr = string.Empty;
        /// <summary>
        /// Name of the flag group that GetPaidFlagId searches in fl_Grupy before it looks up the
        /// paid flag inside that group.
        /// </summary>
        internal string FLAGA_NAZWA_GRUPY = "Zamówienia od klientów";

        public NotifySubiektGTOrders()
        {
            // The helper gets this instance now, its BookingRules in Init, and its connection data
            // in SetConnStr.
            _iAutoOrderBooking = new SubiektGTOrdersAutoOrderBooking(this);
            NotifySettings = new NotifySettings();
        }

        public override string GateName
        {
            get { return "Rozliczanie zamówień w Subiekt GT"; }
        }

        public override string GateVer
        {
            get { return "3.8"; }
        }

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            // Runs after base.Init, so the helper and the logging switch use whatever
            // NotifySettings holds at that point.
            _iAutoOrderBooking.BookingRules = NotifySettings;
            this.LoggingEnabled = NotifySettings.LogDebug;
        }

        public override void Configure(object o)
        {
            // Only an OK result applies the edited settings. It rebuilds the connection, reloads
            // orders at once and then signals the work handle.
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SetConnStr();                    
                    LoadOrders();
                    this.LoggingEnabled = NotifySettings.LogDebug;
                    // Signals the wait handle so the waiting work cycle can go ahead with the new
                    // settings.
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings
        {
            get;
            set;
        }

        public override string SetConnStr()
        {
            // With host "srv", database "db" and timeout 30, this produces
            // "Server=srv;Database=db;Connection Timeout=30;". The authentication part is added
            // next.
            _connStr = string.Format("Server={0};Database={1};Connection Timeout={2};",
            NotifySettings.DatabaseConnectivity.Host, NotifySettings.DatabaseConnectivity.Database, NotifySettings.DatabaseConnectivity.TimeoutConn);

            // Windows authentication is used only when both fields equal the empty string. A null
            // field is not equal to string.Empty, so it leads to the SQL-login branch.
            if ((NotifySettings.DatabaseConnectivity.UserLogin == string.Empty) &&
                (NotifySettings.DatabaseConnectivity.UserPassword == string.Empty))
            {
                _connStr += "Trusted_Connection=True;";
            }
            else
            {
                _connStr += string.Format("User Id={0};Password={1};",
                NotifySettings.DatabaseConnectivity.UserLogin, NotifySettings.DatabaseConnectivity.UserPassword);
            }
            // Passes the connection string, the command timeout and the operator name to the
            // booking helper. The last two arguments are null.
            _iAutoOrderBooking.SetConnectivityData(_connStr, NotifySettings.DatabaseConnectivity.TimeoutCmd, NotifySettings.OperatorNazwa, null, null);
            return _connStr;
        }

        /// <summary>
        /// Shows a message box for both success and failure. Any exception from opening the
        /// connection, running the query or resolving the operator ends in the error message.
        /// </summary>
        public void TestConnection()
        {
            SetConnStr();
            try
            {
                using (SqlConnection conn = new SqlConnection(_connStr))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();

                    command.CommandTimeout = NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // The count is discarded. The call only has to succeed to show that the table
                    // is reachable.
                    command.CommandText = @"SELECT COUNT(*) FROM [dok__Dokument]";
                    command.ExecuteNonQuery();

                    // Throws when the operator name does not resolve, so the success message
                    // appears only after both the database and the operator check pass.
                    GetUzytkownikId(conn, null);

                    MsgBox("Połączenie ustanowione pomyślnie.");
                }
            }
            catch (System.Exception e)
            {
                MsgBox("Błąd połączenia z programem Subiekt GT." + Environment.NewLine + e.Message + Environment.NewLine + _connStr);
            }
        }

        /// <summary>
        /// Matches the operator in two ways: the full name with only its outer spaces trimmed, or
        /// first and last name trimmed separately and joined by one space. Example: first name "X "
        /// and last name " Y" give "X   Y" in the first form and "X Y" in the second. A setting of
        /// "X Y" therefore matches through the second form.
        /// </summary>
        private int? GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
        {
            string operatorNazwa = NotifySettings.OperatorNazwa.Trim();
            SqlCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = CommandType.Text;
            command.CommandText = @"
SELECT 
    [uz_Id] 
FROM 
    [pd_Uzytkownik]
WHERE 
    (LTRIM(RTRIM(uz_Imie + ' ' + uz_Nazwisko)) = @Nazwa)
OR
    (LTRIM(RTRIM(uz_Imie)) + ' ' + LTRIM(RTRIM(uz_Nazwisko)) = @Nazwa)
";
            command.Parameters.AddWithValue("@Nazwa", operatorNazwa);
            // ExecuteScalar takes the first column of the first row, or null when there are no
            // rows. If several users match, only the first row counts. The "as int?" turns null
            // into a missing value, which leads to the throw.
            int? operatorId = command.ExecuteScalar() as int?;
            if (!operatorId.HasValue)
                throw new Exception("Nie znaleziono operatora (w formacie \"imię nazwisko\") o nazwie '" + operatorNazwa + "' w [pd_Uzytkownik].");

            return operatorId;
        }

        private int? GetPaidFlagId()
        {
            int? retVal = null;
            using (SqlConnection conn = new SqlConnection(_connStr))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                // Two-step lookup in one batch: first the group id by name, then the flag with the
                // configured text inside that group. If either lookup finds nothing, its variable
                // stays NULL and the final SELECT returns NULL.
                command.CommandText = @"

DECLARE @IdGrupyFlag int
DECLARE @IdFlagi int

SELECT 
	@IdGrupyFlag = flp_Id 
FROM 
	[fl_Grupy]
WHERE 
	[flp_Nazwa] = @NazwaGrupy

SELECT 
	@IdFlagi = flg_Id
FROM
	[fl__Flagi]
WHERE 
	([flg_Text] = @paidFlagName) AND
	([flg_IdGrupy] = @IdGrupyFlag)

SELECT	CAST(@IdFlagi AS INT)
";
                command.Parameters.AddWithValue("@paidFlagName", NotifySettings.PaidFlagName);
                command.Parameters.AddWithValue("@NazwaGrupy", FLAGA_NAZWA_GRUPY);
                // A NULL result becomes null through "as int?", which turns off the flag filter in
                // LoadOrders.
                retVal = command.ExecuteScalar() as int?;
            }

            return retVal;
        }

        private int? GetKategoriaId()
        {
            int? retVal = null;
            using (SqlConnection conn = new SqlConnection(_connStr))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                // Only the database column is trimmed, so PaidStatusName must match the trimmed
                // category name exactly. Only categories with kat_Typ 2 are considered.
                command.CommandText = @"
SELECT
    [kat_Id] 
FROM 
    [sl_Kategoria]
WHERE 
    (LTRIM(RTRIM([kat_Nazwa])) = @kat_Nazwa)
AND
    ([kat_Typ] = 2)
";
                command.Parameters.AddWithValue("@kat_Nazwa", NotifySettings.PaidStatusName);
                retVal = command.ExecuteScalar() as int?;
            }

            return retVal;
        }



        /// <summary>
        /// Numeric dok_Typ codes. Only ZK is used by the order query.
        /// </summary>
        enum TypDokumentu
        {
            FZ = 1,
            FS = 2,
            RZ = 3,
            RS = 4,
            KFZ = 5,
            KFS = 6,
            MM = 9,
            PZ = 10,
            WZ = 11,
            PW = 12,
            RW = 13,
            ZW = 14,
            ZD = 15,
            ZK = 16,
            PA = 21,
            IW = 29,
            ZPZ = 35,
            ZWZ = 36,
            TS = 51,
            FM = 62,
            KFM = 67,
            ZM = 72
        }

        /// <summary>
        /// dok_Status codes. Their decimal strings ("5" to "8") serve as section ids in the booking
        /// mappings and in GetOrderStates.
        /// </summary>
        enum DokStatus
        {
            Niezrealizowane = 5,
	        NiezrealizowaneBezRezerwacji = 6,
	        NiezrealizowaneZRezerwacja = 7,
	        ZrealizowaneCalkowicie = 8
        }

        protected override void LoadOrders()
        {
            try
            {
                List<Order> ordersList = new List<Order>();
                // Takes only the sections flagged for booking. If none are configured, the three
                // unfinished statuses are used, so status 8 is queried only when a mapping names
                // it.
                List<SectionMapping> unpaidSectionNameList = _iAutoOrderBooking.BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection == true).ToList();
                if (unpaidSectionNameList.Count == 0)
                {
                    unpaidSectionNameList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = ((int)DokStatus.Niezrealizowane).ToString("D"), SectionAfterBooking = ((int)DokStatus.Niezrealizowane).ToString("D") });
                    unpaidSectionNameList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = ((int)DokStatus.NiezrealizowaneBezRezerwacji).ToString("D"), SectionAfterBooking = ((int)DokStatus.NiezrealizowaneBezRezerwacji).ToString("D") });
                    unpaidSectionNameList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = ((int)DokStatus.NiezrealizowaneZRezerwacja).ToString("D"), SectionAfterBooking = ((int)DokStatus.NiezrealizowaneZRezerwacja).ToString("D") });
                }

                LogMsg("Pobieranie informacji o nieopłaconych zamówieniach", false);
                using (SqlConnection conn = new SqlConnection(_connStr))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();

                    command.CommandTimeout = NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // Selects ZK documents and applies the currency rule. Without conversion, the
                    // document currency (NULL counts as PLN) must equal the account currency. With
                    // conversion, any currency passes, but only when the account is in PLN.
                    // Remaining filters: the chosen statuses, issue date after the cutoff, no
                    // paid-flag text in the remarks, and no paid flag on the document. Newest
                    // first.
                    command.CommandText = @"
SELECT [dok_Id]
      ,[dok_Typ]
      ,[dok_Podtyp]
      ,[dok_NrPelny]
      ,[dok_NrPelnyOryg]
      ,[dok_DataWyst]
      ,[dok_PlatnikId]
      ,[dok_PlatnikAdreshId]
      ,[dok_WartBrutto]
      ,[dok_KwDoZaplaty]
      ,[dok_KwReszta]
      ,[dok_Waluta]
      ,COALESCE([dok_KwGotowka],0) + COALESCE([dok_KwKarta],0)  + COALESCE([dok_KwKredyt],0) + COALESCE([dok_KwPrzelew],0) + COALESCE([dok_KwDoZaplaty],0) AS DoZaplatyWalutaPozostaje
      ,[dok_WartBrutto] * (1/([dok_WalutaKurs]/[dok_WalutaLiczbaJednostek])) AS DoZaplatyWaluta

      ,[dok_Uwagi]
      ,[dok_Tytul]
      ,[dok_Podtytul]
      ,[dok_Status]
	  ,adrh_NazwaPelna
	  ,adrh_Symbol
      ,kh_Nazwisko
	  ,kh_EMail
FROM 
	    [dok__Dokument] d
	JOIN 
        [kh__Kontrahent] k ON k.kh_Id = d.dok_PlatnikId
	JOIN 
        [adr_Historia] a ON a.adrh_Id = d.dok_PlatnikAdreshId
WHERE 
    (dok_Typ = @dok_Typ) 
AND
    ( ((@ConvertOrderValueIntoPLNCurrency = 0) AND (COALESCE([dok_Waluta],'PLN') = @AccountCurrency)) OR ((@ConvertOrderValueIntoPLNCurrency = 1) AND (@AccountCurrency = 'PLN')) ) 
AND
    ((dok_Status = @dok_StatusNiezrealizowane) OR (dok_Status = @dok_StatusNiezrealizowaneBezRezerwacji) OR (dok_Status = @dok_StatusNiezrealizowaneZRezerwacja) OR (dok_Status = @dok_StatusZrealizowaneCalkowicie)) 
AND
	(dok_DataWyst > @dateTimeSince) 
AND
    (dok_Uwagi NOT LIKE @paidFlagName) 
AND
    ( (@paidFlagId IS NULL) OR (NOT EXISTS (SELECT * FROM [fl_Wartosc] WHERE [flw_IdFlagi] = @paidFlagId AND [flw_IdObiektu] = d.dok_Id AND [flw_TypObiektu] = 0)) )
ORDER BY 
    [dok_Id] DESC
";
                    command.Parameters.AddWithValue("@dok_Typ", (int)TypDokumentu.ZK);
                    // A status that no mapping selects is passed as 0, which matches no document,
                    // so its OR branch drops out. Example: mappings "5" and "7" give the
                    // parameters 5, 0, 7 and 0.
                    command.Parameters.AddWithValue("@dok_StatusNiezrealizowane", (int)(unpaidSectionNameList.Any(w => w.SectionBeforeBooking == ((int)DokStatus.Niezrealizowane).ToString("D")) ? DokStatus.Niezrealizowane : 0));
                    command.Parameters.AddWithValue("@dok_StatusNiezrealizowaneBezRezerwacji", (int)(unpaidSectionNameList.Any(w => w.SectionBeforeBooking == ((int)DokStatus.NiezrealizowaneBezRezerwacji).ToString("D")) ? DokStatus.NiezrealizowaneBezRezerwacji : 0));
                    command.Parameters.AddWithValue("@dok_StatusNiezrealizowaneZRezerwacja", (int)(unpaidSectionNameList.Any(w => w.SectionBeforeBooking == ((int)DokStatus.NiezrealizowaneZRezerwacja).ToString("D")) ? DokStatus.NiezrealizowaneZRezerwacja : 0));
                    command.Parameters.AddWithValue("@dok_StatusZrealizowaneCalkowicie", (int)(unpaidSectionNameList.Any(w => w.SectionBeforeBooking == ((int)DokStatus.ZrealizowaneCalkowicie).ToString("D")) ? DokStatus.ZrealizowaneCalkowicie : 0));
                    command.Parameters.AddWithValue("@AccountCurrency", _a.AccountCurrency ?? "PLN");
                    command.Parameters.AddWithValue("@ConvertOrderValueIntoPLNCurrency", NotifySettings.ConvertOrderValueIntoPLNCurrency);
                    // Uses local time. With BookingPeriodInDays = 14, only documents issued after
                    // now minus 14 days are returned.
                    command.Parameters.AddWithValue("@dateTimeSince", DateTime.Now.AddDays(-1 * NotifySettings.BookingPeriodInDays));
                    // The % wrappers exclude a document when the flag name appears anywhere in
                    // dok_Uwagi. Rows whose dok_Uwagi is NULL also fail NOT LIKE and are excluded.
                    command.Parameters.AddWithValue("@paidFlagName", "%" + NotifySettings.PaidFlagName + "%");
                    // DBNull makes "@paidFlagId IS NULL" true in the query, which turns off the
                    // NOT EXISTS flag check.
                    if (_paidFlagId.HasValue)
                    {
                        command.Parameters.AddWithValue("@paidFlagId", _paidFlagId.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@paidFlagId", DBNull.Value);
                    }

                    using (SqlDataReader odr = command.ExecuteReader())
                    {
                        try
                        {
                            // Materialized with ToList while the reader is open. OrderValue is the
                            // gross value for PLN documents, and also for foreign-currency
                            // documents when conversion is on. Otherwise it is the sum of the
                            // cash, card, credit, transfer and amount-due columns. Orders whose
                            // number lacks an allowed prefix are then dropped.
                            ordersList = odr.Cast<IDataRecord>()
                                                    .Select(s => new Order
                                                    {
                                                        Id = (ADOHelpers.GetValueOrDefault<int>(s, "dok_Id")).ToString(),
                                                        Customer = ADOHelpers.GetValueOrDefault<string>(s, "adrh_NazwaPelna") ?? string.Empty,
                                                        CustomerNick = ADOHelpers.GetValueOrDefault<string>(s, "adrh_Symbol") ?? string.Empty,
                                                        CustomerLastname = ADOHelpers.GetValueOrDefault<string>(s, "kh_Nazwisko") ?? string.Empty,
                                                        CustomerCompany = ADOHelpers.GetValueOrDefault<string>(s, "adrh_NazwaPelna") ?? string.Empty,
                                                        OrderNumber = ADOHelpers.GetValueOrDefault<string>(s, "dok_NrPelny") ?? string.Empty,
                                                        OrderNumberAlternative = ADOHelpers.GetValueOrDefault<string>(s, "dok_NrPelnyOryg") ?? string.Empty,
                                                        OrderValue = (ADOHelpers.GetValueOrDefault<string>(s, "dok_Waluta") ?? "PLN") == "PLN" ? Convert.ToDecimal(ADOHelpers.GetValueOrDefault<object>(s, "dok_WartBrutto")) :
                                                                                                    NotifySettings.ConvertOrderValueIntoPLNCurrency ? Convert.ToDecimal(ADOHelpers.GetValueOrDefault<object>(s, "dok_WartBrutto")) :
                                                                                                    Convert.ToDecimal(ADOHelpers.GetValueOrDefault<object>(s, "DoZaplatyWalutaPozostaje")),
                                                        PayOnDelivery = false,
                                                        CreateDate = ADOHelpers.GetValueOrDefault<DateTime>(s, "dok_DataWyst"),
                                                        OrderItem = ADOHelpers.GetValueOrDefault<string>(s, "dok_Tytul") ?? string.Empty,
                                                        DeliveryNumber = "",
                                                        CustomerEmail = ADOHelpers.GetValueOrDefault<string>(s, "kh_EMail") ?? string.Empty,
                                                        OrderStatus = (ADOHelpers.GetValueOrDefault<int>(s, "dok_Status")).ToString() ?? string.Empty,
                                                        OrderComment = ADOHelpers.GetValueOrDefault<string>(s, "dok_Uwagi") ?? string.Empty,
                                                    })
                                                 .Where(w => AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(w.OrderNumber, NotifySettings.AllowedOrderNumberPrefixes))
                                                 .ToList();
                        }
                        catch (System.Exception e)
                        {
                            // Dumps the row the reader is on when the mapping fails. The
                            // assignment above never completes, so ordersList stays empty and an
                            // empty list is stored below.
                            Object[] values = new Object[odr.FieldCount];
                            odr.GetValues(values);
                            string[] aStrList = values.Cast<Object>().Select(x => x.ToString()).ToArray();

                            MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", aStrList) + Environment.NewLine + e.Message);
                        }

                    }

                    LogMsg(string.Format("Ilość niezrealizowanych zamówień: {0}", ordersList.Count), false);
                }

                foreach (Order item in ordersList)
                {
                    // Runs after the reader and connection are closed. It adjusts each order's
                    // last name in place.
                    AutoOrderBooking.FixCustomerLastname(item);
                }

                // Replaced only when the method reaches this point. A connection or query failure
                // goes to the outer catch and leaves the previous list untouched.
                _ordersList = ordersList;

            }
            catch (System.Exception e)
            {
                LogEx(e, "Błąd odczytu informacji o transakcjach z bazy Subiekt GT.");
            }
        }

        /// <summary>
        /// Section ids match the status strings that LoadOrders compares against
        /// SectionBeforeBooking. Every section reports IsPaid false.
        /// </summary>
        public List<IAutoOrderBooking.Section> GetOrderStates()
        {
            return new List<IAutoOrderBooking.Section>()
            {
                new IAutoOrderBooking.Section()
                {
                    Id = ((int)DokStatus.Niezrealizowane).ToString("D"),
                    Caption = "Niezrealizowane",
                    IsPaid = false
                },
                new IAutoOrderBooking.Section()
                {
                    Id = ((int)DokStatus.NiezrealizowaneBezRezerwacji).ToString("D"),
                    Caption = "Niezrealizowane bez rezerwacji",
                    IsPaid = false
                },
                new IAutoOrderBooking.Section()
                {
                    Id = ((int)DokStatus.NiezrealizowaneZRezerwacja).ToString("D"),
                    Caption = "Niezrealizowane z rezerwacją",
                    IsPaid = false
                },
                new IAutoOrderBooking.Section()
                {
                    Id = ((int)DokStatus.ZrealizowaneCalkowicie).ToString("D"),
                    Caption = "Zrealizowane całkowicie",
                    IsPaid = false
                }
            };
        }

        protected override void PerformSendNotify()
        {
            // Uses the shared implementation with this gate's settings and booking helper.
            this.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        protected override void LoadTransactionsAndOrders()
        {
            // Nothing is refreshed while no database name is configured.
            if (!string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.Database))
            {
                // Both ids are refreshed before LoadOrders, whose query reads _paidFlagId.
                _paidFlagId = GetPaidFlagId();
                _kategoriaId = GetKategoriaId();
                MoveNewTransactionsToAwaitingQueue();
                // Orders are queried only when transactions are waiting. Otherwise _ordersList
                // keeps its previous contents.
                if (_awaitingTransactionsList.Count > 0)
                {
                    LoadOrders();
                }
            }
        }

        /// <summary>
        /// Subscriptions made through the INotify interface are attached to the base class event,
        /// so they receive what the base class raises.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }

            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        /// <summary>
        /// Forwards toast-notification subscriptions to the base class event in the same way as
        /// ExceptionOccurred.
        /// </summary>
        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }

            remove
            {
                base.PostToastNotification -= value;
            }
        }
    }
}
