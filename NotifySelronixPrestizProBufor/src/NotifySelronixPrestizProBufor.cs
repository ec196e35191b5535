/*
 * Exports queued bank transactions into the buffer tables of a Firebird accounting database. Each
 * period gets one buffered statement row in BUF_RAPORTKBI, and each transaction gets one document
 * row in BUF_KBIDOK. PerformSendNotifyImplementation first reads the schema version and the
 * matching bank-account definition into instance fields. Every later step reads those fields, so
 * that step must run before GetRaportKBIId or InsertKBIDok. Each queued transaction then runs in
 * its own database transaction: the statement for its period is found or created, a contractor is
 * searched through a chain of configurable lookups, an exchange rate is applied when needed, and
 * the document row is inserted.
 */
using FirebirdSql.Data.FirebirdClient;
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction.Extensions;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel
{
	/// <summary>
	/// AddTransaction filters transactions before the base class accepts them, and the overridden
	/// PerformSendNotifyImplementation drains queue into the database.
	/// </summary>
	public class NotifySelronixPrestizProBufor : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
	{
		/// <summary>
		/// Highest NRWERSJI in the WERSJA table, or 0 when the table is empty. It is set at the
		/// start of each export and compared with DB_VERSION_SPLIT_PAYMENT to pick between two
		/// variants of the SQL.
		/// </summary>
		private int _dbNrWersji;
		/// <summary>
		/// At this version or above, DEFKBI has ID_DEFKBISPVAT and BUF_KBIDOK has the VAT amount
		/// columns, so the wider queries are used; below it the narrower ones run.
		/// </summary>
		private const int DB_VERSION_SPLIT_PAYMENT = 347;
		/// <summary>
		/// The fields from here to _rachunekPowiazanyVAT cache the matched DEFKBI row. GetDefKBI
		/// fills them and later steps only read them.
		/// </summary>
		private int? _defDokKBIId;
		private int? _numeracjaKBIId;
		private int? _walutaId;
		private bool _numeryRapCiagle;
		private int? _defKBIId;
		private int? _defKBISPVATId;
		/// <summary>
		/// The three first-number fields start at 1 and are overwritten from NRKPBO, NRKWBO and
		/// NRRAPBO once GetDefKBI finds a row. GetRaportKBIId uses _numerRAPBOPierwszy as the
		/// report number of a newly created statement.
		/// </summary>
		private int? _numerKPBOPierwszy = 1;
		private int? _numerKWBOPierwszy = 1;
		private int? _numerRAPBOPierwszy = 1;
		/// <summary>
		/// Replaces the {KBI} placeholder in statement numbers and stays empty until GetDefKBI
		/// runs.
		/// </summary>
		private string _defKBIOznaczenie = "";
		/// <summary>
		/// Account number of the linked VAT definition. It stays empty when the matched account has
		/// none, which turns off split-payment detection in InsertKBIDok.
		/// </summary>
		private string _rachunekPowiazanyVAT = "";
		/// <summary>
		/// Starts with a fresh settings object; the public setter of NotifySettings lets callers
		/// replace it.
		/// </summary>
		public NotifySelronixPrestizProBufor()
		{
			NotifySettings = new NotifySettings();
		}
		/// <summary>
		/// Also used as the title of message boxes and toast notifications.
		/// </summary>
		public override string GateName
		{
			get
			{
				return "Eksport wyciągów do Selronix Prestiż \\ Pro";
			}
		}
		public override string GateVer
		{
			get
			{
				return "2.2";
			}
		}
		public NotifySettings NotifySettings
		{ get; set; }
		/// <summary>
		/// Values are matched against NAGL.ID_GRUPADOK. Document-number lookup uses the sales and
		/// purchase groups, order-number lookup uses the two order groups, and the custom
		/// identifier uses all four.
		/// </summary>
		private enum GrupaDok
		{
			SprzedazTowarowHandlowych = 10,
			ZakupTowarowHandlowych = 20,
			ZamowieniaDoDostawcow = 70,
			ZamowieniaOdObiorcow = 80
		}
		/// <summary>
		/// Cast from NotifySettings.TypKursu. PobierzKursWaluty maps each member to a rate column
		/// and treats any other value like Sredni.
		/// </summary>
		private enum RodzajKursu
		{
			Zakupu = 0,
			Sredni = 1,
			Sprzedazy = 2
		}
		/// <summary>
		/// Zero counts as a credit. Example: with credits switched off, amounts of 0 and 120 are
		/// dropped and -50 reaches the base queue; with debits switched off, the reverse happens.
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
		/// Blocks until the dialog closes, then disposes it.
		/// </summary>
		public override void Configure(object o)
		{
			using (FormNotifySettings f = new FormNotifySettings(this))
				f.ShowDialog();
		}
		/// <summary>
		/// Host may carry a port after a colon. "dbserver:3051" gives DataSource dbserver and Port
		/// 3051, while "dbserver" leaves the builder's default port. Only the first two parts are
		/// used, and a non-numeric port makes int.Parse throw.
		/// </summary>
		private string GetConnectionString()
		{
			FbConnectionStringBuilder fcsb = new FbConnectionStringBuilder();
			string[] fbHostA = NotifySettings.DatabaseConnectivity.Host.Split(new string[] { ":" }, StringSplitOptions.None);
			fcsb.DataSource = fbHostA[0];
			if (fbHostA.Length > 1)
				fcsb.Port = int.Parse(fbHostA[1]);
			fcsb.Database = NotifySettings.DatabaseConnectivity.Database;
			// An empty login or password falls back to built-in default credentials.
			fcsb.UserID = (NotifySettings.DatabaseConnectivity.UserLogin == "" ? "SYSDBA" : NotifySettings.DatabaseConnectivity.UserLogin);
			fcsb.Password = (NotifySettings.DatabaseConnectivity.UserPassword == "" ? "masterkey" : NotifySettings.DatabaseConnectivity.UserPassword);
			return fcsb.ConnectionString;
		}
		/// <summary>
		/// Returns true only when the connection opens and a statement against RAPORTKBI runs. Any
		/// exception is shown in a message box instead of being thrown, and the method then returns
		/// false.
		/// </summary>
		public bool TestConnectivity()
		{
			try
			{
				using (FbConnection conn = new FbConnection(GetConnectionString()))
				{
					conn.Open();
					var command = conn.CreateCommand();
					command.CommandText = "SELECT COUNT(*) FROM RAPORTKBI";
					command.ExecuteNonQuery();
					return true;
				}
			}
			catch (Exception err)
			{
				MsgBox("Selronix Prestiż/Pro: Błąd połączenia z bazą danych:\r\n" + err.Message);
			}
			return false;
		}
		/// <summary>
		/// COALESCE turns an empty WERSJA table into 0, so an empty table selects the older SQL
		/// variants.
		/// </summary>
		private int GetNrWersji(FbConnection conn)
		{
			var command = conn.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"
SELECT 
	COALESCE(MAX(a.NRWERSJI),0)
FROM 
    WERSJA a
";
			return Convert.ToInt32(command.ExecuteScalar());
		}
		/// <summary>
		/// Shows a modal information box without an owner window, titled with GateName.
		/// </summary>
		public void MsgBox(string msg)
		{
			System.Windows.Forms.MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		/// <summary>
		/// Finds the active DEFKBI row for the target account and currency and caches its ids in
		/// fields. Returns ID_DEFKBI, or throws when nothing matches.
		/// </summary>
		private int GetDefKBI(FbConnection conn)
		{
			//Sprawdz czy jest podany numer rachunku bankowego do importu, jezeli nie pobierz numer rachunku z konta
			string numerRachunkuImportu = NotifySettings.ImportAccountNo;
			// The configured import account wins. The account number from _a is the fallback, and
			// with neither the export stops.
			if (string.IsNullOrEmpty(numerRachunkuImportu))
				numerRachunkuImportu = _a.AccountNumber;

			if (string.IsNullOrEmpty(numerRachunkuImportu))
				throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
			var command = conn.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;

			// Both queries filter the same way; the newer one also reads ID_DEFKBISPVAT, which
			// older schemas lack.
			if (_dbNrWersji >= DB_VERSION_SPLIT_PAYMENT)
			{
				command.CommandText = @"
SELECT 
    b.ID_DEFKBI, b.ID_DEFKBISPVAT, b.OZNNRWYDRKBI, b.NAZWA, b.NRODD, b.ID_WODDZIALE, b.ID_DEFDOK, n.ID_NUMERACJA,
    w.ID_WALUTA, b.NRKPBO, b.NRKWBO, b.NRRAPBO, b.NUMERYRAPCIAGLE
FROM 
    DEFKBI b
INNER JOIN WALUTA w ON w.ID_WALUTA = b.ID_WALUTA
INNER JOIN NUMERACJA n ON n.ID_TABELI1 = b.ID_DEFKBI
WHERE
    (REPLACE(REPLACE(KONTOBANKOWE,' ',''),'-','') LIKE @NumerBezSeparatorow)
AND
    (b.TYPKBI = 2)
AND 
    (b.AKTYWNY = 1)
AND 
    (w.SKROT = @walutaSymbol)
";

			}
			else
			{
				command.CommandText = @"
SELECT 
    b.ID_DEFKBI, b.OZNNRWYDRKBI, b.NAZWA, b.NRODD, b.ID_WODDZIALE, b.ID_DEFDOK, n.ID_NUMERACJA,
    w.ID_WALUTA, b.NRKPBO, b.NRKWBO, b.NRRAPBO, b.NUMERYRAPCIAGLE
FROM 
    DEFKBI b
INNER JOIN WALUTA w ON w.ID_WALUTA = b.ID_WALUTA
INNER JOIN NUMERACJA n ON n.ID_TABELI1 = b.ID_DEFKBI
WHERE
    (REPLACE(REPLACE(KONTOBANKOWE,' ',''),'-','') LIKE @NumerBezSeparatorow)
AND
    (b.TYPKBI = 2)
AND 
    (b.AKTYWNY = 1)
AND 
    (w.SKROT = @walutaSymbol)
";

			}

			// The pattern is "%" plus the number after NumberRachunkuBezSeparatorowIPL, and the
			// stored number has spaces and dashes stripped. Any stored account whose cleaned
			// number ends with the given one therefore matches. Only the first returned row is
			// used, and the currency must equal the upper-cased AccountCurrency exactly.
			string numerBezSeparatorow = numerRachunkuImportu;
			string symbolWaluty = _a.AccountCurrency.ToUpper();
			command.Parameters.AddWithValue("@walutaSymbol", symbolWaluty);
			command.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + StatementExportNotifyBase.NumberRachunkuBezSeparatorowIPL(numerBezSeparatorow));
			// Cleared before reading, so values from an earlier export on this instance cannot
			// survive when the new lookup finds no linked VAT account.
			_defKBIId = null;
			_defKBISPVATId = null;
			_rachunekPowiazanyVAT = "";
			using (var dr = command.ExecuteReader())
			{
				if (dr.Read())
				{
					_defKBIId = Convert.ToInt32(dr["ID_DEFKBI"]);
					_defKBIOznaczenie = dr["OZNNRWYDRKBI"] as string ?? "";
					// The column is read only on the newer schema, where the query selects it;
					// DBNull leaves the id null.
					if (_dbNrWersji >= DB_VERSION_SPLIT_PAYMENT && dr["ID_DEFKBISPVAT"] != null && dr["ID_DEFKBISPVAT"] != DBNull.Value)
						_defKBISPVATId = Convert.ToInt32(dr["ID_DEFKBISPVAT"]);
					_defDokKBIId = Convert.ToInt32(dr["ID_DEFDOK"]);
					_numeracjaKBIId = Convert.ToInt32(dr["ID_NUMERACJA"]);
					_walutaId = Convert.ToInt32(dr["ID_WALUTA"]);
					_numerKPBOPierwszy = Convert.ToInt32(dr["NRKPBO"]);
					_numerKWBOPierwszy = Convert.ToInt32(dr["NRKWBO"]);
					_numerRAPBOPierwszy = Convert.ToInt32(dr["NRRAPBO"]);
					_numeryRapCiagle = Convert.ToBoolean(dr["NUMERYRAPCIAGLE"]);
				}
			}
			// Without a matching definition nothing can be exported, so the whole export stops
			// here.
			if (_defKBIId == null)
				throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerBezSeparatorow + " w bazie programu Selronix.");
			// The linked VAT definition is another DEFKBI row, and its KONTOBANKOWE becomes
			// _rachunekPowiazanyVAT. If that row is missing, the id stays set and the account
			// stays empty.
			if (_defKBISPVATId != null)
			{
				command = conn.CreateCommand();
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
    ID_DEFKBI,
    KONTOBANKOWE
FROM
    DEFKBI
WHERE
    (ID_DEFKBI = @ID_DEFKBI)
";
				command.Parameters.AddWithValue("@ID_DEFKBI", _defKBISPVATId.Value);
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						_defKBISPVATId = Convert.ToInt32(dr["ID_DEFKBI"]);
						_rachunekPowiazanyVAT = dr["KONTOBANKOWE"] as string ?? "";
					}
				}
			}
			return _defKBIId.Value;
		}
		/// <summary>
		/// Puts the serial number in place of every '#', with no padding. Example: "W-#" with 5
		/// gives "W-5".
		/// </summary>
		private static string GetUkladFormatZeros(string numerUklad, int numerSeryjny)
		{
			numerUklad = numerUklad.Replace("#", numerSeryjny.ToString());
			return numerUklad;
		}
		/// <summary>
		/// Returns the BUF_RAPORTKBI id of the statement for the period of dataWyciagu on the given
		/// account, creating the statement when none exists. It reports the statement's number
		/// through numerRaportuKBI. It runs inside trans, so a rollback also removes a statement
		/// created for a failed transaction.
		/// </summary>
		private int GetRaportKBIId(FbConnection conn, FbTransaction trans, int statementAccountId, DateTime dataWyciagu, string numerWyciagu, DateTime dataKsiegowania, out int numerRaportuKBI)
		{
            numerRaportuKBI = _numerRAPBOPierwszy.Value;
			DateTime dataOd = dataWyciagu.Date;
			DateTime dataDo = dataWyciagu.Date;
			// Daily statements cover one day; monthly ones run from the 1st to dataWyciagu.
			// Example: in monthly mode PerformSendNotifyImplementation passes the last day of the
			// month, so a date of the 30th gives the range 1st to 30th. Other statement types keep
			// the single-day range.
			if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
			{
				dataOd = dataWyciagu.Date;
				dataDo = dataWyciagu.Date;
			}
			else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
			{
				dataOd = new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1).Date;
				dataDo = dataWyciagu.Date;
			}
			var command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
SELECT
    ID_BUF_RAPORTKBI,    
    ODB_NRWYCIAGU,
    ODB_NRDODATKOWY,
    ZREALIZOWANO
FROM
    BUF_RAPORTKBI
WHERE 
    (ID_DEFKBI = @ID_DEFKBI)
AND (ODB_DATAOD = @OkresFrom) 
AND (ODB_DATADO = @OkresTo)
";
			// Both bounds of the period must match exactly, so a statement created under a
			// different statement type is not reused.
			command.Parameters.AddWithValue("@ID_DEFKBI", statementAccountId);
			command.Parameters.AddWithValue("@OkresFrom", dataOd);
			command.Parameters.AddWithValue("@OkresTo", dataDo);

			// uklad becomes a LIKE pattern that matches every number built from the same template.
			// With continuous numbering the year becomes four '_' wildcards, so numbers from all
			// years match; '#' becomes '%'.
			string uklad = this.NotifySettings.BankStatementNumber;
			if (_numeryRapCiagle)
				uklad = uklad.Replace("{yyyy}", "____");

			uklad = FormatujNumerWyciagu(dataWyciagu, uklad);
			// The check runs on the already formatted number from the caller. A template without
			// '#' creates each new statement with number 1 and a fixed text.
			bool uzywaInkremetujNumerWyciagu = numerWyciagu.Contains("#");
			if (uzywaInkremetujNumerWyciagu)
				uklad = uklad.Replace("#", "%");
			string numerDodatkowyWyciagu = "";
			bool wyciagOdlozony = false;
			int? bufId = null;
			using (var dr = command.ExecuteReader())
			{
				if (dr.Read())
				{
					bufId = Convert.ToInt32(dr["ID_BUF_RAPORTKBI"]);
					// An existing statement reports its stored ODB_NRWYCIAGU.
					numerRaportuKBI = Convert.ToInt32(dr["ODB_NRWYCIAGU"]);
					wyciagOdlozony = Convert.ToBoolean(dr["ZREALIZOWANO"]);
					numerDodatkowyWyciagu = dr["ODB_NRDODATKOWY"] as string ?? "";
				}
			}
			// A found statement with ZREALIZOWANO set cannot take new documents, so the whole
			// transaction fails; an open statement is reused as it is.
			if (bufId.HasValue && wyciagOdlozony)
				throw new Exception("Wyciąg bankowy " + numerDodatkowyWyciagu + " został już zamknięty.");
			if (bufId.HasValue == false)
			{
				// numerRaportuKBI falls back to the definition's first number, while ODB_NRWYCIAGU
				// gets numerSeryjny. The two differ once serial numbers pass 1.
				numerRaportuKBI = _numerRAPBOPierwszy.Value;
				int numerSeryjny = 0;
				if (uzywaInkremetujNumerWyciagu)
				{
					// MAX runs over the matching rows, and with none the NULL result becomes 0.
					// Example: existing numbers 1 to 4 give 4, so the new statement gets 5 and its
					// text has '#' replaced by 5.
					command = conn.CreateCommand();
					command.Transaction = trans;
					command.CommandType = System.Data.CommandType.Text;
					command.CommandText = @"
SELECT MAX(ODB_NRWYCIAGU) AS NumerSeryjny
  FROM BUF_RAPORTKBI
  WHERE 
(ODB_NRDODATKOWY LIKE @ODB_NRDODATKOWY)
AND (ID_DEFKBI = @ID_DEFKBI)

";
					command.Parameters.AddWithValue("@ODB_NRDODATKOWY", uklad);
					command.Parameters.AddWithValue("@ID_DEFKBI", statementAccountId);
					using (var dr = command.ExecuteReader())
					{
						if (dr.Read())
							numerSeryjny = (int)(dr["NumerSeryjny"] as int? ?? 0);
					}
				}
				numerSeryjny++;
				// The new row takes its key from GEN_BUF_RAPORTKBI. It starts with ZREALIZOWANO
				// and POPRAWNY at 0 and no ID_RAPORTKBI.
				command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
INSERT INTO BUF_RAPORTKBI
	(ID_BUF_RAPORTKBI, ID_DEFKBI, ID_RAPORTKBI, ODB_DATAOD, ODB_DATADO, ODB_NRWYCIAGU, ODB_NRDODATKOWY, 
ODB_OPIS, ODB_KODBANKU, ZREALIZOWANO, POPRAWNY)
VALUES 
	(gen_id(GEN_BUF_RAPORTKBI, 1), @ID_DEFKBI, NULL, @ODB_DATAOD, @ODB_DATADO, @ODB_NRWYCIAGU, @ODB_NRDODATKOWY, 
'', @ODB_KODBANKU, 0, 0)
RETURNING ID_BUF_RAPORTKBI;
";
				string nrDodatkowy = numerWyciagu;
				if (uzywaInkremetujNumerWyciagu)
					nrDodatkowy = GetUkladFormatZeros(nrDodatkowy, numerSeryjny);

				command.Parameters.AddWithValue("@ID_DEFKBI", statementAccountId);
				command.Parameters.AddWithValue("@ODB_DATAOD", dataOd);
				command.Parameters.AddWithValue("@ODB_DATADO", dataDo);
				command.Parameters.AddWithValue("@ODB_NRWYCIAGU", numerSeryjny);
				command.Parameters.AddWithValue("@ODB_NRDODATKOWY", nrDodatkowy);
				// For an NRB-format account, the bank code field gets the eight characters after
				// the first two; other formats store an empty string.
				command.Parameters.AddWithValue("@ODB_KODBANKU", IsNRBAccountFormat(_a.AccountNumber) ? _a.AccountNumber.Substring(2, 8) : "");
				// The insert returns the id given to the new statement.
				bufId = Convert.ToInt32(command.ExecuteScalar());
			}
			return bufId.Value;
		}
		/// <summary>
		/// Looks up one rate in the table whose number is numerTabeli and returns null when no row
		/// matches. Each subquery must yield at most one row, since both are compared with '='.
		/// </summary>
		private decimal? PobierzKursWaluty(FbConnection conn, FbTransaction trans, string numerTabeli, string symbolWaluty, DateTime dataWaluty, RodzajKursu typKursu)
		{
			decimal? kurs = null;
			var command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
SELECT 
KURSKUPNO,
KURSSPRZEDAZ,
KURSSREDNI
FROM WartKursow
WHERE 
ID_TABELAKURSOWA = (SELECT 
ID_TABELAKURSOWA
FROM TabelaKursowa 
WHERE NRTABELI = @NRTABELI
)
AND 
ID_WALUTA = (SELECT ID_WALUTA FROM Waluta WHERE SKROT = @SKROT)
";
			command.Parameters.AddWithValue("@NRTABELI", numerTabeli);
			command.Parameters.AddWithValue("@SKROT", symbolWaluty);
			using (var dr = command.ExecuteReader())
			{
				if (dr.Read())
				{

					string colName;
					switch (typKursu)
					{
						case RodzajKursu.Sprzedazy:
							colName = "KURSSPRZEDAZ";
							break;
						case RodzajKursu.Zakupu:
							colName = "KURSKUPNO";
							break;
						default:
							colName = "KURSSREDNI";
							break;
					}
					kurs = Convert.ToDecimal(dr[colName]);
				}
			}
			return kurs;
		}
		/// <summary>
		/// Builds and inserts one BUF_KBIDOK row for a transaction under the statement kbiRaportId.
		/// It picks the description, converts the amount, identifies the contractor, chooses the
		/// document definition and fills the amount columns by sign.
		/// </summary>
		private void InsertKBIDok(FbConnection conn, FbTransaction trans, int kbiRaportId, int numerRaportuKBI, DateTime dtWyciagu, ITransaction.ITransaction transaction)
		{
			string partnerName = (transaction.TransactionPartnerName ?? "");
			string partnerNumerKonta = transaction.TransactionPartnerAccountNo ?? "";
			if (string.IsNullOrEmpty(partnerNumerKonta))
				partnerNumerKonta = transaction.TransactionPartnerAccountNoVirtual ?? "";
			string description = "";
			// With ImportOnlyPaymentDetails, the payment details are preferred and the one-line
			// description is used only when they are empty.
			if (this.NotifySettings.ImportOnlyPaymentDetails == true)
			{
				description = Helper.GetPaymentDetails(transaction);
				if (string.IsNullOrEmpty(description))
					description = Helper.GetSingleLineDescription(transaction) ?? "";
			}
			else
			{
				description = Helper.GetSingleLineDescription(transaction) ?? "";
			}
			// Amounts are stored as positive values; the sign only chooses the column set.
			// Example: -250.00 is written as ODB_ROZCHOD 250.00, with zeros on the income side.
			bool transakcjaPrzychod = transaction.TransactionAmount >= 0;
			decimal kwota = Math.Abs(transaction.TransactionAmount);
			string symbolWaluty = _a.AccountCurrency.ToUpper();
			decimal? kursWaluty = 1.0M;
			RodzajKursu typKursu = (RodzajKursu)this.NotifySettings.TypKursu;
			DateTime dataKursu = transaction.TransactionBookingDate;
			// PLN, or an empty table template, keeps the rate at 1.
			if (symbolWaluty != "PLN")
			{
				string numerTabeliKursu = this.NotifySettings.TabelaKursuSymbol;
				if (!string.IsNullOrEmpty(numerTabeliKursu))
				{
					// The table number is a template. {NBP-1D} moves the rate date one day back,
					// lets GetWorkingDay adjust it, then works like {NBP}. {yyyy}, {MM} and {dd}
					// take the rate date, and {NBP} takes GetWorkingDays from the 1st of January
					// to that date, padded to three digits. Example: a count of 7 turns "T{NBP}"
					// into "T007".
					if (numerTabeliKursu.Contains("{NBP-1D}"))
					{
						dataKursu = dataKursu.AddDays(-1);
						dataKursu = GetWorkingDay(dataKursu);
						numerTabeliKursu = numerTabeliKursu.Replace("{NBP-1D}", "{NBP}");
					}
					numerTabeliKursu = numerTabeliKursu.Replace("{yyyy}", dataKursu.ToString("yyyy", CultureInfo.InvariantCulture));
					numerTabeliKursu = numerTabeliKursu.Replace("{MM}", dataKursu.ToString("MM", CultureInfo.InvariantCulture));
					numerTabeliKursu = numerTabeliKursu.Replace("{dd}", dataKursu.ToString("dd", CultureInfo.InvariantCulture));
					int nrBankowy = GetWorkingDays(new DateTime(dataKursu.Year, 1, 1), dataKursu);
					numerTabeliKursu = numerTabeliKursu.Replace("{NBP}", nrBankowy.ToString().PadLeft(3, '0'));
					kursWaluty = PobierzKursWaluty(conn, trans, numerTabeliKursu, symbolWaluty, dataKursu, typKursu);
					// A foreign-currency transaction without a rate fails rather than being stored
					// at rate 1.
					if (kursWaluty == null)
						throw new Exception(GateName + ": Brak definicji kursu waluty " + symbolWaluty + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy"));
				}
			}
			// Example: 100.00 at rate 4.50 gives 450.00. The ?? 0 would only act on a null rate,
			// which the check above rules out.
			decimal wartoscPLN = kwota * kursWaluty ?? 0;
			int? numerKontrahenta = null;
			string numerRachunku = "";
			string typPodmiotu = "";
			// The account mapping runs first. Every later lookup runs only while no contractor is
			// found and its setting is on, in this order: partner account, trade document number,
			// order number, custom identifier, company name, personal data, symbol, NIP, email.
			// The first hit wins, so reordering changes results.
			if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out numerRachunku, out typPodmiotu))
				GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, out numerKontrahenta);
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByAccountNumber)
				GetKontrahentIdByAccountNumber(conn, trans, partnerNumerKonta, out numerKontrahenta);
			string paymentDetails = Helper.GetPaymentDetails(transaction);
			// Document and order lookups get the payment details twice: once as the number to
			// match exactly and once as text to split into fragments.
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByDokumentFinansowy)
				GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, Helper.GetPaymentDetails(transaction) ?? "", out numerKontrahenta);
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByNumerZamowienia)
				GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, Helper.GetPaymentDetails(transaction) ?? "", out numerKontrahenta);
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByCustomIdentifier && string.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat) == false)
			{
				string customIdentifier = StatementExportNotifyBase.GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);
				if (string.IsNullOrEmpty(customIdentifier) == false)
				{
					string numerPelny = "";
					string numerObcy = "";
					GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out numerKontrahenta, out numerPelny, out numerObcy);
				}
			}
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByCompanyName)
			{
				// The postal code comes from the one-line description and narrows the first name
				// search when it is found.
				var kodPocztowy = StatementExportNotifyBase.GetKodPocztowy(Helper.GetSingleLineDescription(transaction));
				GetKontrahentIdByCompanyName(conn, trans, Helper.GetPartnerName(transaction) ?? "", kodPocztowy, out numerKontrahenta);
			}
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByPersonalData)
			{
				string nazwiskoPo = "";
				string nazwiskoPrzed = "";
				string imie = "";
				string kodPocztowy = "";
				if (StatementExportNotifyBase.GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
				{
					GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out numerKontrahenta);
				}
			}
			if (numerKontrahenta == null && this.NotifySettings.IdentifyBySymbol)
			{
				GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out numerKontrahenta);
			}
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByNIP)
			{
				GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out numerKontrahenta);
			}
			if (numerKontrahenta == null && this.NotifySettings.IdentifyByEmail)
			{
				var email = StatementExportNotifyBase.GetEmail(Helper.GetSingleLineDescription(transaction));
				GetKontrahentIdByEmail(conn, trans, email, out numerKontrahenta);
			}
			
			// A partner account number, even without a known contractor, is enough to choose the
			// settlement document codes below.
			bool zadlRachBanIstnieje = false;
			if (!string.IsNullOrEmpty(partnerNumerKonta))
				zadlRachBanIstnieje = true;
			decimal splitPaymentVAT = 0.0M;
			string splitPaymentRachunekKontrahenta = "";
			string splitPaymentRachunekFirma = "";
			// Split payment is checked only for PLN accounts with a linked VAT account, and only
			// when the description does not already mention that account. Otherwise
			// splitPaymentVAT stays 0.
			if ((this.NotifySettings.IdentyfikacjaPlatnosciPodzielonej == true) && symbolWaluty == "PLN" && string.IsNullOrEmpty(_rachunekPowiazanyVAT) == false && transaction.TransactionDescription.Contains(_rachunekPowiazanyVAT) == false)
			{
				StatementExportNotifyBase.IsSplitPayment(transaction, out splitPaymentVAT, out splitPaymentRachunekKontrahenta, out splitPaymentRachunekFirma);
			}
			// Example: a credit with a found contractor uses DokumentKodBPRozliczenieKontrahent. A
			// debit with no contractor and no partner account uses DokumentKodBWInne.
			string symbolDokumentu = transakcjaPrzychod ? this.NotifySettings.DokumentKodBPInne : this.NotifySettings.DokumentKodBWInne;
			if (numerKontrahenta.HasValue || zadlRachBanIstnieje)
				symbolDokumentu = transakcjaPrzychod ? this.NotifySettings.DokumentKodBPRozliczenieKontrahent : this.NotifySettings.DokumentKodBWRozliczenieKontrahent;
			var command = conn.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
			command.Transaction = trans;
			command.CommandText = @"
SELECT
	ID_DEFDOK	
FROM
	DEFDOK
WHERE 
    (SKROTDEFDOK = @SKROTDEFDOK) 
AND 
    (AKTYWNY = 1);
";
			command.Parameters.AddWithValue("@SKROTDEFDOK", symbolDokumentu);
			// The code must name an active DEFDOK row. A missing one fails the transaction, so no
			// document row is written.
			int? defDokId = command.ExecuteScalar() as int?;
			if (defDokId == null)
				throw new Exception("Brak definicji dokumentu " + symbolDokumentu + ".");

			command = conn.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
			command.Transaction = trans;
			// Only the newer schema has the two VAT columns, so the older insert leaves them out.
			if (_dbNrWersji >= DB_VERSION_SPLIT_PAYMENT)
			{
				command.CommandText = @"
INSERT INTO 
    BUF_KBIDOK
(
ID_BUF_KBIDOK, ID_BUF_RAPORTKBI, ID_KBIDOK, ID_DEFDOK, ID_KONTRAH, ODB_SKROTDEFDOK, ODB_TYPKONTRAH, ODB_OPIS, 
ODB_PRZYCHOD, ODB_PRZYCHODPLN, ODB_PRZYCHODVAT, ODB_ROZCHOD, ODB_ROZCHODPLN, ODB_ROZCHODVAT, ODB_KURS, 
ODB_DATA, ODB_NR, ODB_NAZWAKONTRAH, ODB_ADRESKONTRAH, ODB_NIPKONTRAH, ODB_KONTOKONTRAHENTA, ODB_KONTOWIRTUALNE, 
ODB_DODATKOWYOPIS, ODB_NUMERYDOKSPLACANYCH, ODB_KWOTYDOKSPLACANYCH, 
POPRAWNYDOKUMENT, POPRAWNEROZLICZENIE, SPOSOBROZLICZENIA, ID_KODOPERBANK, 
ODB_NRDOKZEWPOWIAZZAMWZ, ODB_NAGLPOWIAZZAMWZ, NRDOKSPLAC, KWOTYDOKSPLAC
)
    VALUES 
(
gen_id(GEN_BUF_KBIDOK, 1), @ID_BUF_RAPORTKBI, NULL, @ID_DEFDOK, @ID_KONTRAH, '', @ODB_TYPKONTRAH, @ODB_OPIS, 
@ODB_PRZYCHOD, @ODB_PRZYCHODPLN, @ODB_PRZYCHODVAT, @ODB_ROZCHOD, @ODB_ROZCHODPLN, @ODB_ROZCHODVAT, @ODB_KURS, 
@ODB_DATA, @ODB_NR, @ODB_NAZWAKONTRAH, '', '', @ODB_KONTOKONTRAHENTA, '', 
'', '', '',
0, 0, 0, @ID_KODOPERBANK, 
'', NULL, NULL, NULL
);
";
			}
			else
			{
				command.CommandText = @"
INSERT INTO 
    BUF_KBIDOK
(
ID_BUF_KBIDOK, ID_BUF_RAPORTKBI, ID_KBIDOK, ID_DEFDOK, ID_KONTRAH, ODB_SKROTDEFDOK, ODB_TYPKONTRAH, ODB_OPIS, 
ODB_PRZYCHOD, ODB_PRZYCHODPLN, ODB_ROZCHOD, ODB_ROZCHODPLN, ODB_KURS, 
ODB_DATA, ODB_NR, ODB_NAZWAKONTRAH, ODB_ADRESKONTRAH, ODB_NIPKONTRAH, ODB_KONTOKONTRAHENTA, ODB_KONTOWIRTUALNE, 
ODB_DODATKOWYOPIS, ODB_NUMERYDOKSPLACANYCH, ODB_KWOTYDOKSPLACANYCH, 
POPRAWNYDOKUMENT, POPRAWNEROZLICZENIE, SPOSOBROZLICZENIA, ID_KODOPERBANK, 
ODB_NRDOKZEWPOWIAZZAMWZ, ODB_NAGLPOWIAZZAMWZ, NRDOKSPLAC, KWOTYDOKSPLAC
)
    VALUES 
(
gen_id(GEN_BUF_KBIDOK, 1), @ID_BUF_RAPORTKBI, NULL, @ID_DEFDOK, @ID_KONTRAH, '', @ODB_TYPKONTRAH, @ODB_OPIS, 
@ODB_PRZYCHOD, @ODB_PRZYCHODPLN, @ODB_ROZCHOD, @ODB_ROZCHODPLN, @ODB_KURS, 
@ODB_DATA, @ODB_NR, @ODB_NAZWAKONTRAH, '', '', @ODB_KONTOKONTRAHENTA, '', 
'', '', '',
0, 0, 0, @ID_KODOPERBANK, 
'', NULL, NULL, NULL
);
";
			}
			command.Parameters.AddWithValue("@ID_BUF_RAPORTKBI", kbiRaportId);
			command.Parameters.AddWithValue("@ID_DEFDOK", defDokId);
			if (numerKontrahenta != null)
				command.Parameters.AddWithValue("@ID_KONTRAH", numerKontrahenta);
			else
				command.Parameters.AddWithValue("@ID_KONTRAH", DBNull.Value);
			command.Parameters.AddWithValue("@ODB_TYPKONTRAH", 0);
			// Text fields are cut to fit: description and partner name to 500 characters, partner
			// account to 40.
			command.Parameters.AddWithValue("@ODB_OPIS", description.Length <= 500 ? description : description.Substring(0, 500));
			if (transakcjaPrzychod)
			{
				command.Parameters.AddWithValue("@ODB_PRZYCHOD", kwota);
				command.Parameters.AddWithValue("@ODB_PRZYCHODPLN", wartoscPLN);
				command.Parameters.AddWithValue("@ODB_PRZYCHODVAT", splitPaymentVAT);
				command.Parameters.AddWithValue("@ODB_ROZCHOD", 0.0M);
				command.Parameters.AddWithValue("@ODB_ROZCHODPLN", 0.0M);
				command.Parameters.AddWithValue("@ODB_ROZCHODVAT", 0.0M);
			}
			else
			{
				command.Parameters.AddWithValue("@ODB_PRZYCHOD", 0.0M);
				command.Parameters.AddWithValue("@ODB_PRZYCHODPLN", 0.0M);
				command.Parameters.AddWithValue("@ODB_PRZYCHODVAT", 0.0M);
				command.Parameters.AddWithValue("@ODB_ROZCHOD", kwota);
				command.Parameters.AddWithValue("@ODB_ROZCHODPLN", wartoscPLN);
				command.Parameters.AddWithValue("@ODB_ROZCHODVAT", splitPaymentVAT);
			}
			command.Parameters.AddWithValue("@ODB_KURS", kursWaluty);
			command.Parameters.AddWithValue("@ODB_DATA", transaction.TransactionBookingDate.Date);
			command.Parameters.AddWithValue("@ODB_NR", 0);
			command.Parameters.AddWithValue("@ODB_NAZWAKONTRAH", partnerName.Length <= 500 ? partnerName : partnerName.Substring(0, 500));
			command.Parameters.AddWithValue("@ODB_KONTOKONTRAHENTA", partnerNumerKonta.Length <= 40 ? partnerNumerKonta : partnerNumerKonta.Substring(0, 40));
			command.Parameters.AddWithValue("@ID_KODOPERBANK", DBNull.Value);

			command.ExecuteNonQuery();

			// gen_id with a step of 0 reads the current value of GEN_BUF_KBIDOK without advancing
			// it.
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
select gen_id(GEN_BUF_KBIDOK, 0)
from rdb$database;
";
			int bufKbiId = Convert.ToInt32(command.ExecuteScalar());
		}
		/// <summary>
		/// Looks up the KONTRAH id for a contractor number. The same value is both returned and
		/// written to kontrahentId, and it is null when no row matches.
		/// </summary>
		private int? GetKontrahentIdByNrKontrahenta(FbConnection conn, FbTransaction trans, int numerKontrahenta, out int? kontrahentId)
		{
			kontrahentId = null;
			var command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
SELECT
    ID_KONTRAH
FROM
    KONTRAH
WHERE
    NRKONTRAH = @NRKONTRAH    
";
			command.Parameters.AddWithValue("@NRKONTRAH", numerKontrahenta);
			using (var dr = command.ExecuteReader())
			{
				if (dr.Read())
				{
					kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
				}
			}
			return kontrahentId;
		}
		/// <summary>
		/// Returns the highest DANEKONTRAH id of the contractor, or null when there is none. MAX
		/// yields NULL in that case, and the as-cast turns DBNull into null.
		/// </summary>
		private int? GetDaneKontrahentaId(FbConnection conn, FbTransaction trans, int kontrahentId)
		{
			var command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
SELECT
    MAX(ID_DANEKONTRAH) 
FROM 
    DANEKONTRAH 
WHERE
    ID_KONTRAH=@ID_KONTRAH
";
			command.Parameters.AddWithValue("@ID_KONTRAH", kontrahentId);
			return command.ExecuteScalar() as int?;
		}
		/// <summary>
		/// Matches active BANKKONTRAH rows the way GetDefKBI matches DEFKBI, by suffix of the
		/// number without spaces and dashes; the input is first cut to 50 characters. Returns the
		/// BANKKONTRAH id and outputs the KONTRAH id, both from the first row. Both are null for an
		/// empty number or no match.
		/// </summary>
		private int? GetKontrahentIdByAccountNumber(FbConnection conn, FbTransaction trans, string numerRachunku, out int? kontrahentId)
		{
			kontrahentId = null;
			int? podKontrahentId = null;
			if (string.IsNullOrEmpty(numerRachunku) == false)
			{
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
	ID_BANKKONTRAH,
    ID_KONTRAH,
    KONTOBANKOWE
FROM
	BANKKONTRAH 
WHERE
    (REPLACE(REPLACE(KONTOBANKOWE,' ',''),'-','') LIKE @NumerBezSeparatorow)
AND 
    (AKTYWNY=1)
";
				numerRachunku = numerRachunku.Length > 50 ? numerRachunku.Substring(0, 50) : numerRachunku;
				command.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + StatementExportNotifyBase.NumberRachunkuBezSeparatorowIPL(numerRachunku));
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						podKontrahentId = Convert.ToInt32(dr["ID_BANKKONTRAH"]);
						kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
					}
				}
			}
			return podKontrahentId;
		}
		/// <summary>
		/// Restricts the search to the sales and purchase document groups.
		/// </summary>
		private void GetKontrahentIdByNumerDokumentuHandlowego(FbConnection conn, FbTransaction trans, string nrDokumentu, string paymentDetails, out int? kontrahentId)
		{
			int[] grupaDokA = new[] { (int)GrupaDok.SprzedazTowarowHandlowych, (int)GrupaDok.ZakupTowarowHandlowych };
			GetKontrahentIdByNumerDokumentu(conn, trans, grupaDokA, nrDokumentu, paymentDetails, out kontrahentId);
		}
		/// <summary>
		/// Restricts the search to the two order groups.
		/// </summary>
		private void GetKontrahentIdByNumerZamowienia(FbConnection conn, FbTransaction trans, string nrDokumentu, string paymentDetails, out int? kontrahentId)
		{
			int[] grupaDokA = new[] { (int)GrupaDok.ZamowieniaDoDostawcow, (int)GrupaDok.ZamowieniaOdObiorcow };
			GetKontrahentIdByNumerDokumentu(conn, trans, grupaDokA, nrDokumentu, paymentDetails, out kontrahentId);
		}
		/// <summary>
		/// Works in two passes. The exact pass compares the text, cut to 25 characters, with
		/// NRDOKWEW or NRDOKZEW ignoring case, and takes the first row. If that finds nothing,
		/// fragments of paymentDetails are compared with numbers that are uppercased and stripped
		/// of spaces, '-', '/', '\' and '_'. Only documents dated within IdentifyMaxPeriodInDays
		/// before today count.
		/// </summary>
		private void GetKontrahentIdByNumerDokumentu(FbConnection conn, FbTransaction trans, int[] grupaDokA, string nrDokumentu, string paymentDetails, out int? kontrahentId)
		{
			kontrahentId = null;
			if (!string.IsNullOrEmpty(nrDokumentu))
			{
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
	ID_NAGL,
	ID_KONTRAH,
	ID_DANEKONTRAH,
	ID_KONTRAHNAB,
	ID_DANEKONTRAHNAB,
	DATADOK,
	NRDOKWEW,
	NRDOKZEW,	
	SUMAOG_KH
FROM
	NAGL
WHERE 
    ( 
    ((CHAR_LENGTH(NRDOKWEW)>0) AND (UPPER(NRDOKWEW) = UPPER(@nrDokumentu)))
OR 
    ((CHAR_LENGTH(NRDOKZEW)>0) AND (UPPER(NRDOKZEW) = UPPER(@nrDokumentu))) 
    )
AND
    (DATADOK >= @DATADOK)
AND
    (ID_GRUPADOK IN ({0}))
";
				// string.Format fills {0} with the group ids, for example "10,20".
				command.CommandText = string.Format(command.CommandText, string.Join(",", grupaDokA));
				command.Parameters.AddWithValue("@nrDokumentu", nrDokumentu.Length > 25 ? nrDokumentu.Substring(0, 25) : nrDokumentu);
				command.Parameters.AddWithValue("@DATADOK", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = dr["ID_KONTRAH"] as int?;
					}
				}
			}
			var listaFragmentowDoWyszukania = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
			// This pass runs even when nrDokumentu is empty. The fragments are joined into the IN
			// list as they are, so each must already be a SQL literal.
			if (kontrahentId == null && listaFragmentowDoWyszukania.Count > 0)
			{
				string fragmenty = string.Join(",", listaFragmentowDoWyszukania);
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
	ID_NAGL,
	ID_KONTRAH,
	ID_DANEKONTRAH,
	ID_KONTRAHNAB,
	ID_DANEKONTRAHNAB,
	DATADOK,
	NRDOKWEW,
	NRDOKZEW,	
	SUMAOG_KH
FROM
	NAGL
WHERE 
(
    ((CHAR_LENGTH(NRDOKWEW)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NRDOKWEW),' ',''),'-',''),'/',''),'\',''),'_','') IN ({0}))) 
OR 
    ((CHAR_LENGTH(NRDOKZEW)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(NRDOKZEW),' ',''),'-',''),'/',''),'\',''),'_','') IN ({0})))
)
AND
    (DATADOK >= @DATADOK)
AND
    (ID_GRUPADOK IN ({1}))
";
				command.CommandText = string.Format(command.CommandText, fragmenty, string.Join(",", grupaDokA));
				command.Parameters.AddWithValue("@DATADOK", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = dr["ID_KONTRAH"] as int?;
						// Every further row must name the same contractor. One different
						// ID_KONTRAH makes the result ambiguous, and it is cleared.
						while (dr.Read())
						{
							if (kontrahentId != dr["ID_KONTRAH"] as int?)
							{
								kontrahentId = null;
								return;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Searches the UWAGI text of documents in all four groups within the period for the
		/// identifier anywhere, ignoring case. The first row gives the contractor and its document
		/// numbers. A later row with another contractor clears the id, raises a toast naming both
		/// documents and stops.
		/// </summary>
		private void GetKontrahentIdByCustomIdentifier(FbConnection conn, FbTransaction trans, string customIdentifier, out int? kontrahentId, out string numerPelny, out string numerObcy)
		{
			kontrahentId = null;
			numerPelny = "";
			numerObcy = "";
			int[] grupaDokA = new[] { (int)GrupaDok.SprzedazTowarowHandlowych, (int)GrupaDok.ZakupTowarowHandlowych, (int)GrupaDok.ZamowieniaDoDostawcow, (int)GrupaDok.ZamowieniaOdObiorcow };
			if (!string.IsNullOrEmpty(customIdentifier))
			{
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
	ID_NAGL,
	ID_KONTRAH,
	ID_DANEKONTRAH,
	ID_KONTRAHNAB,
	ID_DANEKONTRAHNAB,
	DATADOK,
	NRDOKWEW,
	NRDOKZEW,	
	SUMAOG_KH
FROM
	NAGL
WHERE 
    (UPPER(cast(cast(UWAGI as blob sub_type text character set utf8) as varchar(8191))) LIKE UPPER(@UWAGI))
AND
    (DATADOK >= @DATADOK)
AND
    (ID_GRUPADOK IN ({0}))
";
				command.CommandText = string.Format(command.CommandText, string.Join(",", grupaDokA));
				// Typed as VarChar 8191 to match the cast of UWAGI in the query.
				command.Parameters.Add("@UWAGI", FbDbType.VarChar, 8191).Value = "%" + customIdentifier + "%";
				command.Parameters.AddWithValue("@DATADOK", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
						numerPelny = dr["NRDOKWEW"] as string ?? "";
						numerObcy = dr["NRDOKZEW"] as string ?? "";
						while (dr.Read())
						{
							if (kontrahentId != Convert.ToInt32(dr["ID_KONTRAH"]))
							{
								kontrahentId = null;
								var eventann = new PostToastNotificationEventArgs("", "", null);
								eventann.Title = GateName;
								eventann.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + (dr["NRDOKWEW"] as string) + ".";
								OnPostToastNotification(eventann);
								return;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Name fragments become LIKE conditions on NAZWADL joined with OR, and each returned row
		/// must also pass IsPartnerNameContainsAllFragmentsFromCompanyName. A second passing row,
		/// even of the same contractor, makes the match ambiguous and clears it. The search runs
		/// first with the postal code, when one is known, then without it if that gave no single
		/// match.
		/// </summary>
		private void GetKontrahentIdByCompanyName(FbConnection conn, FbTransaction trans, string partnerName, string kodPocztowy, out int? kontrahentId)
		{
			kontrahentId = null;
			var listaFragmentowDoWyszukania = StatementExportNotifyBase.GetPossibleLIKEFragmentsForCompanyName(partnerName, "NAZWADL", true);
			if (listaFragmentowDoWyszukania.Count > 0)
			{
				string fragmenty = string.Join(" OR ", listaFragmentowDoWyszukania);
				string daneKontrahenta = "";
				if (kontrahentId == null && string.IsNullOrEmpty(kodPocztowy) == false)
				{
					var command = conn.CreateCommand();
					command.Transaction = trans;
					command.CommandType = System.Data.CommandType.Text;
					command.CommandText = @"
SELECT
	dk.ID_DANEKONTRAH,
	dk.ID_KONTRAH,
	dk.NAZWADL,
	dk.KODPOCZTOWY
FROM
	DANEKONTRAH dk
JOIN 
	KONTRAH k
ON	
	k.ID_KONTRAH = dk.ID_KONTRAH
WHERE 
    ({0}) 
AND 
    (dk.KODPOCZTOWY=@KODPOCZTOWY)
AND
    (k.AKTYWNY = 1)
";
					command.CommandText = string.Format(command.CommandText, fragmenty);
					command.Parameters.AddWithValue("@KODPOCZTOWY", kodPocztowy);
					using (var dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							daneKontrahenta = dr["NAZWADL"] as string ?? "";
							if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, daneKontrahenta))
							{
								if (kontrahentId != null)
								{
									kontrahentId = null;
									break;
								}
								kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
							}
						}
					}
				}
				if (kontrahentId == null)
				{
					var command = conn.CreateCommand();
					command.Transaction = trans;
					command.CommandType = System.Data.CommandType.Text;
					command.CommandText = @"
SELECT
	dk.ID_DANEKONTRAH,
	dk.ID_KONTRAH,
	dk.NAZWADL,
	dk.KODPOCZTOWY
FROM
	DANEKONTRAH dk
JOIN 
	KONTRAH k
ON	
	k.ID_KONTRAH = dk.ID_KONTRAH
WHERE 
    ({0}) 
AND
    (k.AKTYWNY = 1)
";
					command.CommandText = string.Format(command.CommandText, fragmenty);
					using (var dr = command.ExecuteReader())
					{
						while (dr.Read())
						{
							daneKontrahenta = dr["NAZWADL"] as string ?? "";
							if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, daneKontrahenta))
							{
								if (kontrahentId != null)
								{
									kontrahentId = null;
									break;
								}
								kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Tries four name orders, with the surname before or after the first name, for both
		/// surname variants. Example: imie A and nazwiskoPo B give %A B% and %B A%. Exactly one
		/// returned row is needed; with none or several, the search is repeated with a postal-code
		/// filter when a code is known.
		/// </summary>
		private void GetKontrahentIdByPersonalData(FbConnection conn, FbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
		{
			kontrahentId = null;
			var command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
SELECT
	dk.ID_DANEKONTRAH,
	dk.ID_KONTRAH,
	dk.NAZWADL,
	dk.KODPOCZTOWY
FROM
	DANEKONTRAH dk
JOIN 
	KONTRAH k
ON	
	k.ID_KONTRAH = dk.ID_KONTRAH
WHERE 
    (  (UPPER(NAZWADL) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAZWADL) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAZWADL) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAZWADL) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (k.AKTYWNY = 1)

";
			command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
			command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");

			command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
			command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
			using (var dr = command.ExecuteReader())
			{
				if (dr.Read())
				{
					kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
					if (dr.Read())
						kontrahentId = null;
				}
			}
			if (kontrahentId == null && string.IsNullOrEmpty(kodPocztowy) == false)
			{
				command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
	dk.ID_DANEKONTRAH,
	dk.ID_KONTRAH,
	dk.NAZWADL,
	dk.KODPOCZTOWY
FROM
	DANEKONTRAH dk
JOIN 
	KONTRAH k
ON	
	k.ID_KONTRAH = dk.ID_KONTRAH
WHERE 
    (  (UPPER(NAZWADL) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAZWADL) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAZWADL) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAZWADL) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (dk.KODPOCZTOWY=@KODPOCZTOWY)
AND
    (k.AKTYWNY = 1)

";
				command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
				command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");

				command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
				command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");

				command.Parameters.AddWithValue("@KODPOCZTOWY", kodPocztowy);
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]);
						if (dr.Read())
							kontrahentId = null;
					}
				}
			}
		}
		/// <summary>
		/// Compares the fragments with the uppercased short name NAZWASKR of active contractors,
		/// inlined into the IN list. A result counts only when exactly one row matches.
		/// </summary>
		private void GetKontrahentIdBySymbol(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
		{
			kontrahentId = null;
			var listaFragmentowDoWyszukania = StatementExportNotifyBase.GetPossibleFragmentsForCompanySymbol(paymentDetails, true);
			if (listaFragmentowDoWyszukania.Count > 0)
			{
				string fragmenty = string.Join(",", listaFragmentowDoWyszukania);
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = string.Format(@"
SELECT
	k.ID_KONTRAH,
	k.NAZWASKR
FROM
	KONTRAH k
WHERE 
    (UPPER(NAZWASKR) IN ({0}))
AND
    (k.AKTYWNY = 1)
", fragmenty);
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = (int?)dr["ID_KONTRAH"];
						if (dr.Read())
							kontrahentId = null;
					}
				}
			}
		}
		/// <summary>
		/// Follows the same rule as the symbol search, on NIP with dashes and spaces removed. Two
		/// rows, even for the same contractor, clear the result.
		/// </summary>
		private void GetKontrahentIdByNIP(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
		{
			kontrahentId = null;
			var listaFragmentowDoWyszukania = StatementExportNotifyBase.GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
			if (listaFragmentowDoWyszukania.Count > 0)
			{
				string fragmenty = string.Join(",", listaFragmentowDoWyszukania);
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = string.Format(@"
SELECT
    k.ID_KONTRAH,
    d.NIP
FROM 
    DANEKONTRAH d
INNER JOIN
    KONTRAH k
ON
    (d.ID_KONTRAH = k.ID_KONTRAH)
WHERE 
    (REPLACE(REPLACE(d.NIP,'-',''),' ','') IN ({0})) 
AND
    (k.AKTYWNY = 1)
", fragmenty);
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]) as int?;
						if (dr.Read())
							kontrahentId = null;
					}
				}
			}
		}
		/// <summary>
		/// The address goes in without added wildcards, so LIKE matches it whole and ignoring case,
		/// apart from any '%' or '_' inside it. Exactly one row is needed.
		/// </summary>
		private void GetKontrahentIdByEmail(FbConnection conn, FbTransaction trans, string email, out int? kontrahentId)
		{
			kontrahentId = null;
			if (!string.IsNullOrEmpty(email))
			{
				var command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandType = System.Data.CommandType.Text;
				command.CommandText = @"
SELECT
    k.ID_KONTRAH,
    d.EMAIL
FROM 
    DANEKONTRAH d
INNER JOIN
    KONTRAH k
ON
    (d.ID_KONTRAH = k.ID_KONTRAH)
WHERE 
    (UPPER(d.EMAIL) LIKE UPPER(@EMAIL)) 
AND
    (k.AKTYWNY = 1)
";
				command.Parameters.AddWithValue("@EMAIL", email);
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						kontrahentId = Convert.ToInt32(dr["ID_KONTRAH"]) as int?;
						if (dr.Read())
							kontrahentId = null;
					}
				}
			}
		}
		/// <summary>
		/// After the base formatting, {KBI} becomes the OZNNRWYDRKBI value of the matched
		/// definition, which is empty until GetDefKBI runs.
		/// </summary>
		protected override string FormatujNumerWyciagu(DateTime dtWyciagu, string numerWyciagu)
		{
			numerWyciagu = base.FormatujNumerWyciagu(dtWyciagu, numerWyciagu);
			numerWyciagu = numerWyciagu.Replace("{KBI}", this._defKBIOznaczenie);
			return numerWyciagu;
		}
		/// <summary>
		/// Example: with numerRaportuKBI 12, "{RAP}" becomes "12" after the statement placeholders
		/// are filled.
		/// </summary>
		private string FormatujNumerDokumentu(DateTime dtWyciagu, int numerRaportuKBI, string numerDokumentu)
		{
			numerDokumentu = FormatujNumerWyciagu(dtWyciagu, numerDokumentu);
			numerDokumentu = numerDokumentu.Replace("{RAP}", numerRaportuKBI.ToString());
			return numerDokumentu;
		}
		protected override void PerformSendNotifyImplementation()
		{
			// This first connection only reads the schema version and runs GetDefKBI. The fields
			// that GetDefKBI fills are what the loop below relies on.
			using (FbConnection conn = new FbConnection(GetConnectionString()))
			{
				conn.Open();
				this._dbNrWersji = GetNrWersji(conn);
				int? kbiId = GetDefKBI(conn);
			}
			using (FbConnection conn = new FbConnection(GetConnectionString()))
			{
				conn.Open();
				FbTransaction trans = null;
				int eksportOperacji = 0;
				// Peek, not Dequeue: a transaction leaves the queue only after its database
				// transaction commits, so a failure leaves it at the head of the queue.
				while (queue.Count > 0)
				{
					var t = queue.Peek();
					DateTime dataOkresu = DateTime.Today;
					// Daily statements use today, or the booking date when ImportOnTransactionDate
					// is set. Monthly ones use the last day of the booking month; for example, a
					// booking in February of a non-leap year gives the 28th.
					if (this.NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
					{
						if (this.NotifySettings.ImportOnTransactionDate)
							dataOkresu = t.TransactionBookingDate.Date;
					}
					else if (this.NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
					{
						int dniMiesiaca = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
						dataOkresu = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, dniMiesiaca);
					}
					string numerWyciagu = FormatujNumerWyciagu(dataOkresu, this.NotifySettings.BankStatementNumber);
					int? kbiRaportId = null;
					try
					{
						// Each transaction is committed on its own, so earlier ones stay stored
						// when a later one fails.
						trans = conn.BeginTransaction();
						// This is only a start value; GetRaportKBIId assigns the out parameter on
						// every path that returns.
						int numerRaportuKBI = (int)this._numerRAPBOPierwszy;
						kbiRaportId = GetRaportKBIId(conn, trans, (int)_defKBIId, dataOkresu, numerWyciagu, t.TransactionBookingDate, out numerRaportuKBI);
						InsertKBIDok(conn, trans, kbiRaportId.Value, numerRaportuKBI, dataOkresu, t);
						trans.Commit();
						// Cleared after commit, so the catch block does not roll back a committed
						// transaction when a later step, such as the status update, throws.
						trans = null;
						queue.Dequeue();
						eksportOperacji++;
						base.UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);


					}
					catch (Exception err)
					{
						if (trans != null)
							trans.Rollback();
						// The exception is rethrown, so the summary toast is skipped and the
						// failing transaction stays queued.
						throw;
					}

				}
				// Reports how many transactions were stored and how many remain in the queue.
				PostToastNotificationEventArgs eventann = new PostToastNotificationEventArgs("", "", null);
				eventann.Title = GateName;
				eventann.Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", eksportOperacji, this.queue.Count);
				base.OnPostToastNotification(eventann);
			}
		}
		#region INotify
		/// <summary>
		/// The explicit INotify event members forward subscriptions to the class's own
		/// ExceptionOccurred event.
		/// </summary>
		event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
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
		/// Forwards subscriptions to the class's own PostToastNotification event, which both the
		/// lookups and the export summary raise.
		/// </summary>
		event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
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
		#endregion
	}
}
