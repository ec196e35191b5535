/*
 * Writes bank statement headers into a database that has the RaportyESP, EwidencjeSP and
 * SposobyZaplaty tables, on SQL Server or MySQL. Incoming transactions are filtered by sign
 * according to NotifySettings before being handed to the base class, and a settings dialog edits
 * those settings. A "MYSQL:" or "MSSQL:" prefix on the configured Host picks the provider and
 * connection string. GetEwidencjaSPId runs inside the caller's connection and transaction. It
 * resolves the register matching the configured account and currency, and it leaves that id and
 * the 'przelew' payment-method id in instance fields. The GetRaportESPId methods take that
 * register id and find or insert the RaportyESP row for a statement date and numbering pattern,
 * each writing a different column set.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IAccount;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using MySql.Data.MySqlClient;
using static dorvaRel.FormNotifySettings;


namespace dorvaRel
{
	public partial class NotifyEnova365 : StatementExportNotifyBase, INotify4
	{
		public NotifyEnova365()
		{
			// Starts with a default NotifySettings instance. AddTransaction, Configure and the
			// connection helpers all dereference it, so it must not be null before they run.
			NotifySettings = new NotifySettings();
		}


		/// <summary>
		/// Display name of the gate; MsgBox also uses it as the message box caption.
		/// </summary>
		public override string GateName
		{
			get
			{
				return "Eksport wyciągów do Enova365";
			}
		}

		public override string GateVer
		{
			get
			{
				return "13.2";
			}
		}

		/// <summary>
		/// Holds every option this class reads: the transaction sign filters, database
		/// connectivity, target account number and statement period type. GetEwidencjaSPId writes
		/// ImportAccountNo back into it when it is empty.
		/// </summary>
		public NotifySettings NotifySettings { get; set; }


		/// <summary>
		/// Filters transactions by sign before passing them on: a zero or positive
		/// TransactionAmount counts as credit and a negative one as debit. With both import flags
		/// false, every transaction is dropped. A zero amount is dropped whenever
		/// ImportCreditTransactions is false.
		/// </summary>
		public override void AddTransaction(ITransaction.ITransaction t)
		{
			if (NotifySettings.ImportCreditTransactions == false && t.TransactionAmount >= 0)
				return;
			if (NotifySettings.ImportDebitTransactions == false && t.TransactionAmount < 0)
				return;

			base.AddTransaction(t);
		}

		/// <summary>
		/// Shows the settings form modally, passing this instance to it; the using block disposes
		/// the form once the dialog closes.
		/// </summary>
		public override void Configure(object o)
		{
			using (var f = new FormNotifySettings(this))
			{
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Picks the provider from the type that GetConnectionString reports: MySqlConnection for
		/// "MYSQL" and SqlConnection otherwise. The connection is returned unopened.
		/// </summary>
		private DbConnection GetConnection()
		{
			string dbType = "";
			string connectionString = GetConnectionString(out dbType);

			if (dbType == "MYSQL")
				return new MySqlConnection(connectionString);
			else
				return new SqlConnection(connectionString);
		}

		/// <summary>
		/// Builds a provider-specific connection string from DatabaseConnectivity and reports the
		/// provider through dbType. The prefix test is case-insensitive because Host is upper-cased
		/// only for the comparison, while the substring keeps the original casing. Example:
		/// "mysql:db01:3307" gives dbType "MYSQL", server "db01" and port 3307. "SRV,1433" with no
		/// prefix falls to MSSQL, with the whole text as data source.
		/// </summary>
		private string GetConnectionString(out string dbType)
		{
			var host = NotifySettings.DatabaseConnectivity.Host;
			if (NotifySettings.DatabaseConnectivity.Host.ToUpper().StartsWith("MYSQL:"))
			{
				dbType = "MYSQL";
				host = NotifySettings.DatabaseConnectivity.Host.Substring("MYSQL:".Length);

			}
			else if (NotifySettings.DatabaseConnectivity.Host.ToUpper().StartsWith("MSSQL:"))
			{
				dbType = "MSSQL";
				host = NotifySettings.DatabaseConnectivity.Host.Substring("MSSQL:".Length);
			}
			else
			{
				dbType = "MSSQL";
			}

			// Splits on ':' or ',' to separate a MySQL port. The MSSQL branch ignores the split
			// and hands the whole host string to SqlClient, which parses its own "server,port"
			// form.
			var tHost = host.Split(new char[] { ':', ',' });

			if (dbType == "MYSQL")
			{
				var csBuilder = new MySqlConnectionStringBuilder();

				csBuilder.Server = tHost[0];
				// Without a port part, the MySQL default 3306 is used; a non-numeric port makes
				// uint.Parse throw a FormatException.
				csBuilder.Port = (tHost.Length > 1) ? uint.Parse(tHost[1]) : 3306;
				csBuilder.Database = NotifySettings.DatabaseConnectivity.Database;
				// An empty or null login switches on integrated security in place of a user name
				// and password; the SQL Server branch below applies the same rule.
				csBuilder.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
				csBuilder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
				csBuilder.Password = NotifySettings.DatabaseConnectivity.UserPassword;
				// Lets the MySQL connector accept @-prefixed names in SQL text that are user
				// variables rather than supplied parameters.
				csBuilder.AllowUserVariables = true;
				return csBuilder.ConnectionString;
			}
			else
			{
				var csBuilder = new SqlConnectionStringBuilder();
				csBuilder.DataSource = host;
				csBuilder.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
				csBuilder.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
				csBuilder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
				csBuilder.Password = NotifySettings.DatabaseConnectivity.UserPassword;

				return csBuilder.ConnectionString;
			}
		}

		/// <summary>
		/// Opens a connection and runs a count over RaportyESP to confirm that the login works and
		/// the table is reachable. Returns true on success. Any exception, including one from
		/// building the connection string or parsing the port, is shown through MsgBox and yields
		/// false.
		/// </summary>
		public bool TestConnectivity()
		{
			try
			{
				using (var conn = GetConnection())
				{
					conn.Open();

					var cmd = conn.CreateCommand();    
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = @"
SELECT 
    COUNT(*) 
FROM 
    RaportyESP;
";
					// ExecuteNonQuery still executes the SELECT, so a missing table or denied
					// permission raises an exception that the catch below handles.
					cmd.ExecuteNonQuery();
					return true;
				}
			}
			catch (Exception e)
			{
				MsgBox("Enova365: Błąd połączenia z bazą danych:\r\n" + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Shows an informational, OK-only message box with no owner window and the gate name as
		/// caption.
		/// </summary>
		public void MsgBox(string msg)
		{
			MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		/// <summary>
		/// Filled by GetEwidencjaSPId with the matching EwidencjeSP register id and the
		/// SposobyZaplaty id named 'przelew'. Each lookup resets both to -1, and -1 means not
		/// found.
		/// </summary>
		int _ewidencjaId = -1;
		int _sposobyZaplatyId = -1;

		/// <summary>
		/// Resolves the register whose bank account and currency match the configured target
		/// account, using the caller's connection and transaction. One command returns two result
		/// sets: the matching registers, then the 'przelew' payment method. Only the first row of
		/// each is used. If either is missing an exception is thrown; otherwise the register id is
		/// returned and both ids stay in the fields.
		/// </summary>
		private int GetEwidencjaSPId(DbConnection conn, DbTransaction trans)
		{
			var cmd = conn.CreateCommand();
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;

			// MySQL needs CONCAT because '+' there is numeric addition; the SQL Server text below
			// joins strings with '+'. Otherwise both texts apply the same filters: no Podmiot, a
			// null or empty PodmiotType, a matching currency symbol, and an account number equal
			// to the parameter once spaces and dashes are removed from the stored parts. The
			// stored number may match either with or without its RachunekNumerKraj prefix.
			if(cmd.Connection is MySqlConnection)
			{
				cmd.CommandText = @"
SELECT
    Ewidencja 
      ,Podmiot
      ,PodmiotType
      ,RachunekNumerKraj
      ,RachunekNumerCS
      ,RachunekNumerKierunek
      ,RachunekNumerNumer
      ,KwotaSymbol	  
	  ,esp.Typ
  FROM 
    RachBankPodmiot rbp
  JOIN 
    EwidencjeSP esp 
ON 
    rbp.Ewidencja = esp.Id    
JOIN 
    Waluty w 
ON 
    esp.Waluta = w.ID
WHERE
    (Podmiot IS NULL) AND 
    ((PodmiotType IS NULL) OR (PodmiotType = '')) AND 
    (w.Symbol = @walutaSymbol) AND 
(
(REPLACE(REPLACE(CONCAT(COALESCE(rbp.RachunekNumerKraj,''),COALESCE(rbp.RachunekNumerCS,''),COALESCE(rbp.RachunekNumerKierunek,''),COALESCE(rbp.RachunekNumerNumer,'')),' ',''),'-','') = @NumerBezSeparatorow) OR
(REPLACE(REPLACE(CONCAT(COALESCE(rbp.RachunekNumerCS,''),COALESCE(rbp.RachunekNumerKierunek,''),COALESCE(rbp.RachunekNumerNumer,'')),' ',''),'-','') = @NumerBezSeparatorow)
);
  
SELECT 
    ID AS SposobyZaplatyId
FROM 
    SposobyZaplaty
WHERE 
    Nazwa = N'przelew';
";
			}
			else
			{
				cmd.CommandText = @"
SELECT
    Ewidencja 
      ,Podmiot
      ,PodmiotType
      ,RachunekNumerKraj
      ,RachunekNumerCS
      ,RachunekNumerKierunek
      ,RachunekNumerNumer
      ,KwotaSymbol	  
	  ,esp.Typ
  FROM 
    RachBankPodmiot rbp
  JOIN 
    EwidencjeSP esp 
ON 
    rbp.Ewidencja = esp.Id    
JOIN 
    Waluty w 
ON 
    esp.Waluta = w.ID
WHERE
    (Podmiot IS NULL) AND 
    ((PodmiotType IS NULL) OR (PodmiotType = '')) AND 
    (w.Symbol = @walutaSymbol) AND 
(
(REPLACE(REPLACE(COALESCE(rbp.RachunekNumerKraj,'') + COALESCE(rbp.RachunekNumerCS,'') + COALESCE(rbp.RachunekNumerKierunek,'') + COALESCE(rbp.RachunekNumerNumer,''),' ',''),'-','') = @NumerBezSeparatorow) OR
(REPLACE(REPLACE(COALESCE(rbp.RachunekNumerCS,'') + COALESCE(rbp.RachunekNumerKierunek,'') + COALESCE(rbp.RachunekNumerNumer,''),' ',''),'-','') = @NumerBezSeparatorow)
);
  
SELECT 
    ID AS SposobyZaplatyId
FROM 
    SposobyZaplaty
WHERE 
    Nazwa = N'przelew';
";
			}
			// An empty ImportAccountNo falls back to the AccountNumber of _a. That value is
			// written into NotifySettings, so later calls reuse it.
			if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
				NotifySettings.ImportAccountNo = _a.AccountNumber;

			if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
				throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

			// Only spaces are removed here. Example: "12 3456 7890" becomes "1234567890", which
			// matches a row whose RachunekNumerCS, RachunekNumerKierunek and RachunekNumerNumer
			// join to that text once spaces and dashes are gone.
			var numerBezSeparatorow = NotifySettings.ImportAccountNo.Replace(" ", "");


			// Currency is compared upper-cased against Waluty.Symbol.
			var walutaSymbol = _a.AccountCurrency.ToUpper();
			cmd.AddParameterWithValue("@walutaSymbol", walutaSymbol);
			cmd.AddParameterWithValue("@NumerBezSeparatorow", numerBezSeparatorow);
			

			// S e l e c t
			_ewidencjaId = -1;
			// Reset before reading so that a value from an earlier call cannot survive a failed
			// lookup.
			_sposobyZaplatyId = -1;
			using (var r = cmd.ExecuteReader())
			{
				if (r.Read())
				{
					_ewidencjaId = Convert.ToInt32(r["Ewidencja"]);
				}

                // Moves to the payment-method result set whether or not a register row was found.
                r.NextResult();

                if (r.Read())
                {
                    _sposobyZaplatyId = Convert.ToInt32(r["sposobyZaplatyId"]);
                }
            }
            // Checked after the reader is closed. The register check comes first, so when both ids
            // are missing only the register error is raised.
            if (_ewidencjaId == -1)
                throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerBezSeparatorow + " w bazie programu Enova365.");

            if (_sposobyZaplatyId == -1)
                throw new Exception("Brak definicji sposoby płatności 'przelew'.");

            return _ewidencjaId;
        }

		/// <summary>
		/// Value written to RodzajRaportu for every inserted report.
		/// </summary>
		readonly int _rodzajRaportuOkresowy = 1;

		readonly DateTime _windykacjaDataTermin = new DateTime(1900, 1, 1);
		readonly DateTime _dataRozliczenia = new DateTime(2099, 12, 31);

		/// <summary>
		/// Finds or creates the buffered (Bufor = 1) RaportyESP report for one statement in the
		/// given register. It returns the report id and, through numerWyciaguPelny, the statement
		/// number with its asterisk placeholder filled in. In numerWyciagu, a run of asterisks
		/// marks the serial number and all other characters are copied literally. This method
		/// filters on Bufor and inserts both Bufor and BuforOpisuAnalitycznego.
		/// </summary>
		private int GetRaportESPIdV2506Latest(DbConnection conn, DbTransaction trans, int ewidencjaSPId, DateTime dataWyciagu, string numerWyciagu, out string numerWyciaguPelny)
		{
			numerWyciaguPelny = numerWyciagu;

			string numerSymbol = numerWyciagu;

			numerSymbol = Regex.Replace(numerSymbol, @"\*{1,}", "*");

			DateTime okresFrom = dataWyciagu.Date;
            DateTime okresTo = dataWyciagu.Date;


            // The period depends on the statement type. A daily statement covers just its own day.
            // A monthly one runs from the first of its month up to the statement day, so a
            // statement on the 17th covers the 1st to the 17th. Any other type value keeps the
            // single-day default set above.
            if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
			{
				okresFrom = dataWyciagu.Date;
				okresTo = dataWyciagu.Date;
			}
			else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
			{
				okresFrom = (new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1)).Date;
				okresTo = dataWyciagu.Date;
			}

            //  s e l e c t   #1   +   i n s e r t
            int result = -1;
			// Serial defaults to 1; it is raised only when no existing report matches and the
			// symbol contains a placeholder.
			int numerSeryjny = 1;

			var cmd = conn.CreateCommand();

			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
            // The first result set looks for an existing report with the same symbol, period,
            // register and buffer flag, and with the currency on both the payments and withdrawals
            // symbols. The second gives the highest NumerNumer for the symbol across all registers
            // and periods, or 0 if there is none.
            cmd.CommandText = @"
SELECT 
      ID
      ,Kasa
      ,Bufor     
      ,NumerPelny
      ,RodzajRaportu
      ,OkresFrom
      ,OkresTo      
  FROM 
RaportyESP
  WHERE 
  (NumerSymbol = @NumerSymbol) AND (OkresFrom=@OkresFrom) AND (OkresTo=@OkresTo)
  AND  (Bufor = @Bufor)
  AND (Kasa = @Kasa)
  AND (WyplatySymbol = @Waluta)
  AND (WplatySymbol = @Waluta);

SELECT COALESCE(Max(NumerNumer),0) AS NumerSeryjny    
  FROM RaportyESP
  WHERE NumerSymbol = @NumerSymbol;
";
			// Bufor 1 limits the lookup to buffered reports, matching the value inserted below.
			cmd.AddParameterWithValue("@Bufor", 1);
            cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
            cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());
            cmd.AddParameterWithValue("@Data", dataWyciagu);
			cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
			cmd.AddParameterWithValue("@OkresFrom", okresFrom);
			cmd.AddParameterWithValue("@OkresTo", okresTo);

            int raportId = -1;
            using (var r = cmd.ExecuteReader())
			{

				if (r.Read())
				{
					// Direct unboxing cast, so ID must come back as a 32-bit integer; only the
					// first matching row is taken.
					raportId = (int)r["Id"];
				}
                // The next serial is read only when no report was found and the pattern has a
                // placeholder. A found report or a fixed number leaves the serial at 1.
                if ((raportId == -1) && numerSymbol.Contains("*"))
                {
                    r.NextResult();

                    if (r.Read())
                    {
                        numerSeryjny = Convert.ToInt32(r["NumerSeryjny"]);
                        numerSeryjny++;                      
					}
                }
            }

            

            //	 U p d a t e

            numerWyciaguPelny = numerWyciaguPelny.Replace("****", numerSeryjny.ToString().PadLeft(4, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("***", numerSeryjny.ToString().PadLeft(3, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("**", numerSeryjny.ToString().PadLeft(2, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("*", numerSeryjny.ToString());


			// i n s e r t
            if (raportId == -1)
            {
                var dtUtc = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // Inserts a new report with zero balances and turnovers, the account currency in
                // every symbol column, NumerDzienny 1 and an empty ZaimportowaneFragmenty.
                // SCOPE_IDENTITY in the same batch returns the new id.
                cmd.CommandText = @"
INSERT INTO RaportyESP
           (Guid
           ,Kasa
           ,Bufor
           ,NumerSymbol
           ,NumerNumer
           ,NumerPelny
           ,RodzajRaportu
           ,OkresFrom
           ,OkresTo
           ,NumerDzienny
           ,SaldoPoczatkoweValue
           ,SaldoPoczatkoweSymbol
           ,WplatyValue
           ,WplatySymbol
           ,WyplatyValue
           ,WyplatySymbol
           ,GotowkaPoczatkoweValue
           ,GotowkaPoczatkoweSymbol
           ,GotowkaWplatyValue
           ,GotowkaWplatySymbol
           ,GotowkaWyplatyValue
           ,GotowkaWyplatySymbol
           ,ZaimportowaneFragmenty
           ,[BuforOpisuAnalitycznego]
)
     VALUES
           (@Guid
           ,@Kasa
           ,@Bufor
           ,@NumerSymbol
           ,@NumerNumer
           ,@NumerPelny
           ,@RodzajRaportu
           ,@OkresFrom
           ,@OkresTo
           ,@NumerDzienny
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,N'',
            @BuforOpisuAnalitycznego
);

SELECT SCOPE_IDENTITY();
";
                cmd.AddParameterWithValue("@Guid", Guid.NewGuid()); // !!! Cast jest niejawny
                cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
                cmd.AddParameterWithValue("@Bufor", 1);
                cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
                cmd.AddParameterWithValue("@NumerNumer", numerSeryjny);
                cmd.AddParameterWithValue("@NumerPelny", numerWyciaguPelny);
                cmd.AddParameterWithValue("@RodzajRaportu", _rodzajRaportuOkresowy); // 1 Okresowy
				cmd.AddParameterWithValue("@OkresFrom", okresFrom);
				cmd.AddParameterWithValue("@OkresTo", okresTo);

				cmd.AddParameterWithValue("@NumerDzienny", 1);
                
				cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());

				cmd.AddParameterWithValue("@BuforOpisuAnalitycznego", 1);

                try
                {
                    // SCOPE_IDENTITY yields a numeric value rather than int, hence
                    // Convert.ToInt32. PrepareForMySQL is applied to the command before execution
                    // whichever provider is in use.
                    result = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
                }
                catch (SqlException e)
                {
                    // A unique-key violation on SQL Server becomes a readable Polish message
                    // naming the full number, the pattern, the period and the account. Any other
                    // SqlException is rethrown unchanged, and MySQL provider errors are not
                    // SqlException, so they pass straight through.
                    if (e.Message.Contains("Cannot insert duplicate key row in object"))
                        throw new Exception("Nie można utworzyć nowego raportu ESP o numerze '" + numerWyciaguPelny + "' (numeracja '" + numerWyciagu + "') za okres " + okresFrom.ToString("dd-MM-yyyy") + " - " + okresTo.ToString("dd-MM-yyyy") + " w ewidencji dla rachunku " + NotifySettings.ImportAccountNo + ".\r\nIstnieje już inny raport ESP za podany okres.\r\nUsuń istniejący raport lub uwspólnij numer wyciągu.");
                    else
                        throw;
                }

            }
			else
				result = raportId;

			// Either the id of the existing report or the id just inserted.
			return result;
		}

		/// <summary>
		/// Same find-or-create flow as GetRaportESPIdV2506Latest, including the Bufor = 1 filter
		/// and insert, but without the BuforOpisuAnalitycznego column.
		/// </summary>
		private int GetRaportESPIdV11_V25(DbConnection conn, DbTransaction trans, int ewidencjaSPId, DateTime dataWyciagu, string numerWyciagu, out string numerWyciaguPelny)
		{
			numerWyciaguPelny = numerWyciagu;

			string numerSymbol = numerWyciagu;

			numerSymbol = Regex.Replace(numerSymbol, @"\*{1,}", "*");

			DateTime okresFrom = dataWyciagu.Date;
            DateTime okresTo = dataWyciagu.Date;


            if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
			{
				okresFrom = dataWyciagu.Date;
				okresTo = dataWyciagu.Date;
			}
			else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
			{
				okresFrom = (new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1)).Date;
				okresTo = dataWyciagu.Date;
			}

            //  s e l e c t   #1   +   i n s e r t
            int result = -1;
            int numerSeryjny = 1;

            var cmd = conn.CreateCommand();

            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
      ID
      ,Kasa
      ,Bufor     
      ,NumerPelny
      ,RodzajRaportu
      ,OkresFrom
      ,OkresTo      
  FROM 
RaportyESP
  WHERE 
  (NumerSymbol = @NumerSymbol) AND (OkresFrom=@OkresFrom) AND (OkresTo=@OkresTo)
  AND  (Bufor = @Bufor)
  AND (Kasa = @Kasa)
  AND (WyplatySymbol = @Waluta)
  AND (WplatySymbol = @Waluta);

SELECT COALESCE(Max(NumerNumer),0) AS NumerSeryjny    
  FROM RaportyESP
  WHERE NumerSymbol = @NumerSymbol;
";
            cmd.AddParameterWithValue("@Bufor", 1);
            cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
            cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());
            cmd.AddParameterWithValue("@Data", dataWyciagu);
            cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
            cmd.AddParameterWithValue("@OkresFrom", okresFrom);
            cmd.AddParameterWithValue("@OkresTo", okresTo);

            int raportId = -1;
            using (var r = cmd.ExecuteReader())
            {

                if (r.Read())
                {
                    raportId = (int)r["Id"];
                }
                if ((raportId == -1) && numerSymbol.Contains("*"))
                {
                    r.NextResult();

                    if (r.Read())
                    {
                        numerSeryjny = Convert.ToInt32(r["NumerSeryjny"]);
                        numerSeryjny++;
                    }
                }
            }



            //	 U p d a t e

            numerWyciaguPelny = numerWyciaguPelny.Replace("****", numerSeryjny.ToString().PadLeft(4, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("***", numerSeryjny.ToString().PadLeft(3, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("**", numerSeryjny.ToString().PadLeft(2, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("*", numerSeryjny.ToString());


            // i n s e r t
            if (raportId == -1)
            {
                var dtUtc = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The column list matches the method above except that BuforOpisuAnalitycznego is
                // absent. That column is therefore left to the database's default or null.
                cmd.CommandText = @"
INSERT INTO RaportyESP
           (Guid
           ,Kasa
           ,Bufor
           ,NumerSymbol
           ,NumerNumer
           ,NumerPelny
           ,RodzajRaportu
           ,OkresFrom
           ,OkresTo
           ,NumerDzienny
           ,SaldoPoczatkoweValue
           ,SaldoPoczatkoweSymbol
           ,WplatyValue
           ,WplatySymbol
           ,WyplatyValue
           ,WyplatySymbol
           ,GotowkaPoczatkoweValue
           ,GotowkaPoczatkoweSymbol
           ,GotowkaWplatyValue
           ,GotowkaWplatySymbol
           ,GotowkaWyplatyValue
           ,GotowkaWyplatySymbol
           ,ZaimportowaneFragmenty)
     VALUES
           (@Guid
           ,@Kasa
           ,@Bufor
           ,@NumerSymbol
           ,@NumerNumer
           ,@NumerPelny
           ,@RodzajRaportu
           ,@OkresFrom
           ,@OkresTo
           ,@NumerDzienny
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,N''
);

SELECT SCOPE_IDENTITY();
";
                cmd.AddParameterWithValue("@Guid", Guid.NewGuid()); // !!! Cast jest niejawny
                cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
                cmd.AddParameterWithValue("@Bufor", 1);
                cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
                cmd.AddParameterWithValue("@NumerNumer", numerSeryjny);
                cmd.AddParameterWithValue("@NumerPelny", numerWyciaguPelny);
                cmd.AddParameterWithValue("@RodzajRaportu", _rodzajRaportuOkresowy); // 1 Okresowy
				cmd.AddParameterWithValue("@OkresFrom", okresFrom);
				cmd.AddParameterWithValue("@OkresTo", okresTo);

				cmd.AddParameterWithValue("@NumerDzienny", 1);
                cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());



				try
                {
                    result = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
                }
                catch (SqlException e)
                {
                    // Same duplicate-key translation as above; errors that are not SqlException
                    // pass through.
                    if (e.Message.Contains("Cannot insert duplicate key row in object"))
                        throw new Exception("Nie można utworzyć nowego raportu ESP o numerze '" + numerWyciaguPelny + "' (numeracja '" + numerWyciagu + "') za okres " + okresFrom.ToString("dd-MM-yyyy") + " - " + okresTo.ToString("dd-MM-yyyy") + " w ewidencji dla rachunku " + NotifySettings.ImportAccountNo + ".\r\nIstnieje już inny raport ESP za podany okres.\r\nUsuń istniejący raport lub uwspólnij numer wyciągu.");
                    else
                        throw;
                }

            }
            else
                result = raportId;

            return result;
        }


        //-----------------------------------------------------

        private int GetRaportESPIdV11(DbConnection conn, DbTransaction trans, int ewidencjaSPId, DateTime dataWyciagu, string numerWyciagu, out string numerWyciaguPelny)
		{
			// Find-or-create flow without any Bufor handling: the lookup does not filter on Bufor
			// and the insert does not write it. An existing report therefore matches whatever its
			// buffer state.
			numerWyciaguPelny = numerWyciagu;

			string numerSymbol = numerWyciagu;

			numerSymbol = Regex.Replace(numerSymbol, @"\*{1,}", "*");

			DateTime okresFrom = dataWyciagu.Date;
            DateTime okresTo = dataWyciagu.Date;


            if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
			{
				okresFrom = dataWyciagu.Date;
				okresTo = dataWyciagu.Date;
			}
			else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
			{
				okresFrom = (new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1)).Date;
				okresTo = dataWyciagu.Date;
			}

            //  s e l e c t   #1   +   i n s e r t
            int result = -1;
			int numerSeryjny = 1;

			var cmd = conn.CreateCommand();

			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
            // The lookup and serial queries differ from the methods above only by the missing
            // Bufor condition and column.
            cmd.CommandText = @"
SELECT 
      ID
      ,Kasa
      ,NumerPelny
      ,RodzajRaportu
      ,OkresFrom
      ,OkresTo      
  FROM RaportyESP
  WHERE 
  (NumerSymbol = @NumerSymbol) AND (OkresFrom=@OkresFrom) AND (OkresTo=@OkresTo)
  AND (Kasa = @Kasa)
  AND (WyplatySymbol = @Waluta)
  AND (WplatySymbol = @Waluta);

SELECT COALESCE(Max(NumerNumer),0) AS NumerSeryjny    
  FROM RaportyESP
  WHERE NumerSymbol = @NumerSymbol;
";
			cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
            cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());
			cmd.AddParameterWithValue("@Data", dataWyciagu);
			cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
			cmd.AddParameterWithValue("@OkresFrom", okresFrom);
			cmd.AddParameterWithValue("@OkresTo", okresTo);

			int raportId = -1;
			using (var r = cmd.ExecuteReader())
			{

				if (r.Read())
				{
					raportId = (int)r["Id"];
				}
                if ((raportId == -1) && numerSymbol.Contains("*"))
                {
                    r.NextResult();

                    if (r.Read())
                    {
                        numerSeryjny = Convert.ToInt32(r["NumerSeryjny"]);
                        numerSeryjny++;                      
					}
                }
            }

            

            //	 U p d a t e

            numerWyciaguPelny = numerWyciaguPelny.Replace("****", numerSeryjny.ToString().PadLeft(4, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("***", numerSeryjny.ToString().PadLeft(3, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("**", numerSeryjny.ToString().PadLeft(2, '0'));
            numerWyciaguPelny = numerWyciaguPelny.Replace("*", numerSeryjny.ToString());


			// i n s e r t
            if (raportId == -1)
            {
                var dtUtc = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
INSERT INTO RaportyESP
           (Guid
           ,Kasa
           ,NumerSymbol
           ,NumerNumer
           ,NumerPelny
           ,RodzajRaportu
           ,OkresFrom
           ,OkresTo
           ,NumerDzienny
           ,SaldoPoczatkoweValue
           ,SaldoPoczatkoweSymbol
           ,WplatyValue
           ,WplatySymbol
           ,WyplatyValue
           ,WyplatySymbol
           ,GotowkaPoczatkoweValue
           ,GotowkaPoczatkoweSymbol
           ,GotowkaWplatyValue
           ,GotowkaWplatySymbol
           ,GotowkaWyplatyValue
           ,GotowkaWyplatySymbol
           ,ZaimportowaneFragmenty)
     VALUES
           (@Guid
           ,@Kasa
           ,@NumerSymbol
           ,@NumerNumer
           ,@NumerPelny
           ,@RodzajRaportu
           ,@OkresFrom
           ,@OkresTo
           ,@NumerDzienny
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,0.0
           ,@Waluta
           ,N''
);

SELECT SCOPE_IDENTITY();
";
                cmd.AddParameterWithValue("@Guid", Guid.NewGuid()); // !!! Cast jest niejawny
                cmd.AddParameterWithValue("@Kasa", ewidencjaSPId);
                cmd.AddParameterWithValue("@NumerSymbol", numerSymbol);
                cmd.AddParameterWithValue("@NumerNumer", numerSeryjny);
                cmd.AddParameterWithValue("@NumerPelny", numerWyciaguPelny);
                cmd.AddParameterWithValue("@RodzajRaportu", _rodzajRaportuOkresowy); // 1 Okresowy
				cmd.AddParameterWithValue("@OkresFrom", okresFrom);
				cmd.AddParameterWithValue("@OkresTo", okresTo);

				cmd.AddParameterWithValue("@NumerDzienny", 1);

				cmd.AddParameterWithValue("@Waluta", _a.AccountCurrency.ToUpper());



				try
                {
                    result = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
                }
                catch (SqlException e)
                {
                    // Unlike the methods above, this message quotes the raw pattern rather than
                    // the filled-in number and does not name the account.
                    if (e.Message.Contains("Cannot insert duplicate key row in object"))
                        throw new Exception("Nie można utworzyć nowego raportu ESP o numerze '" + numerWyciagu + "' za okres " + okresFrom.ToString("dd-MM-yyyy") + " - " + okresTo.ToString("dd-MM-yyyy") + ".\r\nIstnieje już inny raport ESP za podany okres.\r\nUsuń istniejący raport lub uwspólnij numer wyciągu.");
                    else
                        throw;
                }

            }
			else
				result = raportId;

			return result;
		}




		
	}
}
