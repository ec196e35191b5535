/*
 * Finds unpaid customer orders (ZK documents) in a Subiekt nexo SQL Server database and hands them
 * to the shared payment-matching base class. SubiektNexoOrdersAutoOrderBooking writes the payment
 * results back. _connStr stays empty until SetConnStr runs, and Configure and TestConnection call
 * it before they query. On each cycle, LoadTransactionsAndOrders refreshes the paid-flag id and
 * moves new transactions to the awaiting queue. Only if some are waiting does LoadOrders read
 * orders into _ordersList. _paidFlagId is shared state: LoadOrders filters on it, and the booking
 * helper reads it to decide how to mark a paid order.
 */
using INotify;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using IAutoOrderBooking;
using ITransaction;
using static dorvaRel.ORM.Helpers.ADOHelpers;
using IAutoOrderBooking.Interface;
using dorvaRel.ORM.Helpers;

namespace dorvaRel
{
	public class NotifySubiektNexoOrders : SaleManager2BookingNotifyBase, INotify4
	{
		/// <summary>
		/// Id flagi oznaczającej opłacone zamówienie (nazwa flagi pochodzi z ustawień)
		/// </summary>
		public int? _paidFlagId = null;
		/// <summary>
		/// Domain value that both flag lookups, here and in the booking helper, match on alongside
		/// the flag name.
		/// </summary>
		internal int FLAGA_DOMENA_ZAMOWIENIA_OD_KLIENTOW_ZK_PF = 62;
		private string _connStr = string.Empty;

		public NotifySubiektNexoOrders() : base()
		{
			// The helper keeps a reference back to this instance so it can read _paidFlagId and
			// the flag domain; its BookingRules are set only in Init.
			_iAutoOrderBooking = new SubiektNexoOrdersAutoOrderBooking(this);
			this.NotifySettings = new NotifySettings();
		}

		public override string GateName
		{
			get { return "Rozliczanie zamówień w Subiekt nexo"; }
		}

		public override string GateVer
		{
			get { return "2.5"; }
		}

		public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
		{
			base.Init(a, smtpClient);
			// The helper shares this NotifySettings object, so settings saved in Configure are
			// seen by both.
			_iAutoOrderBooking.BookingRules = this.NotifySettings;
			base.LoggingEnabled = this.NotifySettings.LogDebug;
		}

		/// <summary>
		/// One-letter status codes stored in SectionMapping and Section ids; LoadOrders translates
		/// them into the status names used in the database.
		/// </summary>
		public struct DokStatus
		{
			public const string BezRezerwacji = "B";
			public const string PelnaRezerwacjaDostaw = "R";
			public const string RezerwacjaStanu = "S";
			public const string CzesciowaRezerwacjaDostaw = "C";
			public const string Zrealizowane = "Z";
			public const string Anulowane = "A";
		}

		public override void Configure(object o)
		{
			using (FormNotifySettings form = new FormNotifySettings(this))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					// After the dialog is accepted, the connection string is rebuilt from the
					// edited settings before orders are reloaded, and then the worker is signalled
					// to run a cycle.
					SetConnStr();
					LoadOrders();
					base.LoggingEnabled = this.NotifySettings.LogDebug;
					_areHaveWorkToDo.Set();
				}
			}
		}

		public NotifySettings NotifySettings { get; set; }

		public override string SetConnStr()
		{
			this._connStr = string.Format("Server={0};Database={1};Connection Timeout={2};", this.NotifySettings.DatabaseConnectivity.Host, this.NotifySettings.DatabaseConnectivity.Database, this.NotifySettings.DatabaseConnectivity.TimeoutConn);

			// Empty login and password select Windows integrated authentication. Any other
			// combination, even a login with an empty password, uses a SQL Server login.
			if (this.NotifySettings.DatabaseConnectivity.UserLogin == string.Empty && this.NotifySettings.DatabaseConnectivity.UserPassword == string.Empty)
			{
				this._connStr += "Trusted_Connection=True;";
			}
			else
			{
				this._connStr += string.Format("User Id={0};Password={1};", this.NotifySettings.DatabaseConnectivity.UserLogin, this.NotifySettings.DatabaseConnectivity.UserPassword);
			}

			// The booking helper receives the same connection string, command timeout and operator
			// name for its own writes.
			_iAutoOrderBooking.SetConnectivityData(_connStr, this.NotifySettings.DatabaseConnectivity.TimeoutCmd, this.NotifySettings.OperatorNazwa);
			return _connStr;
		}
		/// <summary>
		/// Checks that the documents table can be queried and that the configured operator exists;
		/// any failure, including a missing operator, ends in the error message box.
		/// </summary>
		public void TestConnection()
		{
			this.SetConnStr();
			try
			{
				using (SqlConnection conn = new SqlConnection(this._connStr))
				{
					conn.Open();

					SqlCommand cmd = conn.CreateCommand();
					cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutCmd;
					cmd.CommandText = "SELECT COUNT(*) FROM [ModelDanychContainer].[Dokumenty]";
					// The count is discarded; the call only proves the table is reachable with
					// these credentials.
					cmd.ExecuteNonQuery();

					this.GetUzytkownikId(conn);

					this.MsgBox("Połączenie ustanowione pomyślnie.");
				}
			}
			catch (Exception err)
			{
				this.MsgBox("Błąd połączenia z programem Subiekt nexo." + Environment.NewLine + err.Message + Environment.NewLine + this._connStr);
			}
		}

		/// <summary>
		/// ExecuteScalar takes the first column of the first row, so if several operators share the
		/// name, one Id is returned. A missing row or a NULL Id throws instead of returning null.
		/// </summary>
		private Guid? GetUzytkownikId(SqlConnection conn, SqlTransaction trans = null)
		{
			string sklepOperator = this.NotifySettings.OperatorNazwa;

			SqlCommand cmd = conn.CreateCommand();
			cmd.Transaction = trans;
			cmd.CommandText = @"
SELECT [Id]
      ,[Sygnatura]
      ,[Login]
      ,[LoginWindows]
      ,[Nazwa]
      ,[Osoba_Id]
FROM [ModelDanychContainer].[Uzytkownicy]
WHERE Nazwa = @Nazwa";
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.Parameters.AddWithValue("@Nazwa", sklepOperator);
			Guid? uzytkownikId = cmd.ExecuteScalar() as Guid?;
			if (uzytkownikId == null)
			{
				throw new Exception(string.Format("Nie znaleziono operatora o nazwie {0} w [Uzytkownicy].", sklepOperator));
			}

			return uzytkownikId;
		}

		/// <summary>
		/// Reads the id of the custom flag named PaidFlagName in the configured domain on a fresh
		/// connection, and returns null when no flag matches.
		/// </summary>
		private int? GetPaidFlagId()
		{
			int? flagaId = null;

			using (SqlConnection conn = new SqlConnection(this._connStr))
			{
				conn.Open();

				// Odszukaj flagę
				SqlCommand cmd = conn.CreateCommand();
				cmd.CommandType = System.Data.CommandType.Text;
				// If nothing matches, @IdFlagi stays NULL, ExecuteScalar yields DBNull and the 'as
				// int?' cast gives null; if several rows match, the variable keeps one of them.
				cmd.CommandText = @"

DECLARE @IdFlagi int

SELECT 
	@IdFlagi = Id
FROM
	[ModelDanychContainer].[FlagiWlasne]
WHERE 
	([Nazwa] = @paidFlagName) AND
    ([Domena] = @Domena)

SELECT	CAST(@IdFlagi AS INT)
";
				cmd.Parameters.AddWithValue("@paidFlagName", this.NotifySettings.PaidFlagName);
				cmd.Parameters.AddWithValue("@Domena", FLAGA_DOMENA_ZAMOWIENIA_OD_KLIENTOW_ZK_PF);
				flagaId = cmd.ExecuteScalar() as int?;
			}

			return flagaId;
		}

		protected override void LoadOrders()
		{			
			try
			{
				List<Order> lista = new List<Order>();

				// Only mappings with BookTransactionInSection enabled decide which statuses are
				// read. With none, four defaults are used that leave out Zrealizowane, so
				// completed orders are then not searched.
				List<SectionMapping> sectionMappingList = this._iAutoOrderBooking.BookingRules.BookingSectionMappings.Where(s => s.BookTransactionInSection).ToList();

				if(sectionMappingList.Count == 0)
				{
					sectionMappingList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = DokStatus.BezRezerwacji, SectionAfterBooking = DokStatus.BezRezerwacji });
					sectionMappingList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = DokStatus.PelnaRezerwacjaDostaw, SectionAfterBooking = DokStatus.PelnaRezerwacjaDostaw });
					sectionMappingList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = DokStatus.RezerwacjaStanu, SectionAfterBooking = DokStatus.RezerwacjaStanu });
					sectionMappingList.Add(new SectionMapping() { BookTransactionInSection = true, SectionBeforeBooking = DokStatus.CzesciowaRezerwacjaDostaw, SectionAfterBooking = DokStatus.CzesciowaRezerwacjaDostaw });
				}

				LogMsg("Pobieranie informacji o nieopłaconych zamówieniach", false);
				using (SqlConnection conn = new SqlConnection(_connStr))
				{
					conn.Open();

					SqlCommand cmd = conn.CreateCommand();
					cmd.CommandTimeout = this.NotifySettings.DatabaseConnectivity.TimeoutCmd;
					// Selects ZK documents in the chosen statuses entered within the booking
					// period. It skips those whose Uwagi contain the paid flag name or that
					// already carry the paid flag. The primary e-mail contact is an outer join, so
					// contractors without one still appear.
					cmd.CommandText = @"
SELECT d.[Id]
      ,[KategoriaDokumentuId]
	  ,[Symbol]
	  ,[NumerWewnetrzny_PelnaSygnatura]
	  ,[NumerZewnetrzny]
	  ,[DataWprowadzenia]
	  ,[PodmiotId]
	  ,[PodmiotWybranyId]
	  ,[AdresKontrahentaId]	  		
      ,[Wartosc_BruttoPrzedRabatem]
      ,[Wartosc_BruttoPoRabacie]
      ,[KwotaDoZaplaty]
      ,[Tytul]
	  ,[Podtytul]
	  ,d.[Uwagi]
      ,[StatusDokumentuId]
	
	,p.NazwaSkrocona as kontrahentNazwa
	,p.[Sygnatura_PelnaSygnatura] as kontrahentKod
	,k.Wartosc AS kontrahentEmail
	 
  FROM [ModelDanychContainer].[Dokumenty] d
  JOIN [ModelDanychContainer].[Podmioty] p ON d.[PodmiotId] = p.Id
  
  LEFT OUTER JOIN [ModelDanychContainer].[Kontakty] k ON (d.PodmiotId = k.Podmiot_Id) AND (k.Podstawowy = 1) AND k.Rodzaj_Id = (SELECT Id From [ModelDanychContainer].[RodzajeKontaktu] WHERE nazwa = 'e-mail')
  WHERE
    (d.[__MdmDiscriminator__] = 'DokumentZK') AND
    (d.[StatusDokumentuId] IN (SELECT [Id] FROM [ModelDanychContainer].[StatusyDokumentow] WHERE [TypyDokumentow] = 1  AND Nazwa IN (@dok_StatusBezRezerwacji, @dok_StatusPelnaRezerwacjaDostaw, @dok_StatusRezerwacjaStanu, @dok_StatusCzesciowaRezerwacjaDostaw, @dok_StatusZrealizowane)))  AND
	(d.[DataWprowadzenia] > @DataWprowadzenia) AND
    ((d.Uwagi IS NULL) OR (d.Uwagi NOT LIKE @paidFlagName)) AND
    ((@paidFlagId IS NULL) OR (d.[Dokument_FlagaWlasna_Id] IS NULL) OR (d.[Dokument_FlagaWlasna_Id] <> @paidFlagId))
ORDER BY 
    d.[Id] DESC
";
					// Each status name is bound only when some mapping starts in that status;
					// otherwise the literal text NULL is passed in its place.
					cmd.Parameters.AddWithValue("@dok_StatusBezRezerwacji", sectionMappingList.Where(w => w.SectionBeforeBooking == DokStatus.BezRezerwacji).Any() == true ? "Bez rezerwacji" : "NULL");
					cmd.Parameters.AddWithValue("@dok_StatusPelnaRezerwacjaDostaw", sectionMappingList.Where(w => w.SectionBeforeBooking == DokStatus.PelnaRezerwacjaDostaw).Any() == true ? "Pełna rezerwacja dostaw" : "NULL");
					cmd.Parameters.AddWithValue("@dok_StatusRezerwacjaStanu", sectionMappingList.Where(w => w.SectionBeforeBooking == DokStatus.RezerwacjaStanu).Any() == true ? "Rezerwacja stanu" : "NULL");
					cmd.Parameters.AddWithValue("@dok_StatusCzesciowaRezerwacjaDostaw", sectionMappingList.Where(w => w.SectionBeforeBooking == DokStatus.CzesciowaRezerwacjaDostaw).Any() == true ? "Częściowa rezerwacja dostaw" : "NULL");
					cmd.Parameters.AddWithValue("@dok_StatusZrealizowane", sectionMappingList.Where(w => w.SectionBeforeBooking == DokStatus.Zrealizowane).Any() == true ? "Zrealizowane" : "NULL");

					// Example: with BookingPeriodInDays = 14, only documents entered after now
					// minus 14 days are read.
					cmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Now.AddDays((-1) * this.NotifySettings.BookingPeriodInDays));

					// Wrapped in % so that LIKE matches the flag name anywhere in Uwagi, which is
					// where the booking helper writes it when no flag id exists.
					cmd.Parameters.AddWithValue("@paidFlagName", "%" + this.NotifySettings.PaidFlagName + "%");

					// DBNull makes the @paidFlagId IS NULL branch true, so the flag column is not
					// checked.
					if (this._paidFlagId != null)
					{
						cmd.Parameters.AddWithValue("@paidFlagId", this._paidFlagId.Value);
					}
					else
					{
						cmd.Parameters.AddWithValue("@paidFlagId", DBNull.Value);
					}

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						try
						{
							// Rows are mapped and then filtered by allowed order-number prefix.
							// Customer, CustomerLastname and CustomerCompany all start as the
							// contractor's short name and are adjusted below.
							lista =
								(from s in reader.Cast<IDataRecord>()
									select new Order
									{
										Id = ADOHelpers.GetValueOrDefault<int>(s, "Id").ToString(),
										Customer = ADOHelpers.GetValueOrDefault<string>(s, "kontrahentNazwa") ?? string.Empty,
										CustomerNick = ADOHelpers.GetValueOrDefault<string>(s, "kontrahentKod") ?? string.Empty,
										CustomerLastname = ADOHelpers.GetValueOrDefault<string>(s, "kontrahentNazwa") ?? string.Empty,
										CustomerCompany = ADOHelpers.GetValueOrDefault<string>(s, "kontrahentNazwa") ?? string.Empty,
										OrderNumber = ADOHelpers.GetValueOrDefault<string>(s, "NumerWewnetrzny_PelnaSygnatura") ?? string.Empty,
										OrderNumberAlternative = ADOHelpers.GetValueOrDefault<string>(s, "NumerZewnetrzny") ?? string.Empty,
										OrderValue = Convert.ToDecimal(ADOHelpers.GetValueOrDefault<object>(s, "Wartosc_BruttoPoRabacie")),
										PayOnDelivery = false,
										CreateDate = ADOHelpers.GetValueOrDefault<DateTime>(s, "DataWprowadzenia"),
										OrderItem = ADOHelpers.GetValueOrDefault<string>(s, "Tytul") ?? string.Empty,
										DeliveryNumber = "",
										CustomerEmail = ADOHelpers.GetValueOrDefault<string>(s, "kontrahentEmail") ?? string.Empty,
										OrderStatus = ADOHelpers.GetValueOrDefault<int>(s, "StatusDokumentuId").ToString() ?? string.Empty,
										OrderComment = ADOHelpers.GetValueOrDefault<string>(s, "Uwagi") ?? string.Empty,
									}).Where(w => AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(w.OrderNumber, this.NotifySettings.AllowedOrderNumberPrefixes)).ToList();
						}
						catch (Exception ex)
						{
							// On a mapping error the reader is on the failing row, whose raw
							// values are shown. lista is never assigned, so this cycle publishes
							// an empty list.
							object[] values = new object[reader.FieldCount];
							reader.GetValues(values);
							string[] wartosci = values.Cast<object>().Select(x => x.ToString()).ToArray();

							this.MsgBox("Błąd ładowania wiersza danych: " + string.Join("|", wartosci) + Environment.NewLine + ex.Message);
						}
					}

					this.LogMsg(string.Format("Ilość niezrealizowanych zamówień: {0}", lista.Count), false);
				}
				
				// poprawiamy informacje o kontrahencie, który jest firmą - wg nazwy firmy definiowanej przez użytkownika
				foreach (Order order in lista)
				{
					// The shared helper corrects the last name of company contractors before the
					// list replaces _ordersList.
					AutoOrderBooking.FixCustomerLastname(order);
				}

				// Assigned only after the whole load completes; on an exception the outer catch
				// logs it and the previous _ordersList is kept.
				_ordersList = lista;
			}
			catch (Exception ex)
			{
				LogEx(ex, "Błąd odczytu informacji o transakcjach z bazy Subiekt nexo.");
			}
		}

		/// <summary>
		/// Sections offered for mapping: their Ids are the DokStatus codes, their captions match
		/// the status names bound in LoadOrders, and none counts as paid.
		/// </summary>
		public List<Section> GetOrderStates()
		{
			return new List<Section>() {
				new Section() { Id = DokStatus.BezRezerwacji, Caption = "Bez rezerwacji",  IsPaid = false },
				new Section() { Id = DokStatus.PelnaRezerwacjaDostaw, Caption = "Pełna rezerwacja dostaw", IsPaid = false },
				new Section() { Id = DokStatus.RezerwacjaStanu,  Caption = "Rezerwacja stanu",  IsPaid = false },
				new Section() { Id = DokStatus.CzesciowaRezerwacjaDostaw, Caption = "Częściowa rezerwacja dostaw", IsPaid = false },
				new Section() { Id = DokStatus.Zrealizowane, Caption = "Zrealizowane", IsPaid = false }
			};
		}
		
		protected override void PerformSendNotify()
		{
			base.PerformSendNotifyImplementation(this.NotifySettings, _iAutoOrderBooking);
		}

		protected override void LoadTransactionsAndOrders()
		{
			// Nothing runs until a database name is configured.
			if (!string.IsNullOrEmpty(this.NotifySettings.DatabaseConnectivity.Database))
			{
				// Refreshed before loading so that both the order query and the booking helper see
				// the current flag.
				_paidFlagId = this.GetPaidFlagId();

				MoveNewTransactionsToAwaitingQueue();

				// Orders are read only when transactions are waiting to be matched; otherwise the
				// previous list is left as it is.
				if (_awaitingTransactionsList.Count > 0)
				{
					this.LoadOrders();
				}
			}
		}
	}
}
