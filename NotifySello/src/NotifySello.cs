/*
 * Connects a booking gateway to an SQL Server sales database and loads its unpaid transactions as
 * orders for the shared booking logic to match against payments. NotifySello builds a connection
 * string from NotifySettings, checks the schema version, and runs two queries, one for auction
 * transactions and one for others; it then merges the results into _ordersList. SetConnStr must
 * run before LoadOrders, because _connStr starts empty and is filled only there. Init hands the
 * same NotifySettings object to the SelloAutoOrderBooking instance as its rules, and
 * PerformSendNotify passes both on to the base implementation. NotifySettings stores the
 * connection values and exposes inherited booking options through IBookingRules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;

using dorvaRel.ORM.Helpers;

using IAccount;

using IAutoOrderBooking.Interface;

using INotify;

namespace dorvaRel
{
   
    /// <summary>
    /// Framework library interface to Sello.
    /// </summary>
    public class NotifySello : SaleManagerBookingNotifyBase, INotify4, INotify3, INotify2, INotify.INotify, ILogger
    {
        /// <summary>
        /// Creates the booking object and a default settings object; Init later links the two by
        /// assigning these settings as the booking object's rules.
        /// </summary>
        public NotifySello() : base()
        {
            _iAutoOrderBooking = new SelloAutoOrderBooking();
            NotifySettings = new NotifySettings();
        }

        #region --- Properties ---

        public override string GateName => "Rozliczanie zamówień w Sello";
        public override string GateVer => "4.9";

        #endregion

        #region --- Public methods ---

        /// <summary>
        /// Runs the base initialisation first, then shares this instance's settings object with the
        /// booking object. Later edits to NotifySettings are seen there without another assignment,
        /// but replacing NotifySettings with a new object leaves the booking object on the old one.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            _iAutoOrderBooking.BookingRules = NotifySettings;
            LoggingEnabled = NotifySettings.LogDebug;
        }
        /// <summary>
        /// Opens the settings dialog with this instance. Only on OK does it rebuild the connection
        /// string, reload orders, refresh the logging flag and signal _areHaveWorkToDo; on any
        /// other result none of these steps run. SetConnStr has to come before LoadOrders, which
        /// opens its connections with _connStr.
        /// </summary>
        public override void Configure(object o)
        {
            using (var f = new FormNotifySettings(this))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetConnStr();
                    LoadOrders();
                    LoggingEnabled = NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }

        /// <summary>
        /// Read by every query for its timeout, date window and filter flags.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Builds the connection string, stores it in _connStr, passes it with the command timeout
        /// to the booking object and returns it. Example: Host srv, Database db, TimeoutConn 30 and
        /// empty login and password give Server=srv;Database=db;Connection
        /// Timeout=30;Trusted_Connection=True;.
        /// </summary>
        public override string SetConnStr()
        {
            _connStr = $"Server={NotifySettings.Host};Database={NotifySettings.Database};Connection Timeout={NotifySettings.TimeoutConn};";
            // Integrated Windows authentication is chosen only when both Login and Password are
            // empty. If just one is empty, the else branch still writes User Id and Password, one
            // of them blank.
            if (NotifySettings.Login == string.Empty && NotifySettings.Password == string.Empty)
            {
                _connStr += "Trusted_Connection=True;";
            }
            else
            {
                _connStr += $"User Id={NotifySettings.Login};Password={NotifySettings.Password};";
            }
            _iAutoOrderBooking.SetConnectivityData(_connStr, NotifySettings.TimeoutCmd, "");
            return _connStr;
        }

        /// <summary>
        /// Rebuilds the connection string from the current settings, opens a connection and runs a
        /// count over tr__Transaction. The count is discarded, so success means only that the
        /// server, database, credentials and table were reachable within the timeouts. Any
        /// exception ends in a message box carrying the error text and the connection string.
        /// </summary>
        public void TestConnection()
        {
            SetConnStr();
            try
            {
                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.TimeoutCmd;
                    cmd.CommandText = "SELECT COUNT(*) FROM [tr__Transaction]";
                    cmd.ExecuteNonQuery();
                    MsgBox("Połączenie ustanowione pomyślnie.");
                }
            }
            catch (Exception ex)
            {
                MsgBox("Błąd połączenia z programem Sello." + Environment.NewLine + ex.Message + Environment.NewLine + _connStr);
            }
        }

        /// <summary>
        /// The cast holds while _iAutoOrderBooking still refers to the SelloAutoOrderBooking the
        /// constructor created. Any exception is logged and turned into an empty list, so callers
        /// get a list instead of an exception.
        /// </summary>
        public List<IAutoOrderBooking.Section> GetOrderStates()
        {
            try
            {
                return ((SelloAutoOrderBooking)_iAutoOrderBooking).GetOrderStates();
            }
            catch (Exception ex)
            {
                LogEx(ex, "Błąd podczas pobierania statusów zamówień.");
            }
            return new List<IAutoOrderBooking.Section>();
        }

        /// <summary>
        /// Reads the database-level extended property named wer. With every argument of
        /// fn_listextendedproperty left at default, the function lists properties of the database
        /// itself. Returns an empty string when no such property exists or its value is not a
        /// string. The caller owns conn and must have opened it already.
        /// </summary>
        private string GetDBVersion(SqlConnection conn)
        {
            string wer = "";

            var cmd = conn.CreateCommand();

            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
SELECT CONVERT(sysname, value) as wer FROM ::fn_listextendedproperty( default, default, default, default, default, default, default ) WHERE name = 'wer'
";
            using (SqlDataReader sqlReader = cmd.ExecuteReader())
                if (sqlReader.Read())
                    wer = (sqlReader["wer"] as string) ?? "";
            return wer;
        }

        /// <summary>
        /// Resets _ordersList, checks the schema version, then runs the auction and non-auction
        /// queries on one connection. It maps each row to an Order, runs FixCustomerLastname on
        /// every order and merges both lists. An exception that escapes the inner handlers is
        /// logged by the outer catch, and _ordersList stays the empty list created at the start.
        /// </summary>
        protected override void LoadOrders()
        {
            try
            {
                _ordersList = new List<IAutoOrderBooking.Order>();
                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();

                    // The version is read as dot-separated numbers: 1.44 and 0.50 pass, while 1.45
                    // and 2.0 call ThrowUnknownDatabaseVersion. A bare 1 has no second part, so
                    // czesciWersji[1] is out of range, and an empty or non-numeric part makes
                    // int.Parse throw; both end in the outer catch.
                    var wer = GetDBVersion(conn);
                    var czesciWersji = wer.Split(new string[] { "." }, StringSplitOptions.None);
                    if (int.Parse(czesciWersji[0]) > 1)
                        ThrowUnknownDatabaseVersion(wer.ToString());
                    if (int.Parse(czesciWersji[0]) == 1)
                        if (int.Parse(czesciWersji[1]) > 44)
                            ThrowUnknownDatabaseVersion(wer.ToString());
                }

                GetOrderStates();
                // Because the lists are cleared here, a mapping failure below that happens before
                // its assignment leaves that list empty rather than holding orders from the
                // previous run.
                _auctionOrders.Clear();
                _nonAuctionOrders.Clear();

                LogMsg("Pobieranie informacji o nieopłaconych transakcjach", false);
                // A second connection serves both queries; the first was closed by its using block
                // after the version check.
                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();


                    //Aukcje

                    var cmd1 = conn.CreateCommand();
                    cmd1.CommandTimeout = NotifySettings.TimeoutCmd;
                    // Selects transactions linked to an auction that are unpaid, have no
                    // remittance, have tr_Grouped and tr_Group both 0, and were created after the
                    // window start. Pay-on-delivery rows are kept only when @PaidOnDelivery is 1.
                    // The email join keeps a customer's default address, or rows for customers
                    // with no address at all, so customers whose addresses are all non-default
                    // drop out. A transaction with several packages yields one row per package.
                    cmd1.CommandText = @"
SELECT 
    c.cs_Nick, 
    c.cs_Name, 
    c.cs_Company,
    a.au_Number, 
    t.tr_Payment, 
    t.tr_PayOnDelivery, 
    t.tr_Id, 
    t.tr_CreationDate, 
    t.tr_Source, 
    REPLACE(p.pc_Document,' ','') AS pc_Document, 
    ce.ce_email,
    t.tr_Complete
FROM 
((tr__Transaction t 
INNER JOIN cs__Customer c 
    ON c.cs_Id=t.tr_CustomerId 
LEFT OUTER JOIN cs_CustEmail ce 
    ON ce.ce_CustomerId=c.cs_Id) 
INNER JOIN au__Auction a
    ON a.au_Id=t.tr_AuctionId)
LEFT OUTER JOIN pc__Package p 
    ON t.tr_Id=p.pc_TransId
WHERE 
    (t.tr_Paid=0)
AND 
    (t.tr_PayOnDelivery=0 OR @PaidOnDelivery=1) 
AND 
    (tr_Grouped=0) 
AND 
    (tr_Group=0) 
AND 
    (t.tr_Remittance IS NULL)
AND 
    (ce.ce_default=1 OR ce.ce_email IS NULL)
AND 
    (t.tr_CreationDate > @dateTimeSince)
ORDER BY 
    t.tr_Id
";
                    // The window starts at midnight today minus BookingPeriodInDays, and the query
                    // compares with a strict greater-than. With 7 days, a transaction created
                    // exactly at midnight seven days ago is excluded, and one created a second
                    // later is included.
                    cmd1.Parameters.Add("@dateTimeSince", SqlDbType.DateTime).Value = DateTime.Today.AddDays(-1 * NotifySettings.BookingPeriodInDays);
                    // The bool setting is sent as a bit, so the SQL test @PaidOnDelivery=1 is true
                    // only when BookPayOnDeliveryOrders is true.
                    cmd1.Parameters.AddWithValue("@PaidOnDelivery", NotifySettings.BookPayOnDeliveryOrders);

                    using (SqlDataReader reader = cmd1.ExecuteReader())
                    {
                        try
                        {
                            // ToList reads the reader row by row. Customer and CustomerLastname
                            // both start from cs_Name and are passed to FixCustomerLastname later.
                            // Id and OrderStatus are integer columns turned into text, and
                            // OrderComment is set to an empty string.
                            _auctionOrders = reader.Cast<IDataRecord>().Select(s => new IAutoOrderBooking.Order()
                            {
                                Id = s.GetValueOrDefault<int>("tr_Id").ToString(),
                                Customer = s.GetValueOrDefault<string>("cs_Name") ?? string.Empty,
                                CustomerNick = s.GetValueOrDefault<string>("cs_Nick") ?? string.Empty,
                                CustomerLastname = s.GetValueOrDefault<string>("cs_Name") ?? string.Empty,
                                CustomerCompany = s.GetValueOrDefault<string>("cs_Company") ?? string.Empty,
                                OrderNumber = s.GetValueOrDefault<string>("au_Number") ?? string.Empty,
                                OrderValue = Convert.ToDecimal(s.GetValueOrDefault<object>("tr_Payment")),
                                PayOnDelivery = s.GetValueOrDefault<bool>("tr_PayOnDelivery"),
                                CreateDate = s.GetValueOrDefault<DateTime>("tr_CreationDate"),
                                OrderItem = s.GetValueOrDefault<string>("tr_Source") ?? string.Empty,
                                DeliveryNumber = s.GetValueOrDefault<string>("pc_Document") ?? string.Empty,
                                CustomerEmail = s.GetValueOrDefault<string>("ce_email") ?? string.Empty,
                                OrderStatus = s.GetValueOrDefault<int>("tr_Complete").ToString() ?? string.Empty,
                                OrderComment = string.Empty,
                            }).ToList();
                        }
                        catch (Exception ex)
                        {
                            // If the result had rows, the values of the row the reader is
                            // positioned on are joined with | and shown with the error text, and
                            // loading continues with the non-auction query. With no rows, the
                            // exception is rethrown to the outer catch, which logs it and abandons
                            // the whole load.
                            if (reader.HasRows)
                            {
                                var arr = new object[reader.FieldCount];
                                reader.GetValues(arr);
                                MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", arr.Select(x => x.ToString()).ToArray()) + Environment.NewLine + ex.Message);
                            }
                            else
                                throw;
                        }
                    }
                    LogMsg($"Ilość transakcji aukcyjnych: {_auctionOrders.Count}", false);

                    //Bez aukcji

                    var cmd2 = conn.CreateCommand();
                    cmd2.CommandTimeout = NotifySettings.TimeoutCmd;
                    // Returns the same columns as the auction query, with au_Number as a NULL
                    // column so that one mapping serves both queries. It keeps transactions whose
                    // tr_AuctionId matches no auction, which makes the two result sets disjoint.
                    // Besides rows with tr_Grouped and tr_Group both 0, it admits rows with
                    // tr_Group=1 and tr_Grouped=0 when @ProcessGroup is 1. The other filters match
                    // the auction query.
                    cmd2.CommandText = @"
SELECT 
    c.cs_Nick, 
    c.cs_Name, 
    c.cs_Company,
    NULL AS au_Number,
    t.tr_Payment, 
    t.tr_PayOnDelivery, 
    t.tr_Id, 
    t.tr_CreationDate, 
    t.tr_Source, 
    REPLACE(p.pc_Document,' ','') AS pc_Document, 
    ce.ce_email,
    t.tr_Complete
FROM 
(tr__Transaction t 
INNER JOIN cs__Customer c 
ON c.cs_Id=t.tr_CustomerId 
LEFT OUTER JOIN cs_CustEmail ce 
    ON ce.ce_CustomerId=c.cs_Id) 
LEFT OUTER JOIN pc__Package p 
    ON t.tr_Id=p.pc_TransId
WHERE 
    (t.tr_Paid=0) 
AND 
    (t.tr_PayOnDelivery=0 OR @PaidOnDelivery=1) 
AND 
    ((tr_Grouped=0 AND tr_Group=0) OR (tr_Grouped=0 AND tr_Group=1 AND @ProcessGroup=1)) 
AND 
    (t.tr_Remittance IS NULL)
AND 
    (ce.ce_default=1 OR ce.ce_email IS NULL)
AND 
    (t.tr_CreationDate > @dateTimeSince)
AND 
    NOT EXISTS(SELECT NULL FROM au__Auction a WHERE a.au_Id=t.tr_AuctionId )
ORDER BY 
    t.tr_Id
";
                    cmd2.Parameters.Add("@dateTimeSince", SqlDbType.DateTime).Value = DateTime.Today.AddDays(-1 * NotifySettings.BookingPeriodInDays);
                    cmd2.Parameters.AddWithValue("@PaidOnDelivery", NotifySettings.BookPayOnDeliveryOrders);
                    // ProcessGroupOfTransactions feeds only this query; the auction query excludes
                    // tr_Group=1 rows whatever this setting holds.
                    cmd2.Parameters.AddWithValue("@ProcessGroup", NotifySettings.ProcessGroupOfTransactions);
                    using (SqlDataReader reader = cmd2.ExecuteReader())
                    {
                        try
                        {
                            _nonAuctionOrders = reader.Cast<IDataRecord>().Select(s => new IAutoOrderBooking.Order()
                            {
                                Id = s.GetValueOrDefault<int>("tr_Id").ToString(),
                                Customer = s.GetValueOrDefault<string>("cs_Name") ?? string.Empty,
                                CustomerNick = s.GetValueOrDefault<string>("cs_Nick") ?? string.Empty,
                                CustomerLastname = s.GetValueOrDefault<string>("cs_Name") ?? string.Empty,
                                CustomerCompany = s.GetValueOrDefault<string>("cs_Company") ?? string.Empty,
                                OrderNumber = s.GetValueOrDefault<string>("au_Number") ?? string.Empty,
                                OrderValue = Convert.ToDecimal(s.GetValueOrDefault<object>("tr_Payment")),
                                PayOnDelivery = s.GetValueOrDefault<bool>("tr_PayOnDelivery"),
                                CreateDate = s.GetValueOrDefault<DateTime>("tr_CreationDate"),
                                OrderItem = s.GetValueOrDefault<string>("tr_Source") ?? string.Empty,
                                DeliveryNumber = s.GetValueOrDefault<string>("pc_Document") ?? string.Empty,
                                CustomerEmail = s.GetValueOrDefault<string>("ce_email") ?? string.Empty,
                                OrderStatus = s.GetValueOrDefault<int>("tr_Complete").ToString() ?? string.Empty,
                                OrderComment = string.Empty,
                            }).ToList();
                        }
                        catch (Exception ex)
                        {
                            // Shows the failing row's values with the error and carries on, so
                            // _nonAuctionOrders keeps the empty list cleared above.
                            var arr = new object[reader.FieldCount];
                            reader.GetValues(arr);
                            MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", arr.Select(x => x.ToString()).ToArray()) + Environment.NewLine + ex.Message);
                        }
                    }
                    LogMsg($"Ilość transakcji nieaukcyjnych lub zgrupowanych: {_nonAuctionOrders.Count}", false);
                }

                // FixCustomerLastname runs on each order of both lists before the merge, so orders
                // from either query get the same treatment.
                foreach (var order in _auctionOrders)
                    IAutoOrderBooking.AutoOrderBooking.FixCustomerLastname(order);
                foreach (var order in _nonAuctionOrders)
                    IAutoOrderBooking.AutoOrderBooking.FixCustomerLastname(order);

                // Union yields the auction orders first and then the non-auction ones. It drops
                // any order that equals one already taken under Order's equality, within a list as
                // well as across the two.
                _ordersList = _auctionOrders.Union(_nonAuctionOrders).ToList();
            }
            catch (Exception ex)
            {
                LogEx(ex, "Błąd odczytu informacji o tranakacjach z bazy Sello.");
            }
        }

        /// <summary>
        /// Delegates to the base implementation with this gate's settings and booking object, the
        /// same pair that Init linked.
        /// </summary>
        protected override void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Reads nothing while no database name is configured. Otherwise it moves new transactions
        /// into the awaiting queue and reloads orders only when that queue is not empty, so idle
        /// cycles skip every database query.
        /// </summary>
        protected override void LoadTransactionsAndOrders()
        {
            if (!String.IsNullOrEmpty(NotifySettings.Database))
            {
                MoveNewTransactionsToAwaitingQueue();
                if (_awaitingTransactionsList.Count > 0)
                    LoadOrders();
            }
        }

        /// <summary>
        /// Forwards subscriptions made through INotify.INotify to the class's own ExceptionOccurred
        /// event, so handlers attached either way share one invocation list.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                ExceptionOccurred += value;
            }

            remove
            {
                ExceptionOccurred -= value;
            }
        }

        /// <summary>
        /// Forwards subscriptions the same way, for PostToastNotification.
        /// </summary>
        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                PostToastNotification += value;
            }

            remove
            {
                PostToastNotification -= value;
            }
        }

        /// <summary>
        /// Stays empty until SetConnStr runs; TestConnection and LoadOrders open connections with
        /// whatever it holds at call time.
        /// </summary>
        private string _connStr = string.Empty;

        #endregion
    }

    /// <summary>
    /// Holds the connection values declared here and implements IBookingRules. Each explicit
    /// property forwards to a member of the same name inherited from NotifySettingsBase, so the
    /// booking object reads and writes the same storage as code holding this class.
    /// </summary>
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IAutoOrderBooking.Interface.IBookingRules
    {
        /// <summary>
        /// On top of the base constructor, it sets defaults: tr_Group=1 rows off, marking as paid
        /// on, and a processed-comment template made of space-separated placeholder words.
        /// </summary>
        public NotifySettings() : base()
        {
            TransactionProcessedComment = "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";
            ProcessGroupOfTransactions = false;
            MarkTransactionAsPaid = true;
        }

        #region --- Public Properties ---

        /// <summary>
        /// The connection fields default to empty strings, so an unconfigured instance yields
        /// Server=;Database=; with integrated authentication.
        /// </summary>
        private string host = string.Empty;
        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        private string database = string.Empty;
        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        private string login = string.Empty;
        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        private string password = string.Empty;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool ProcessGroupOfTransactions { get; set; }

        /// <summary>
        /// In seconds; applied as CommandTimeout to every query and passed to the booking object by
        /// SetConnStr.
        /// </summary>
        private int timeoutCmd = 60;
        public int TimeoutCmd
        {
            get { return timeoutCmd; }
            set { timeoutCmd = value; }
        }

        /// <summary>
        /// In seconds; written into the connection string as Connection Timeout.
        /// </summary>
        private int timeoutConn = 30;
        public int TimeoutConn
        {
            get { return timeoutConn; }
            set { timeoutConn = value; }
        }

        /// <summary>
        /// Explicit implementations are reachable only through an IBookingRules reference. Each
        /// getter and setter reads or writes the inherited member directly, with no validation or
        /// conversion.
        /// </summary>
        bool IBookingRules.BookByCustomerNameOrNick
        {
            get
            {
                return BookByCustomerNameOrNick;
            }

            set
            {
                BookByCustomerNameOrNick = value;
            }
        }

        bool IBookingRules.BookByCustomerLastname
        {
            get
            {
                return BookByCustomerLastname;
            }

            set
            {
                BookByCustomerLastname = value;
            }
        }

        bool IBookingRules.BookByDeliveryNumber
        {
            get
            {
                return BookByDeliveryNumber;
            }

            set
            {
                BookByDeliveryNumber = value;
            }
        }

        bool IBookingRules.BookByCustomerEmail
        {
            get
            {
                return BookByCustomerEmail;
            }

            set
            {
                BookByCustomerEmail = value;
            }
        }

        bool IBookingRules.BookOnlyIfOrderNumberIsProvided
        {
            get
            {
                return BookOnlyIfOrderNumberIsProvided;
            }

            set
            {
                BookOnlyIfOrderNumberIsProvided = value;
            }
        }

        bool IBookingRules.BookOnlyIfCustomerLastnameIsProvided
        {
            get
            {
                return BookOnlyIfCustomerLastnameIsProvided;
            }

            set
            {
                BookOnlyIfCustomerLastnameIsProvided = value;
            }
        }

        bool IBookingRules.BookByOrderNumber
        {
            get
            {
                return BookByOrderNumber;
            }

            set
            {
                BookByOrderNumber = value;
            }
        }

        string IBookingRules.RequiredOrderNumberPrefix
        {
            get
            {
                return RequiredOrderNumberPrefix;
            }

            set
            {
                RequiredOrderNumberPrefix = value;
            }
        }

        string IBookingRules.AllowedOrderNumberPrefixes
        {
            get
            {
                return AllowedOrderNumberPrefixes;
            }

            set
            {
                AllowedOrderNumberPrefixes = value;
            }
        }

        bool IBookingRules.BookByOrderInvoiceNumber
        {
            get
            {
                return BookByOrderInvoiceNumber;
            }

            set
            {
                BookByOrderInvoiceNumber = value;
            }
        }

        string IBookingRules.OrderInvoiceNumberFieldName
        {
            get
            {
                return OrderInvoiceNumberFieldName;
            }

            set
            {
                OrderInvoiceNumberFieldName = value;
            }
        }

        bool IBookingRules.BookByCustomIdentifier
        {
            get
            {
                return BookByCustomIdentifier;
            }

            set
            {
                BookByCustomIdentifier = value;
            }
        }

        string IBookingRules.CustomFieldName
        {
            get
            {
                return CustomFieldName;
            }

            set
            {
                CustomFieldName = value;
            }
        }

        string IBookingRules.CustomIdentifierFormat
        {
            get
            {
                return CustomIdentifierFormat;
            }

            set
            {
                CustomIdentifierFormat = value;
            }
        }

        bool IBookingRules.BookByCustomerNameOrNick2
        {
            get
            {
                return BookByCustomerNameOrNick2;
            }

            set
            {
                BookByCustomerNameOrNick2 = value;
            }
        }

        bool IBookingRules.BookByCustomerLastname2
        {
            get
            {
                return BookByCustomerLastname2;
            }

            set
            {
                BookByCustomerLastname2 = value;
            }
        }

        bool IBookingRules.BookByDeliveryNumber2
        {
            get
            {
                return BookByDeliveryNumber2;
            }

            set
            {
                BookByDeliveryNumber2 = value;
            }
        }

        /// <summary>
        /// The query window reads the class member that this forwards to, so a value of 0 limits
        /// both queries to transactions created after midnight today.
        /// </summary>
        int IBookingRules.BookingPeriodInDays
        {
            get
            {
                return BookingPeriodInDays;
            }

            set
            {
                BookingPeriodInDays = value;
            }
        }

        decimal IBookingRules.ToleranceBelow
        {
            get
            {
                return ToleranceBelow;
            }

            set
            {
                ToleranceBelow = value;
            }
        }

        decimal IBookingRules.ToleranceAbove
        {
            get
            {
                return ToleranceAbove;
            }

            set
            {
                ToleranceAbove = value;
            }
        }

        bool IBookingRules.BookOnOrderValue
        {
            get
            {
                return BookOnOrderValue;
            }

            set
            {
                BookOnOrderValue = value;
            }
        }

        bool IBookingRules.ConvertOrderValueIntoPLNCurrency
        {
            get
            {
                return ConvertOrderValueIntoPLNCurrency;
            }

            set
            {
                ConvertOrderValueIntoPLNCurrency = value;
            }
        }

        bool IBookingRules.BookOnlyConfirmedOrders
        {
            get
            {
                return BookOnlyConfirmedOrders;
            }

            set
            {
                BookOnlyConfirmedOrders = value;
            }
        }

        bool IBookingRules.BookPayOnDeliveryOrders
        {
            get
            {
                return BookPayOnDeliveryOrders;
            }

            set
            {
                BookPayOnDeliveryOrders = value;
            }
        }

        string IBookingRules.PayOnDeliveryOrderStatus
        {
            get
            {
                return PayOnDeliveryOrderStatus;
            }

            set
            {
                PayOnDeliveryOrderStatus = value;
            }
        }

        bool IBookingRules.IgnoreToleranceWhenPaidOnDelivery
        {
            get
            {
                return IgnoreToleranceWhenPaidOnDelivery;
            }

            set
            {
                IgnoreToleranceWhenPaidOnDelivery = value;
            }
        }

        bool IBookingRules.IncreaseTransportCost
        {
            get
            {
                return IncreaseTransportCost;
            }

            set
            {
                IncreaseTransportCost = value;
            }
        }

        /// <summary>
        /// The constructor sets this to true by default.
        /// </summary>
        bool IBookingRules.MarkTransactionAsPaid
        {
            get
            {
                return MarkTransactionAsPaid;
            }

            set
            {
                MarkTransactionAsPaid = value;
            }
        }

        string IBookingRules.PaidFlagName
        {
            get
            {
                return PaidFlagName;
            }

            set
            {
                PaidFlagName = value;
            }
        }

        string IBookingRules.PaidStatusName
        {
            get
            {
                return PaidStatusName;
            }

            set
            {
                PaidStatusName = value;
            }
        }

        bool IBookingRules.AutoAcceptPayment
        {
            get
            {
                return AutoAcceptPayment;
            }

            set
            {
                AutoAcceptPayment = value;
            }
        }

        string IBookingRules.PaymentMethodName
        {
            get
            {
                return PaymentMethodName;
            }

            set
            {
                PaymentMethodName = value;
            }
        }

        string IBookingRules.PaymentDataFormat
        {
            get
            {
                return PaymentDataFormat;
            }

            set
            {
                PaymentDataFormat = value;
            }
        }

        bool IBookingRules.BookUnrecognizedPayments
        {
            get
            {
                return BookUnrecognizedPayments;
            }

            set
            {
                BookUnrecognizedPayments = value;
            }
        }

        bool IBookingRules.CreateInvoice
        {
            get
            {
                return CreateInvoice;
            }

            set
            {
                CreateInvoice = value;
            }
        }

        bool IBookingRules.SendMail
        {
            get
            {
                return SendMail;
            }

            set
            {
                SendMail = value;
            }
        }

        string IBookingRules.BookedOrderExternalNoteTemplate
        {
            get
            {
                return BookedOrderExternalNoteTemplate;
            }

            set
            {
                BookedOrderExternalNoteTemplate = value;
            }
        }

        string IBookingRules.BookedOrderStatusCommentTemplate
        {
            get
            {
                return BookedOrderStatusCommentTemplate;
            }

            set
            {
                BookedOrderStatusCommentTemplate = value;
            }
        }

        string IBookingRules.BookedOrderPaymentCommentTemplate
        {
            get
            {
                return BookedOrderPaymentCommentTemplate;
            }

            set
            {
                BookedOrderPaymentCommentTemplate = value;
            }
        }

        string IBookingRules.AssignTransactionGroupName
        {
            get
            {
                return AssignTransactionGroupName;
            }

            set
            {
                AssignTransactionGroupName = value;
            }
        }

        string IBookingRules.AssignTransactionStatusName
        {
            get
            {
                return AssignTransactionStatusName;
            }

            set
            {
                AssignTransactionStatusName = value;
            }
        }

        /// <summary>
        /// Exposes to the booking object the template that the constructor fills with
        /// space-separated placeholder words.
        /// </summary>
        string IBookingRules.TransactionProcessedComment
        {
            get
            {
                return TransactionProcessedComment;
            }

            set
            {
                TransactionProcessedComment = value;
            }
        }

        /// <summary>
        /// Like the others in this region, a pass-through that holds no field of its own.
        /// </summary>
        bool IBookingRules.CourierCODIgnoreTransferAmount
        {
            get
            {
                return CourierCODIgnoreTransferAmount;
            }

            set
            {
                CourierCODIgnoreTransferAmount = value;
            }
        }
        #endregion  
    }
}
