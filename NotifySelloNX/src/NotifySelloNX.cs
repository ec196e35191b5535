/*
 * Connects an order-booking engine to an SQL Server order database. NotifySettings holds the
 * booking rules and connection details, and NotifySelloNX turns them into a connection string and
 * hands it to the SelloNXAutoOrderBooking instance created in its constructor. On each cycle,
 * LoadTransactionsAndOrders checks the database version and resolves the configured user's Id
 * inside one transaction. It then passes that Id to the booking engine, queues new transactions
 * and, only when some are waiting, runs LoadOrders to refresh _ordersList with unpaid orders.
 * SetConnStr must run before LoadOrders, TestConnection or GetOrderStates, because they read
 * _connStr.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using dorvaRel.ORM.Helpers;
using INotify;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;

namespace dorvaRel
{
    /// <summary>
    /// Booking rules plus database settings for this gate, filled in through FormNotifySettings and
    /// handed to the booking engine as its IBookingRules in Init.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IBookingRules
    {
        /// <summary>
        /// Defaults favour an order database reached on the local machine, with paid transactions
        /// marked as paid via bank transfer.
        /// </summary>
        public NotifySettings() : base()
        {
            // Created here so DatabaseConnectivity is never null when GetConnectionString reads it
            // through NotifySettings.
            this.DatabaseConnectivity = new DatabaseConnectivity();

            // Empty until configured; GetUzytkownikId then finds no matching row and throws,
            // stopping LoadTransactionsAndOrders.
            this.UzytkownikNazwa = "";

            // Space-separated list of field names used as the default processed-transaction
            // comment, stored in the base TransactionProcessedComment.
            this.TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            // zaznacz jako opłacone
            this.MarkTransactionAsPaid = true;
            this.PaymentMethodName = "Przelew bankowy";
        }
        /// <summary>
        /// Host, catalog, credentials and timeouts read by GetConnectionString and by every command
        /// created in NotifySelloNX.
        /// </summary>
        public DatabaseConnectivity DatabaseConnectivity { get; set; }

        /// <summary>
        /// Matched exactly against [Uzytkownicy].[Nazwa] in GetUzytkownikId and passed to the
        /// booking engine in both SetConnectivityData calls.
        /// </summary>
        public string UzytkownikNazwa { get; set; }

        #region Implementacja IBookingRules

        /// <summary>
        /// Each explicit IBookingRules member below only forwards to the base property of the same
        /// name. Writing through the interface or through the base class therefore changes the same
        /// value, and the engine sees exactly what the settings form stored.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick { get => base.BookByCustomerNameOrNick; set => base.BookByCustomerNameOrNick = value; }
        bool IBookingRules.BookByCustomerLastname { get => base.BookByCustomerLastname; set => base.BookByCustomerLastname = value; }
        bool IBookingRules.BookByDeliveryNumber { get => base.BookByDeliveryNumber; set => base.BookByDeliveryNumber = value; }
        bool IBookingRules.BookByCustomerEmail { get => base.BookByCustomerEmail; set => base.BookByCustomerEmail = value; }
        bool IBookingRules.BookOnlyIfOrderNumberIsProvided { get => base.BookOnlyIfOrderNumberIsProvided; set => base.BookOnlyIfOrderNumberIsProvided = value; }
        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get => base.BookOnlyIfCustomerLastnameIsProvided; set => base.BookOnlyIfCustomerLastnameIsProvided = value; }
        bool IBookingRules.BookByOrderNumber { get => base.BookByOrderNumber; set => base.BookByOrderNumber = value; }
        string IBookingRules.RequiredOrderNumberPrefix { get => base.RequiredOrderNumberPrefix; set => base.RequiredOrderNumberPrefix = value; }
        string IBookingRules.AllowedOrderNumberPrefixes { get => base.AllowedOrderNumberPrefixes; set => base.AllowedOrderNumberPrefixes = value; }
        bool IBookingRules.BookByOrderInvoiceNumber { get => base.BookByOrderInvoiceNumber; set => base.BookByOrderInvoiceNumber = value; }
        string IBookingRules.OrderInvoiceNumberFieldName { get => base.OrderInvoiceNumberFieldName; set => base.OrderInvoiceNumberFieldName = value; }
        bool IBookingRules.BookByCustomIdentifier { get => base.BookByCustomIdentifier; set => base.BookByCustomIdentifier = value; }
        string IBookingRules.CustomFieldName { get => base.CustomFieldName; set => base.CustomFieldName = value; }
        string IBookingRules.CustomIdentifierFormat { get => base.CustomIdentifierFormat; set => base.CustomIdentifierFormat = value; }
        bool IBookingRules.BookByCustomerNameOrNick2 { get => base.BookByCustomerNameOrNick2; set => base.BookByCustomerNameOrNick2 = value; }
        bool IBookingRules.BookByCustomerLastname2 { get => base.BookByCustomerLastname2; set => base.BookByCustomerLastname2 = value; }
        bool IBookingRules.BookByDeliveryNumber2 { get => base.BookByDeliveryNumber2; set => base.BookByDeliveryNumber2 = value; }
        int IBookingRules.BookingPeriodInDays { get => base.BookingPeriodInDays; set => base.BookingPeriodInDays = value; }
        decimal IBookingRules.ToleranceBelow { get => base.ToleranceBelow; set => base.ToleranceBelow = value; }
        decimal IBookingRules.ToleranceAbove { get => base.ToleranceAbove; set => base.ToleranceAbove = value; }
        bool IBookingRules.BookOnOrderValue { get => base.BookOnOrderValue; set => base.BookOnOrderValue = value; }
        bool IBookingRules.ConvertOrderValueIntoPLNCurrency { get => base.ConvertOrderValueIntoPLNCurrency; set => base.ConvertOrderValueIntoPLNCurrency = value; }
        bool IBookingRules.BookOnlyConfirmedOrders { get => base.BookOnlyConfirmedOrders; set => base.BookOnlyConfirmedOrders = value; }
        bool IBookingRules.BookPayOnDeliveryOrders { get => base.BookPayOnDeliveryOrders; set => base.BookPayOnDeliveryOrders = value; }
        string IBookingRules.PayOnDeliveryOrderStatus { get => base.PayOnDeliveryOrderStatus; set => base.PayOnDeliveryOrderStatus = value; }
        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get => base.IgnoreToleranceWhenPaidOnDelivery; set => base.IgnoreToleranceWhenPaidOnDelivery = value; }
        bool IBookingRules.IncreaseTransportCost { get => base.IncreaseTransportCost; set => base.IncreaseTransportCost = value; }
        bool IBookingRules.MarkTransactionAsPaid { get => base.MarkTransactionAsPaid; set => base.MarkTransactionAsPaid = value; }
        string IBookingRules.PaidFlagName { get => base.PaidFlagName; set => base.PaidFlagName = value; }
        string IBookingRules.PaidStatusName { get => base.PaidStatusName; set => base.PaidStatusName = value; }
        bool IBookingRules.AutoAcceptPayment { get => base.AutoAcceptPayment; set => base.AutoAcceptPayment = value; }
        string IBookingRules.PaymentMethodName { get => base.PaymentMethodName; set => base.PaymentMethodName = value; }
        string IBookingRules.PaymentDataFormat { get => base.PaymentDataFormat; set => base.PaymentDataFormat = value; }
        bool IBookingRules.BookUnrecognizedPayments { get => base.BookUnrecognizedPayments; set => base.BookUnrecognizedPayments = value; }
        bool IBookingRules.CreateInvoice { get => base.CreateInvoice; set => base.CreateInvoice = value; }
        bool IBookingRules.SendMail { get => base.SendMail; set => base.SendMail = value; }
        string IBookingRules.BookedOrderExternalNoteTemplate { get => base.BookedOrderExternalNoteTemplate; set => base.BookedOrderExternalNoteTemplate = value; }
        string IBookingRules.BookedOrderStatusCommentTemplate { get => base.BookedOrderStatusCommentTemplate; set => base.BookedOrderStatusCommentTemplate = value; }
        string IBookingRules.BookedOrderPaymentCommentTemplate { get => base.BookedOrderPaymentCommentTemplate; set => base.BookedOrderPaymentCommentTemplate = value; }
        string IBookingRules.AssignTransactionGroupName { get => base.AssignTransactionGroupName; set => base.AssignTransactionGroupName = value; }
        string IBookingRules.AssignTransactionStatusName { get => base.AssignTransactionStatusName; set => base.AssignTransactionStatusName = value; }
        string IBookingRules.TransactionProcessedComment { get => base.TransactionProcessedComment; set => base.TransactionProcessedComment = value; }
        bool IBookingRules.CourierCODIgnoreTransferAmount { get => base.CourierCODIgnoreTransferAmount; set => base.CourierCODIgnoreTransferAmount = value; }
        #endregion
    }

    /// <summary>
    /// Plain settings holder; an empty UserLogin switches GetConnectionString to Windows integrated
    /// security.
    /// </summary>
    public class DatabaseConnectivity
    {
        /// <summary>
        /// Default Host points at a named SQL Server instance on the local machine; Database stays
        /// empty until chosen, which makes LoadTransactionsAndOrders skip all work.
        /// </summary>
        public DatabaseConnectivity()
        {
            this.Host = @"(local)\SQLEXPRESS2017";
            this.Database = string.Empty;
            this.UserLogin = string.Empty;
            this.UserPassword = string.Empty;
        }

        public string Host { get; set; }
        public string Database { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// Seconds given to each SqlCommand.CommandTimeout and to the booking engine.
        /// </summary>
        public int TimeoutCmd { get; set; } = 60;
        /// <summary>
        /// Seconds copied to SqlConnectionStringBuilder.ConnectTimeout.
        /// </summary>
        public int TimeoutConn { get; set; } = 30;
    }

    /// <summary>
    /// Notification gate that books incoming transactions against unpaid orders; the shared booking
    /// loop lives in SaleManager2BookingNotifyBase and is fed by the overrides here.
    /// </summary>
    public class NotifySelloNX : SaleManager2BookingNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify, ILogger
    {
        /// <summary>
        /// Set only by GetUzytkownikId; stays null until a cycle of LoadTransactionsAndOrders has
        /// resolved the user.
        /// </summary>
        private Guid? _idUzytkownika = null;
        /// <summary>
        /// Filled by SetConnStr and reused by LoadOrders, TestConnection and GetOrderStates.
        /// </summary>
        private string _connStr = string.Empty;

        public NotifySelloNX() : base()
        {
            // The engine receives this instance, and its rules and connection data are attached
            // later in Init and SetConnStr.
            _iAutoOrderBooking = new SelloNXAutoOrderBooking(this);
            // Replaced by a fresh settings object; a host that deserializes saved settings into
            // this property must do so before Init, which passes the object to the engine.
            this.NotifySettings = new NotifySettings();
        }

        public override string GateName => "Rozliczanie zamówień w Sello NX";
        public override string GateVer => "2.0";

      
        /// <summary>
        /// Explicit interface events forward to the base events, so subscribers attached through
        /// INotify receive what the base class raises.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add   { base.ExceptionOccurred += value; }
            remove{ base.ExceptionOccurred -= value; }
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add   { base.PostToastNotification += value; }
            remove{ base.PostToastNotification -= value; }
        }

        /// <summary>
        /// base.Init runs first so the account and SMTP client are in place, and then the current
        /// NotifySettings become the engine's booking rules.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            // inicjalizacja pól
            base.Init(a, smtpClient);
            _iAutoOrderBooking.BookingRules = this.NotifySettings;
            this.LoggingEnabled = this.NotifySettings.LogDebug;
        }

        /// <summary>
        /// Changes take effect only when the dialog closes with OK: the connection string is
        /// rebuilt, orders are reloaded, logging is updated and the worker is woken through
        /// _areHaveWorkToDo so a cycle starts without waiting.
        /// </summary>
        public override void Configure(Object o)
        {
            using (FormNotifySettings okno = new FormNotifySettings(this))
            {
                if (okno.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.SetConnStr();
                    this.LoadOrders();

                    this.LoggingEnabled = this.NotifySettings.LogDebug;

                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }
        /// <summary>
        /// Builds the connection string from the current settings, stores it in _connStr and gives
        /// it to the engine. The user Id argument is null here; LoadTransactionsAndOrders supplies
        /// the resolved Id later.
        /// </summary>
        public override string SetConnStr()
        {
            _connStr = this.GetConnectionString();

            _iAutoOrderBooking.SetConnectivityData(_connStr,
                                                    this.NotifySettings.DatabaseConnectivity.TimeoutCmd,
                                                    this.NotifySettings.UzytkownikNazwa,
                                                    null, // brak banku
                                                    null);

            return _connStr;
        }

        /// <summary>
        /// Used directly by LoadTransactionsAndOrders, and through SetConnStr elsewhere. With an
        /// empty UserLogin integrated security is on; otherwise SQL authentication uses UserLogin
        /// and UserPassword.
        /// </summary>
        private string GetConnectionString()
        {
            var cs = new SqlConnectionStringBuilder()
            {
                DataSource = this.NotifySettings.DatabaseConnectivity.Host,
                InitialCatalog = this.NotifySettings.DatabaseConnectivity.Database,
                IntegratedSecurity = string.IsNullOrEmpty(this.NotifySettings.DatabaseConnectivity.UserLogin),

                UserID = this.NotifySettings.DatabaseConnectivity.UserLogin,
                Password = this.NotifySettings.DatabaseConnectivity.UserPassword,

                ConnectTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutConn
            };

            return cs.ConnectionString;
        }

        /// <summary>
        /// SetConnStr runs first so the test uses whatever the settings form holds right now, not
        /// an older _connStr.
        /// </summary>
        public void TestConnection()
        {
            this.SetConnStr();
            try
            {
                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // Touches the orders table, so success also shows that the chosen catalog
                    // contains the expected schema, not only that the server answered.
                    cmd.CommandText = "SELECT COUNT(*) FROM [ModelDanychContainer].[ZamowieniaWysylkowe]";

                    cmd.ExecuteNonQuery();

                    this.MsgBox("Połączenie ustanowione pomyślnie.");
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether opening the connection or running the command, ends here
                // and is shown with the exception text and the connection string.
                this.MsgBox("Błąd połączenia z programem Sello NX." + Environment.NewLine + ex.Message + Environment.NewLine + _connStr);
            }
        }

        /// <summary>
        /// Resolves UzytkownikNazwa to the Guid Id from [Uzytkownicy] inside the caller's
        /// transaction and stores it in _idUzytkownika.
        /// </summary>
        private void GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
        {
            // Cleared first so an Id from an earlier cycle cannot survive a failed lookup.
            _idUzytkownika = null;
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
SELECT 
    [Id] 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    ([Nazwa]=@Nazwa)
";
            var nazwa = this.NotifySettings.UzytkownikNazwa;
            cmd.Parameters.AddWithValue("@Nazwa", nazwa);

            // ExecuteScalar returns null when no row matches, which leaves _idUzytkownika null and
            // leads to the exception below.
            var sqlId = cmd.ExecuteScalar();

            if (sqlId != null)
            {
                _idUzytkownika = (Guid)sqlId;
            }

            if (_idUzytkownika == null)
            {
                throw new Exception($"Nie znaleziono użytkownika o nazwie '{nazwa}' w tabeli [Uzytkownicy].");
            }
        }

        /// <summary>
        /// Reads unpaid orders in the selected statuses, within the booking period and in the
        /// account currency, and replaces _ordersList only when the whole load succeeds.
        /// </summary>
        protected override void LoadOrders()
        {
            try
            {
                List<Order> orders = new List<Order>();

                // The Status_Id values to search are the SectionBeforeBooking of every mapping
                // flagged BookTransactionInSection.
                string[] sectionsUsed = ((BookingRulesBase)this.NotifySettings).BookingSectionMappings.Where(s => s.BookTransactionInSection).Select(s => s.SectionBeforeBooking).ToArray();
                // An empty selection only logs a hint; the method does not return and still goes
                // on to run the query.
                if (sectionsUsed.Length == 0)
                {
                    this.LogMsg("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.");
                }

                this.LogMsg("Pobieranie informacji o nieopłaconych zamówieniach");

                using (SqlConnection conn = new SqlConnection(_connStr))
                {
                    conn.Open();

                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // Odbiorca is first and last name when both are non-empty, otherwise the
                    // company. Razem adds transport to the order value. Pobranie comes from the
                    // delivery method when one is linked, else from the order. NumerNadania joins
                    // distinct parcel numbers: for A1 and B2 the XML gives ", A1, B2", STUFF drops
                    // the first comma and the trim leaves "A1, B2". Rows come newest Id first.
                    cmd.CommandText = string.Format(@"
SELECT 
    zw.Id,
    zw.Tytul,
    zw.Email,
    zw.DataZakupu,
    CASE WHEN zw.ImieOdbiorcy <> '' AND zw.NazwiskoOdbiorcy <> '' THEN CONCAT(zw.ImieOdbiorcy, ' ', zw.NazwiskoOdbiorcy) ELSE zw.FirmaOdbiorcy END AS [Odbiorca],
    zw.NazwaUzytkownikaWSerwisie,
    zw.NazwiskoOdbiorcy,
    zw.FirmaOdbiorcy,
    zw.Sygnatura_PelnaSygnatura,
    zw.Wartosc + zw.WartoscTransportu AS [Razem],
    CAST(CASE WHEN zw.SposobDostawy_Id IS NULL THEN zw.Pobranie ELSE sdp.Pobranie END AS bit) AS [Pobranie],
    zw.Status_Id,
	RTRIM(LTRIM(stuff((SELECT DISTINCT ', ' + CAST(pw.NrNadania as nvarchar(50))
           FROM ModelDanychContainer.PaczkiWysylkowe pw
           where pw.Zamowienie_Id = zw.Id
           FOR XML PATH('')),1,1,''))) AS [NumerNadania]

FROM 
	[ModelDanychContainer].[ZamowieniaWysylkowe] zw
LEFT JOIN 
    [ModelDanychContainer].[SposobyDostawyPaczek] sdp ON sdp.Id = zw.SposobDostawy_Id
WHERE
    (zw.[Status_Id] IN ({0}))
AND
	(zw.[DataZakupu] > @DataZakupu)
AND 
    (zw.[PozostaloDoZaplaty] > 0)
AND
    (zw.[Waluta_Id] = (SELECT w.Id FROM [ModelDanychContainer].[Waluty] w WHERE w.Symbol = @WalutaSymbol))
ORDER BY 
    zw.[Id] DESC
",
 string.Join(",", sectionsUsed.Select(s => $"'{s.Replace("'", "''")}'").ToArray()));

                    // Lower bound on purchase date: with BookingPeriodInDays = 30 only orders
                    // bought later than midnight 30 days before today qualify.
                    cmd.Parameters.AddWithValue("@DataZakupu", DateTime.Today.AddDays((-1) * ((BookingRulesBase)this.NotifySettings).BookingPeriodInDays));
                    // Upper-cased so the account currency matches the Symbol column in [Waluty].
                    cmd.Parameters.AddWithValue("@WalutaSymbol", _a.AccountCurrency.ToUpper());

                    using (var r = cmd.ExecuteReader())
                    {
                        try
                        {
                            // Each row becomes an Order; text columns fall back to empty strings,
                            // and Id and Status_Id are turned into strings so they compare with
                            // the string ids used in booking sections.
                            orders = r.Cast<IDataRecord>()
                                .Select(s => new Order()
                                {
                                    Id = Convert.ToInt32(ADOHelpers.GetValueOrDefault<object>(s, "Id")).ToString(),
                                    Customer = ADOHelpers.GetValueOrDefault<string>(s, "Odbiorca") ?? string.Empty,
                                    CustomerNick = ADOHelpers.GetValueOrDefault<string>(s, "NazwaUzytkownikaWSerwisie") ?? string.Empty,
                                    CustomerLastname = ADOHelpers.GetValueOrDefault<string>(s, "NazwiskoOdbiorcy") ?? string.Empty,
                                    CustomerCompany = ADOHelpers.GetValueOrDefault<string>(s, "FirmaOdbiorcy") ?? string.Empty,
                                    OrderNumber = ADOHelpers.GetValueOrDefault<string>(s, "Sygnatura_PelnaSygnatura") ?? string.Empty,
                                    OrderNumberAlternative = "",
                                    OrderValue = Convert.ToDecimal(ADOHelpers.GetValueOrDefault<object>(s,"Razem")),
                                    PayOnDelivery = ADOHelpers.GetValueOrDefault<bool>(s,"Pobranie"),
                                    CreateDate = ADOHelpers.GetValueOrDefault<DateTime>(s, "DataZakupu"),
                                    OrderItem = ADOHelpers.GetValueOrDefault<string>(s, "Tytul") ?? string.Empty,
                                    DeliveryNumber = ADOHelpers.GetValueOrDefault<string>(s, "NumerNadania") ?? string.Empty,
                                    CustomerEmail = ADOHelpers.GetValueOrDefault<string>(s, "Email") ?? string.Empty,
                                    OrderStatus = ADOHelpers.GetValueOrDefault<int>(s, "Status_Id").ToString() ?? string.Empty,
                                    OrderComment = "",
                                })
                                .ToList();
                        }
                        catch (Exception ex)
                        {
                            // When mapping fails, the reader is still positioned on the row being
                            // read, so its values are shown to identify it. orders remains the
                            // empty list created above, so the logged count is 0 and _ordersList
                            // becomes empty.
                            object[] vals = new object[r.FieldCount];
                            r.GetValues(vals);

                            var valsArray = vals.Cast<object>().Select(x => x.ToString()).ToArray();

                            this.MsgBox("Błąd ładowania wiersza danych: " + String.Join("|", valsArray) + Environment.NewLine + ex.Message);
                        }
                    }

                    this.LogMsg(string.Format("Ilość niezrealizowanych zamówień: {0}", orders.Count));
                }

                // Reached only after the query and mapping finish; an exception from opening or
                // querying jumps to the catch below and leaves the previous _ordersList in place.
                _ordersList = orders;

            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failed load does not stop the
                // calling cycle.
                this.LogEx(ex, "Błąd odczytu informacji o transakcjach z bazy Sello NX.");
            }
        }

        /// <summary>
        /// Lists every order status as a Section for the settings form, whose chosen Ids later feed
        /// the status filter in LoadOrders; none are treated as paid.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            List<Section> states = new List<Section>();
            using (SqlConnection conn = new SqlConnection(_connStr))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutCmd;
                cmd.CommandText = string.Format(@"
SELECT
    [Id],
    [Nazwa]
FROM
    [ModelDanychContainer].[StatusyZamowieniaWysylkowego]
");

                using (var r = cmd.ExecuteReader())
                {
                    states = r.Cast<IDataRecord>()
                        .Select(s => new Section()
                        {
                            Id = ADOHelpers.GetValueOrDefault<int>(s, "Id").ToString() ?? string.Empty,
                            Caption = ADOHelpers.GetValueOrDefault<string>(s, "Nazwa") ?? string.Empty,
                            IsPaid = false,
                        })
                        .ToList();
                }
            }

            return states;
        }

        /// <summary>
        /// Returns the UpdateTag of the default-data installation record, or an empty string when
        /// there is no such row or it is not a string.
        /// </summary>
        private string GetInsertNexoDBVersion(SqlConnection conn, SqlTransaction trans)
        {
            string v = "";
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
    [UpdateTag] 
FROM 
    [DatabaseManagement].[InstallationStatus]
WHERE 
    [ArtifactIdentity]='InsERT.Moria.DaneDomyslne'
";
            cmd.CommandType = CommandType.Text;
            using (var r = cmd.ExecuteReader())
            {
                if (r.Read())
                {
                    v = r["UpdateTag"] as string ?? "";
                }
            }
            return v;
        }

        /// <summary>
        /// Runs the shared booking routine with these settings and the engine created in the
        /// constructor.
        /// </summary>
        protected override void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(this.NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// One cycle: validate the database, resolve the user, configure the engine, queue new
        /// transactions and load orders only when there is something to match.
        /// </summary>
        protected override void LoadTransactionsAndOrders()
        {
            // baza Sello nie jest wybrana - oznacza to, że nie zdążył w wątku wywołania nastąpić odczyt listy baz z DM
            if (!string.IsNullOrEmpty(this.NotifySettings.DatabaseConnectivity.Database))
            {
                // Built from the current settings rather than _connStr, so the version and user
                // checks follow the latest database choice.
                using (var conn = new SqlConnection(this.GetConnectionString()))
                {
                    conn.Open();
                    // The version read and the user lookup run in one transaction, committed only
                    // if both pass; an exception leaves the method before Commit.
                    var trans = conn.BeginTransaction();

                    string neoDBVer = this.GetInsertNexoDBVersion(conn, trans);
                    // The tag is split on dots and read as major.minor.
                    string[] v = neoDBVer.Split(new string[] { "." }, StringSplitOptions.None);

                    // Accepted range is major 56 to 62 and, for 62, minor 0 only: 55.x throws,
                    // 62.0.3 passes, 62.1.0 and 63.0 are reported as unknown versions.
                    if (int.Parse(v[0]) < 56)
                    {
                        throw new Exception(this.GateName + ": Minimalna obsługiwana wersja bazy to 56.0.0");
                    }

                    if (int.Parse(v[0]) > 62)
                    {
                        this.ThrowUnknownDatabaseVersion(neoDBVer.ToString());
                    }

                    if (int.Parse(v[0]) == 62 && int.Parse(v[1]) > 0)
                    {
                        this.ThrowUnknownDatabaseVersion(neoDBVer.ToString());
                    }

                    this.GetUzytkownikId(conn, trans);

                    trans.Commit();
                }

                // Unlike SetConnStr, this call passes the user Id just resolved, and it must come
                // after GetUzytkownikId.
                _iAutoOrderBooking.SetConnectivityData(_connStr,
                                                        this.NotifySettings.DatabaseConnectivity.TimeoutCmd,
                                                        this.NotifySettings.UzytkownikNazwa, 
                                                        null, // brak banku
                                                        this._idUzytkownika);

                // przenoszenie do _awaitingTransactionsList 
                this.MoveNewTransactionsToAwaitingQueue();

                // transakcje wymagają uzupełnienia o zamówienia tylko jeżeli są do księgowania
                if (_awaitingTransactionsList.Count > 0)
                {
                    // Orders are read only when transactions are waiting, saving a query on idle
                    // cycles.
                    this.LoadOrders();
                }
            }
        }
    }
}
