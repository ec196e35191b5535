/*
 * Reads unpaid transactions from an EasyUploader Firebird database and hands them to the
 * order-booking logic of the base class. SetConnStr turns the host, database, login and timeout
 * settings into a Firebird connection string and passes it to the booking object. Configure,
 * TestConnection and GetOrderStates call SetConnStr before connecting, while LoadOrders only reads
 * the stored string. LoadOrders checks the database version, runs one query for auction
 * transactions and one for non-auction or grouped ones, and merges both lists into _ordersList.
 * LoadTransactionsAndOrders triggers that reload, and PerformSendNotify passes the settings and
 * booking object to the shared send routine.
 */
using dorvaRel.ORM.Helpers;
using FirebirdSql.Data.FirebirdClient;
using IAccount;
using IAutoOrderBooking;
using INotify;
using INotify.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;

namespace dorvaRel
{
    /// <summary>
    /// The order lists, the booking object and the _areHaveWorkToDo handle it uses come from
    /// SaleManagerBookingNotifyBase; the two INotify events at the end are forwarded to that base's
    /// own events.
    /// </summary>
    public class NotifyEasyUploader : SaleManagerBookingNotifyBase, INotify4
    {
        //Connecting to EasyUploader data base
        private string _connStr = "";

        /// <summary>
        /// Creates the booking object and the settings object separately; Init later links them by
        /// handing the settings to the booking object as its rules.
        /// </summary>
        public NotifyEasyUploader()
        {
            _iAutoOrderBooking = new EasyUploaderAutoOrderBooking();
            NotifySettings = new NotifySettings();
        }

        public override string GateName
        {
            get { return "Rozliczanie zamówień w EasyUploader"; }
        }

        public override string GateVer
        {
            get { return "3.2"; }
        }

        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            // The booking object gets the same NotifySettings instance this gate reads from,
            // rather than a separate set of rules.
            _iAutoOrderBooking.BookingRules = NotifySettings;
            LoggingEnabled = NotifySettings.LogDebug;
        }

        /// <summary>
        /// After the dialog closes with OK, the connection string is rebuilt before LoadOrders
        /// runs, because LoadOrders uses _connStr as stored. _areHaveWorkToDo is set only after the
        /// orders are reloaded and logging is updated.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //refreshing orders
                    SetConnStr();
                    LoadOrders();

                    LoggingEnabled = NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Host may carry a port after a colon: "dbserver:3050" gives DataSource dbserver and Port
        /// 3050, while "dbserver" leaves the builder's default port. Only the first two parts of
        /// the split are used. A non-numeric port makes int.Parse throw to the caller. An empty
        /// login or password is replaced by a fixed default.
        /// </summary>
        public override string SetConnStr()
        {
            FbConnectionStringBuilder scb = new FbConnectionStringBuilder();
            string[] ss = NotifySettings.Host.Split(new string[] { ":" }, StringSplitOptions.None);
            scb.DataSource = ss[0];
            if (ss.Length > 1)
                scb.Port = int.Parse(ss[1]);
            scb.Database = NotifySettings.Database;
            scb.UserID = NotifySettings.Login == "" ? "SYSDBA" : NotifySettings.Login;
            scb.Password = NotifySettings.Password == "" ? "masterkey" : NotifySettings.Password;
            scb.ConnectionTimeout = NotifySettings.TimeoutConn;
            _connStr = scb.ConnectionString;
            // The booking object receives the same connection string and command timeout, so it
            // connects to the same database as this class.
            _iAutoOrderBooking.SetConnectivityData(_connStr, NotifySettings.TimeoutCmd, "");
            return _connStr;
        }

        /// <summary>
        /// The COUNT query runs through ExecuteNonQuery, so its result is discarded. Only the fact
        /// that it executes without an exception counts as a successful connection.
        /// </summary>
        public void TestConnection()
        {
            SetConnStr();
            try
            {
                using (FbConnection conn = new FbConnection(_connStr))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.TimeoutCmd;
                    cmd.CommandText = $"SELECT COUNT(*) FROM TRANSAKCJE";
                    cmd.ExecuteNonQuery();
                    MsgBox("Połączenie ustanowione pomyślnie.");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad port in SetConnStr, ends up here, because
                // SetConnStr is called before the try.
                MsgBox("Błąd połączenia z programem EasyUploader." + Environment.NewLine + ex.Message + Environment.NewLine + _connStr);
            }
        }

        /// <summary>
        /// Maps each row of TRANS_SEKCJE to a Section, and a null ID becomes "0". IsPaid is always
        /// false. On any error the exception is logged and an empty list is returned, so callers
        /// never receive null.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            try
            {
                SetConnStr();
                using (var conn = new FbConnection(_connStr))
                {
                    conn.Open();

                    FbCommand cmd = conn.CreateCommand();
                    FbCommand sectionsCommand = conn.CreateCommand();
                    sectionsCommand.CommandTimeout = NotifySettings.TimeoutCmd;
                    sectionsCommand.CommandText = $@"
SELECT 
ID, 
SEKCJA
FROM
TRANS_SEKCJE
";

                    using (FbDataReader r = sectionsCommand.ExecuteReader())
                    {
                        return r.Cast<IDataRecord>()
                             .Select(s => new Section()
                             {
                                 Caption = s.GetValueOrDefault<string>("SEKCJA"),
                                 Id = s.GetValueOrDefault<int?>("ID").GetValueOrDefault().ToString(),
                                 IsPaid = false,
                             })
                             .ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                LogEx(ex, "Błąd odczytu ustawień sekcji z programu EasyUploader.");
            }

            return new List<Section>();
        }

        /// <summary>
        /// Takes the first DB_WERSJA row whose DB_TYP is 'EU'. It returns an empty string when
        /// there is no such row or the value is not a string.
        /// </summary>
        private string GetDBVersion(FbConnection conn)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = $@"
SELECT FIRST 1
    DB_WERSJA
FROM 
    DANE_BAZY
WHERE
    DB_TYP = 'EU'
";
            return (cmd.ExecuteScalar() as string) ?? "";
        }

        /// <summary>
        /// Loading unpaid orders and preparing the internal list of orders
        /// </summary>
        protected override void LoadOrders()
        {
            try
            {
                using (FbConnection conn = new FbConnection(_connStr))
                {
                    conn.Open();
                    string dbVersionString = GetDBVersion(conn);
                    // Versions are accepted up to major 3, minor 71: "3.71" passes, while "3.72"
                    // and "4.0" go to ThrowUnknownDatabaseVersion. An empty version or one without
                    // a dot ("3") makes int.Parse or the [1] index throw. The outer catch then
                    // logs it, and the old lists are kept, because they are cleared only after
                    // this check.
                    string[] dbVersion = dbVersionString.Split('.');

                    if (int.Parse(dbVersion[0]) > 3)
                        ThrowUnknownDatabaseVersion(dbVersionString.ToString());
                    if (int.Parse(dbVersion[0]) == 3 && int.Parse(dbVersion[1]) > 71)
                        ThrowUnknownDatabaseVersion(dbVersionString.ToString());
                }

                // Both lists are emptied before they are reloaded. If a mapping below fails, the
                // cleared list stays, because the assignment never happens.
                _auctionOrders.Clear();
                _nonAuctionOrders.Clear();

                LogMsg("Pobieranie informacji o nieopłaconych transakcjach", false);
                using (FbConnection conn = new FbConnection(_connStr))
                {
                    conn.Open();
                    FbCommand cmdAuctionOrders = conn.CreateCommand();
                    cmdAuctionOrders.CommandTimeout = NotifySettings.TimeoutCmd;
                    // Auction rows need an auction number, a zero GRUPA_UKRYJ and no group ids. A
                    // row counts as unpaid when it has no payment date and a null or zero paid
                    // amount. Rows whose shipping form contains 'POBR' are flagged as
                    // pay-on-delivery and are kept only when @PaidOnDelivery is 1. The payment is
                    // the amount plus the shipping cost (0 when null), rounded to 2 places.
                    cmdAuctionOrders.CommandText = $@"
SELECT 
t.ID AS tr_Id, 
c.KL_LOGIN AS cs_Nick, 
c.KL_DK_IMIENAZW AS cs_Name, 
t.NR_AUKCJI AS au_Number, 
ROUND(t.KWOTA + iif( p.KOSZT_WYSYLKI IS NULL, 0.00, p.KOSZT_WYSYLKI),2) AS tr_Payment, 
iif(UPPER(p.FORMA_WYSYLKI) LIKE '%POBR%', 1, 0) AS tr_PayOnDelivery,
t.DATA_ZAKUPU AS tr_CreationDate, 
t.TYTUL_AUKCJI AS tr_Source,
p.NR_NADANIA AS pc_Document,
c.KL_DK_EMAIL AS ce_email,
t.ID_SEKCJA AS tr_Complete
FROM TRANSAKCJE t INNER JOIN TRANS_KLIENCI c ON (c.ID_KLIENT=t.ID_KLIENT) AND (c.SERWIS=t.SERWIS)
INNER JOIN TRANS_WPLATA w ON w.ID_TRANS=t.ID
INNER JOIN TRANS_WYSYLKA p ON t.ID=p.ID_TRANS
WHERE 
(t.DATA_ZAKUPU > @dateTimeSince)  
AND ((t.NR_AUKCJI IS NOT NULL) AND (t.NR_AUKCJI != ''))
AND (w.DATA_WPLATY IS NULL OR w.DATA_WPLATY='') 
AND (UPPER(p.FORMA_WYSYLKI) NOT LIKE '%POBR%' OR ((UPPER(p.FORMA_WYSYLKI) LIKE '%POBR%') AND @PaidOnDelivery=1))
AND ((t.GRUPA_UKRYJ='0') AND ((t.GRUPA_IDS='') OR (t.GRUPA_IDS IS NULL)) )
AND (w.KWOTA_WPLATY IS NULL OR w.KWOTA_WPLATY=0) 
ORDER BY t.ID
";
                    // The cutoff is today minus BookingPeriodInDays, passed as a yyyy-MM-dd string
                    // and compared with a strict greater-than. With a period of 7, only purchases
                    // after the day seven days ago are read.
                    cmdAuctionOrders.Parameters.AddWithValue("@dateTimeSince", DateTime.Today.AddDays(-1 * NotifySettings.BookingPeriodInDays).ToString("yyyy-MM-dd"));
                    cmdAuctionOrders.Parameters.AddWithValue("@PaidOnDelivery", NotifySettings.BookPayOnDeliveryOrders);

                    using (FbDataReader r = cmdAuctionOrders.ExecuteReader())
                    {
                        try
                        {
                            // Customer and CustomerLastname both take cs_Name here, and
                            // FixCustomerLastname adjusts the last name after both readers are
                            // closed. CreateDate parses only the first 10 characters as
                            // yyyy-MM-dd, and a shorter value makes Remove throw. OrderStatus
                            // holds the section id as text. PayOnDelivery is true for any nonzero
                            // flag.
                            _auctionOrders =
                                r.Cast<IDataRecord>()
                                .Select(s => new Order()
                                {
                                    Id = s.GetValueOrDefault<int>("tr_Id").ToString(),
                                    Customer = s.GetValueOrDefault<string>("cs_Name") ?? String.Empty,
                                    CustomerNick = s.GetValueOrDefault<string>("cs_Nick") ?? String.Empty,
                                    CustomerLastname = s.GetValueOrDefault<string>("cs_Name") ?? String.Empty,
                                    OrderNumber = s.GetValueOrDefault<string>("au_Number") ?? String.Empty,
                                    OrderValue = EasyUploaderAutoOrderBooking.FixDecimal(Convert.ToDecimal((s.GetValueOrDefault<object>("tr_Payment")))),
                                    PayOnDelivery = s.GetValueOrDefault<int>("tr_PayOnDelivery") == 0 ? false : true,
                                    CreateDate = DateTime.ParseExact((s.GetValueOrDefault<string>("tr_CreationDate")).Remove(10), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                                    OrderItem = s.GetValueOrDefault<string>("tr_Source") ?? String.Empty,
                                    DeliveryNumber = s.GetValueOrDefault<string>("pc_Document") ?? String.Empty,
                                    CustomerEmail = s.GetValueOrDefault<string>("ce_email") ?? String.Empty,
                                    OrderStatus = s.GetValueOrDefault<int>("tr_Complete").ToString() ?? String.Empty,
                                    OrderComment = String.Empty,
                                }
                                )
                                .ToList();
                        }
                        catch (Exception e)
                        {
                            // The values come from the row the reader is positioned on when
                            // mapping failed. They are shown joined by "|" so the bad value can be
                            // found. Rows read before the failure are lost, because the list was
                            // never assigned.
                            object[] values = new object[r.FieldCount];
                            r.GetValues(values);
                            string[] vstr = values.Cast<object>().Select(x => x.ToString()).ToArray();
                            MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", vstr) + Environment.NewLine + e.Message);
                        }
                    }
                    LogMsg($"Ilość transakcji aukcyjnych: {_auctionOrders.Count}", false);

                    FbCommand cmdNonAuctionOrders = conn.CreateCommand();
                    cmdNonAuctionOrders.CommandTimeout = NotifySettings.TimeoutCmd;
                    // Non-auction orders are those without an auction number, plus grouped
                    // transactions whose group ids are set, in both cases only when not hidden.
                    // As in the auction query, customers are joined by id together with the
                    // service column.
                    cmdNonAuctionOrders.CommandText = $@"
SELECT 
t.ID AS tr_Id, 
c.KL_LOGIN AS cs_Nick, 
c.KL_DK_IMIENAZW AS cs_Name, 
t.NR_AUKCJI AS au_Number, 
ROUND(t.KWOTA + iif( p.KOSZT_WYSYLKI IS NULL, 0.00, p.KOSZT_WYSYLKI),2) AS tr_Payment, 
iif(UPPER(p.FORMA_WYSYLKI) LIKE '%POBR%', 1, 0) AS tr_PayOnDelivery,
t.DATA_ZAKUPU AS tr_CreationDate, 
t.TYTUL_AUKCJI AS tr_Source,
p.NR_NADANIA AS pc_Document,
c.KL_DK_EMAIL AS ce_email,
t.ID_SEKCJA AS tr_Complete
FROM TRANSAKCJE t INNER JOIN TRANS_KLIENCI c ON (c.ID_KLIENT=t.ID_KLIENT) AND (c.SERWIS=t.SERWIS)
INNER JOIN TRANS_WPLATA w ON w.ID_TRANS=t.ID
INNER JOIN TRANS_WYSYLKA p ON t.ID=p.ID_TRANS
WHERE
(t.DATA_ZAKUPU > @dateTimeSince)  
AND (w.DATA_WPLATY IS NULL OR w.DATA_WPLATY='') 
AND (UPPER(p.FORMA_WYSYLKI) NOT LIKE '%POBR%' OR ((UPPER(p.FORMA_WYSYLKI) LIKE '%POBR%') AND @PaidOnDelivery=1))
AND 
(
    ( (t.GRUPA_UKRYJ='0') AND ((t.NR_AUKCJI IS NULL) OR (t.NR_AUKCJI = '')) ) OR 
    ( (t.GRUPA_UKRYJ='0') AND ((t.GRUPA_IDS!='') AND (t.GRUPA_IDS IS NOT NULL)) )
)
AND (w.KWOTA_WPLATY IS NULL OR w.KWOTA_WPLATY=0) 
ORDER BY t.ID
";
                    // The non-auction query uses the same date cutoff and pay-on-delivery filter
                    // as the auction query.
                    cmdNonAuctionOrders.Parameters.AddWithValue("@dateTimeSince", DateTime.Today.AddDays(-1 * NotifySettings.BookingPeriodInDays).ToString("yyyy-MM-dd"));
                    cmdNonAuctionOrders.Parameters.AddWithValue("@PaidOnDelivery", NotifySettings.BookPayOnDeliveryOrders);
                    cmdNonAuctionOrders.Parameters.AddWithValue("@ProcessGroup", NotifySettings.ProcessGroupOfTransactions);

                    using (FbDataReader r = cmdNonAuctionOrders.ExecuteReader())
                    {
                        try
                        {
                            // Mapped exactly like the auction rows, so both lists hold Orders of
                            // the same shape.
                            _nonAuctionOrders =
                                r.Cast<IDataRecord>()
                                .Select(s => new Order()
                                {
                                    Id = s.GetValueOrDefault<int>("tr_Id").ToString(),
                                    Customer = s.GetValueOrDefault<string>("cs_Name") ?? String.Empty,
                                    CustomerNick = s.GetValueOrDefault<string>("cs_Nick") ?? String.Empty,
                                    CustomerLastname = s.GetValueOrDefault<string>("cs_Name") ?? String.Empty,
                                    OrderNumber = s.GetValueOrDefault<string>("au_Number") ?? String.Empty,
                                    OrderValue = EasyUploaderAutoOrderBooking.FixDecimal(Convert.ToDecimal((s.GetValueOrDefault<object>("tr_Payment")))),
                                    PayOnDelivery = s.GetValueOrDefault<int>("tr_PayOnDelivery") == 0 ? false : true,
                                    CreateDate = DateTime.ParseExact((s.GetValueOrDefault<string>("tr_CreationDate")).Remove(10), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                                    OrderItem = s.GetValueOrDefault<string>("tr_Source") ?? String.Empty,
                                    DeliveryNumber = s.GetValueOrDefault<string>("pc_Document") ?? String.Empty,
                                    CustomerEmail = s.GetValueOrDefault<string>("ce_email") ?? String.Empty,
                                    OrderStatus = s.GetValueOrDefault<int>("tr_Complete").ToString() ?? String.Empty,
                                    OrderComment = String.Empty,
                                }
                                )
                                .ToList();
                        }
                        catch (Exception e)
                        {
                            // Same row dump as for auction rows. _nonAuctionOrders keeps its
                            // cleared, empty state after a failure.
                            object[] values = new object[r.FieldCount];
                            r.GetValues(values);
                            string[] vstr = values.Cast<object>().Select(x => x.ToString()).ToArray();
                            MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", vstr) + Environment.NewLine + e.Message);
                        }
                    }
                    LogMsg($"Ilość transakcji nieaukcyjnych lub zgrupowanych: {_nonAuctionOrders.Count}", false);
                }

                // Runs over both lists only after both readers and the connection are closed.
                foreach (Order order in _auctionOrders)
                {
                    AutoOrderBooking.FixCustomerLastname(order);
                }
                foreach (Order order in _nonAuctionOrders)
                {
                    AutoOrderBooking.FixCustomerLastname(order);
                }

                //assembling all transactions to the loading orders
                _ordersList = new List<Order>(_auctionOrders.Union(_nonAuctionOrders));
            }
            catch (Exception e)
            {
                // On any failure _ordersList is not rebuilt and keeps its previous contents.
                LogEx(e, "Błąd odczytu informacji o tranakacjach z bazy EasyUploader.");
            }
        }

        protected override void PerformSendNotify()
        {
            PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// Nothing is read while no database is configured. Orders are reloaded only when
        /// MoveNewTransactionsToAwaitingQueue leaves at least one awaiting transaction.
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
        /// Explicit interface implementation that attaches and detaches handlers on the class's own
        /// ExceptionOccurred event, so INotify subscribers receive the same notifications.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                this.ExceptionOccurred += value;
            }

            remove
            {
                this.ExceptionOccurred -= value;
            }
        }

        /// <summary>
        /// Forwards INotify subscriptions to the class's PostToastNotification event in the same
        /// way.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                this.PostToastNotification += value;
            }

            remove
            {
                this.PostToastNotification -= value;
            }
        }
    }
}
