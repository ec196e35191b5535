/*
 * Connects payment-notification processing to a WF-Mag SQL Server database. Settings produce a
 * connection string, which goes to the order-booking component and is used to resolve the company
 * and user identifiers and then to read the open orders that payments can be booked against.
 * LoadTransactionsAndOrders drives the cycle: it first resolves _idFirmy and _idUzytkownika, then
 * queues new transactions, and only if some are waiting does it call LoadOrders. LoadOrders
 * filters orders by that company, the chosen statuses and a date window, and stores them in
 * _ordersList. Configure and TestConnection are user-driven entry points that rebuild the
 * connection string before they use it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using INotify;
using INotify.Events;
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;

using dorvaRel.ORM.Helpers;

namespace dorvaRel
{
    public class NotifyWFMagOrders : SaleManager2BookingNotifyBase, INotify4, INotify3, INotify2, INotify.INotify, ILogger
    {
        /// <summary>
        /// Added to the day count since DATE_SYS to give the numeric date form that the DATA column
        /// holds and that LoadOrders compares against. The same offset is subtracted when
        /// converting back, so the two conversion methods undo each other.
        /// </summary>
        private const int DATE_SYS_OFFSET = 36163;

        /// <summary>
        /// Set as a side effect of GetOwnRachId. LoadOrders filters orders by it, so it stays 0
        /// until the account lookup has run.
        /// </summary>
        private int _idFirmy;
        /// <summary>
        /// Null until GetUzytkownikId finds a matching user; the resolved id is passed to the
        /// booking component in LoadTransactionsAndOrders.
        /// </summary>
        private int? _idUzytkownika;
        private string _connStr = string.Empty;
        private readonly DateTime DATE_SYS = new DateTime(1900, 1, 1);

        public NotifyWFMagOrders()
        {
            // The booking component receives this instance here. It gets its rules from Init and
            // its connection data from SetConnStr and LoadTransactionsAndOrders.
            _iAutoOrderBooking = new WFMagOrdersAutoOrderBooking(this);
            NotifySettings = new NotifySettings();
        }

        public override string GateName => "Rozliczanie zamówień w WAPRO Mag";
        public override string GateVer => "2.5";

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            // The booking component shares this same settings object, so later edits to
            // NotifySettings are visible there without assigning it again.
            _iAutoOrderBooking.BookingRules = NotifySettings;

            LoggingEnabled = NotifySettings.LogDebug;
        }
 
		public override void Configure(object o)
        {
            using (var f = new FormNotifySettings(this))
            {
                // Only on OK is the connection string rebuilt, the order list reloaded and the
                // wait handle signalled; none of these steps run on cancel.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetConnStr();
                    LoadOrders();

                    LoggingEnabled = NotifySettings.LogDebug;

                    // Signals the wait handle so that whatever waits on it continues with the new
                    // settings.
                    _areHaveWorkToDo.Set();
                }
            }
		}

        public NotifySettings NotifySettings { get; set; }

        public override string SetConnStr()
        {
            _connStr = GetConnectionString();
            // The booking component gets the same connection string plus the command timeout and
            // user name; the user id follows later from LoadTransactionsAndOrders.
            _iAutoOrderBooking.SetConnectivityData(_connStr, NotifySettings.DatabaseConnectivity.TimeoutCmd, NotifySettings.UzytkownikNazwa);
            return _connStr;
        }

        private string GetConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = NotifySettings.DatabaseConnectivity.Host;
            builder.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            // An empty login switches to Windows authentication instead of the SQL login and
            // password.
            builder.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            builder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            builder.Password = NotifySettings.DatabaseConnectivity.UserPassword;
            // ConnectTimeout is in seconds and comes from DatabaseConnectivity, which defaults to
            // 30.
            builder.ConnectTimeout = NotifySettings.DatabaseConnectivity.TimeoutConn;

            return builder.ConnectionString;
        }
        
        public void TestConnection()
        {
            // Rebuilds the connection string so the test uses the current settings rather than the
            // last stored string.
            SetConnStr();

            try
            {
                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();

                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // Querying the order table checks both that the connection works and that the
                    // database holds that table.
                    cmd.CommandText = "SELECT COUNT(*) FROM [ZAMOWIENIE]";

                    cmd.ExecuteNonQuery();

                    MsgBox("Połączenie ustanowione pomyślnie.");
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether opening the connection or running the query, is shown to
                // the user rather than thrown to the caller.
                MsgBox("Błąd połączenia z programem WF-Mag." + Environment.NewLine + ex.Message + Environment.NewLine + _connStr);
            }
        }

		/// <summary>
		/// Finds the active company account whose country code plus number, with spaces removed,
		/// equals the configured account number with spaces removed, in the upper-cased currency.
		/// For example, "PL 12 34" compares as "PL1234". Only the first matching row is read, and
		/// it also stores that row's company id in _idFirmy. Throws when no row matches, which
		/// aborts the surrounding load.
		/// </summary>
		private int GetOwnRachId(SqlConnection conn, SqlTransaction trans)
		{
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
 [ID_RACHUNKU]
,[ID_FIRMY]
,[SYM_WALUTY]
FROM [RACHUNEK_FIRMY]
WHERE 
(REPLACE(LK + NUMER_RACHUNKU,' ','')=@IBAN) AND 
(SYM_WALUTY=@SYM_WALUTY) AND 
(AKTYWNY=1)
";
            var iban = _a.AccountNumber.Replace(" ", "");

            cmd.Parameters.AddWithValue("@IBAN", iban);
            cmd.Parameters.AddWithValue("@SYM_WALUTY", _a.AccountCurrency.ToUpper());

            int? idRach = null;

            using (var reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    idRach = Convert.ToInt32(reader["ID_RACHUNKU"]);
                    _idFirmy = Convert.ToInt32(reader["ID_FIRMY"]);
                }
            }

            if (!idRach.HasValue)
            {
                throw new Exception(string.Format("Brak pasującej definicji aktywnego rachunku {1} o numerze {0} w bazie programu WF-MAG.", _a.AccountNumber, _a.AccountCurrency));
            }

            return idRach.Value;
        }

		/// <summary>
		/// Resolves _idUzytkownika by matching the configured name against either the name or the
		/// identifier column. The field is cleared first, so a failed lookup never keeps the
		/// previous id. ExecuteScalar returns the first column of the first row; when there is no
		/// row, the method throws.
		/// </summary>
		private void GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
		{
			_idUzytkownika = null;

			var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    [ID_UZYTKOWNIKA] 
FROM 
    [UZYTKOWNIK]
WHERE 
    (NAZWA=@Nazwa) OR (IDENTYFIKATOR=@Nazwa)
";
			var nazwa = NotifySettings.UzytkownikNazwa;

			cmd.Parameters.AddWithValue("@Nazwa", nazwa);

			var res = cmd.ExecuteScalar();

			if (res != null)
			{
				_idUzytkownika = Convert.ToInt32(res);
			}

			if (!_idUzytkownika.HasValue)
			{
				throw new Exception(string.Format("Nie znaleziono użytkownika o nazwie '{0}' w tabeli [UZYTKOWNIK].", nazwa));
			}
		}

        /// <summary>
        /// Converts a date to the numeric day form: the whole and fractional days since DATE_SYS,
        /// plus DATE_SYS_OFFSET. A moment 10.5 days after DATE_SYS gives 10.5 + 36163 = 36173.5.
        /// </summary>
        private double GetDateTimeAsNumber(DateTime date)
        {
            return date.Subtract(DATE_SYS).TotalDays + DATE_SYS_OFFSET;
        }

        /// <summary>
        /// Reverses GetDateTimeAsNumber: 36173 gives DATE_SYS plus 10 days.
        /// </summary>
        private DateTime GetDateTimeFromNumber(double date)
        {
            return DATE_SYS.AddDays(date - DATE_SYS_OFFSET);     
        }

        /// <summary>
        /// Replaces _ordersList only at the end of a successful pass. An exception before that is
        /// logged, and the previous list is kept.
        /// </summary>
        protected override void LoadOrders()
        {
            try
            {
                List<IAutoOrderBooking.Order> orderList = new List<IAutoOrderBooking.Order>();

                // Collects the status codes of sections marked for booking; they become the IN
                // list of the query below.
                var bookStatItems = NotifySettings.BookingSectionMappings
                    .Where(s => s.BookTransactionInSection)
                    .Select(s => s.SectionBeforeBooking)                    
                    .ToArray();

                // With no status selected, a message is logged and the load continues anyway.
                if (bookStatItems.Length == 0)
                {
                    LogMsg("Wybierz przynajmniej jeden ze statusów zamówień do księgowania.", false);
                }


                LogMsg("Pobieranie informacji o nieopłaconych zamówieniach", false);

                using (var conn = new SqlConnection(_connStr))
                {
                    conn.Open();

                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.TimeoutCmd;
                    // Status codes are inlined with single quotes doubled, so O'K becomes 'O''K'.
                    // An empty STATUS_ZAM is returned as N and matched through @STATUS_ZAM_N
                    // instead of the IN list. Only types 1 and 2 of the resolved company, newer
                    // than the date window, are read, with the newest id first.
                    cmd.CommandText = $@"
SELECT [ID_ZAMOWIENIA]
      ,[TYP]
      ,[NUMER]
      ,[NR_ZAMOWIENIA_KLIENTA]
      ,[DATA]
      ,k.[ID_KONTRAHENTA]
      ,k.[LOGIN_ALLEGRO]
      ,[WARTOSC_BRUTTO]
      ,z.[UWAGI]
      ,[NUMER_PRZESYLKI]
      ,IIF([STATUS_ZAM] = '', 'N', [STATUS_ZAM]) AS [STATUS_ZAM]
	  ,k.[NAZWA_PELNA]
	  ,k.[NAZWA]
	  ,k.[ADRES_EMAIL]
      
  FROM 
	[ZAMOWIENIE] z
  JOIN [KONTRAHENT] k 
    ON k.[ID_KONTRAHENTA] = z.[ID_KONTRAHENTA]
  WHERE 
    (z.[ID_FIRMY] = @ID_FIRMY) AND
    (z.[TYP] IN (1,2)) AND
    ((z.[STATUS_ZAM] IN ({string.Join(",", bookStatItems.Select(s => "'" + s.Replace("'", "''") + "'"))})) OR ((z.[STATUS_ZAM]='') AND (@STATUS_ZAM_N=1)) ) AND
	(z.[DATA] > @DATA_OD)    
ORDER BY 
    [ID_ZAMOWIENIA] DESC
";
                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    cmd.Parameters.AddWithValue("@STATUS_ZAM_N", bookStatItems.Contains("N"));
                    // The window start is today's midnight minus BookingPeriodInDays, in the
                    // numeric day form. With 7 days it is today minus 7, and only later order
                    // dates pass the strict comparison.
                    cmd.Parameters.AddWithValue("@DATA_OD", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.BookingPeriodInDays)));

                    using (var reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            // The whole result is mapped in one pass. If any row fails, orderList
                            // keeps its empty initial list, and the catch reports the row where
                            // the reader stopped.
                            orderList = reader.Cast<IDataRecord>()
                                .Select(s => new Order()
                                {
                                    Id = Convert.ToInt32(s.GetValueOrDefault<object>("ID_ZAMOWIENIA")).ToString(),
                                    Customer = s.GetValueOrDefault<string>("NAZWA_PELNA") ?? string.Empty,
                                    CustomerNick = s.GetValueOrDefault<string>("LOGIN_ALLEGRO") ?? string.Empty,
                                    CustomerLastname = s.GetValueOrDefault<string>("NAZWA_PELNA") ?? string.Empty,
                                    CustomerCompany = s.GetValueOrDefault<string>("NAZWA") ?? string.Empty,
                                    OrderNumber = s.GetValueOrDefault<string>("NUMER") ?? string.Empty,
                                    OrderNumberAlternative = s.GetValueOrDefault<string>("NR_ZAMOWIENIA_KLIENTA") ?? string.Empty,
                                    OrderValue = Convert.ToDecimal(s.GetValueOrDefault<object>("WARTOSC_BRUTTO")),
                                    PayOnDelivery = false,
                                    CreateDate = GetDateTimeFromNumber(s.GetValueOrDefault<int>("DATA")),
                                    OrderItem = "",
                                    DeliveryNumber = s.GetValueOrDefault<string>("NUMER_PRZESYLKI") ?? string.Empty,
                                    CustomerEmail = s.GetValueOrDefault<string>("ADRES_EMAIL") ?? string.Empty,
                                    OrderStatus = s.GetValueOrDefault<string>("STATUS_ZAM") ?? string.Empty,
                                    OrderComment = s.GetValueOrDefault<string>("UWAGI") ?? string.Empty,
                                })
                                .ToList();
                        }
                        catch (Exception exRead)
                        {
                            // Reads the raw values of the current row so the message shows which
                            // record could not be mapped.
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);

                            string[] valuesAsStr = values.Cast<object>().Select(x => x.ToString()).ToArray();

                            MsgBox($"Błąd ładowania wiersza danych: {string.Join("|", valuesAsStr)}" + Environment.NewLine + exRead.Message);
                        }
                    }

                    LogMsg($"Ilość niezrealizowanych zamówień: {orderList.Count}", false);
                }

                foreach(var o in orderList)
                {
                    // Customer and CustomerLastname were both filled from the full-name column;
                    // each order now passes through the shared last-name helper before being
                    // stored.
                    AutoOrderBooking.FixCustomerLastname(o);
                }

                _ordersList = orderList;
            }
            catch (Exception ex)
            {
                LogEx(ex, "Błąd odczytu informacji o tranakacjach z bazy WF-Mag.");
            }
        }

        /// <summary>
        /// Lists the active statuses defined for document type Z as selectable sections. Each
        /// section's Id is the status code, the same value LoadOrders compares with STATUS_ZAM. The
        /// method uses _connStr, so SetConnStr must have run first, and database errors reach the
        /// caller.
        /// </summary>
        public List<IAutoOrderBooking.Section> GetOrderStates()
        {
            List<IAutoOrderBooking.Section> listOfSections = new List<IAutoOrderBooking.Section>();            

            using (var conn = new SqlConnection(_connStr))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.TimeoutCmd;
                cmd.CommandText = $@"
SELECT 
	ID_STATUSU,OPIS_STATUSU,KOD_STATUSU,SYSTEMOWY,AUTOMATYCZNY
FROM 
	MAG_SLOWNIK_STATUSOW_DOKUMENTOW
WHERE
	AKTYWNY=1 AND
	TYP_DOKUMENTU = 'Z'
"; 
                using (var reader = cmd.ExecuteReader())
                {
                    listOfSections = reader.Cast<IDataRecord>()
                        .Select(s => new Section() { 
                            Id = s.GetValueOrDefault<string>("KOD_STATUSU") ?? string.Empty,
                            Caption = s.GetValueOrDefault<string>("OPIS_STATUSU") ?? string.Empty,
                            IsPaid = false
                        })
                        .ToList();
                }
            }

            return listOfSections;
        }

        protected override void PerformSendNotify()
        {
            // Hands the notification run to the base implementation together with these settings
            // and the booking component.
            base.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        protected override void LoadTransactionsAndOrders()
        {
            // Without a database name, nothing is resolved or loaded in this cycle.
            if (!string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.Database))
            {
                using (var conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    // Both lookups share one transaction, committed only after both succeed. If
                    // either throws, the transaction is never committed and is discarded when the
                    // connection is disposed.
                    var transaction = conn.BeginTransaction();

                    // Called for its side effect of setting _idFirmy, which LoadOrders filters on;
                    // it throws if the configured account is missing.
                    GetOwnRachId(conn, transaction);
                    GetUzytkownikId(conn, transaction);

                    transaction.Commit();
                }

                // Now also passes the resolved user id. The connection string sent is _connStr
                // from the last SetConnStr call, not the one built above.
                _iAutoOrderBooking.SetConnectivityData(_connStr, NotifySettings.DatabaseConnectivity.TimeoutCmd, NotifySettings.UzytkownikNazwa, _idUzytkownika);

                MoveNewTransactionsToAwaitingQueue();

                // Orders are read only when transactions are waiting to be matched, so a cycle
                // with none issues no order query.
                if(_awaitingTransactionsList.Count > 0)
                {
                    LoadOrders();
                }
            }
        }
    }
}
