/*
 * Gathers the import options into one serializable object. It covers the database connection,
 * which transaction directions to import, statement numbering and entry symbols, the ways
 * contractors are identified, what to set after import, and contractor-to-account mappings. The
 * constructor gives defaults to most members, and the rest rely on property initializers. As a
 * result, every string except OperatorNazwa starts non-null, and unset bools start false.
 */
using INotify.StatementExportNotify;
using System;
using System.Collections.Generic;

namespace dorvaRel
{
	[Serializable]
	public class NotifySettings
	{
		public NotifySettings()
		{
			DatabaseConnectivity = new DatabaseConnectivity();
			WersjaBazy = "";
			ImportCreditTransactions = true;
			ImportDebitTransactions = true;
			CreateBankStatement = true;
			BankStatementNumber = "{DATA_WYCIAGU}/{DATA_WYCIAGU_DZIEN_ROKU}";
			SymbolZapisuKP = "KP";
			SymbolZapisuKW = "KW";
			ImportAccountNo = "";
			BankStatementType = 0;
			ImportOnTransactionDate = true;
			TypKursu = "{NBP-1D}";
			KodKontrahentaTechnicznego = "!NIEOKREŚLONY!";
			// Only account-number identification is on by default; every other IdentifyBy flag
			// starts false.
			IdentifyByAccountNumber = true;
			KategoriaOperacji = "";
			AssignStatusNameAfterImport = "";
			AssignStatusNameDlaRozliczonych = "";
			AssignGroupNameAfterImport = "";
			// Starts as an empty list, so mappings can be added straight away without a null
			// check.
			ContractorAccountMapping = new List<ContractorAccountMapping>();
		}

		public DatabaseConnectivity DatabaseConnectivity { get; set; }

		public string WersjaBazy { get; set; }

		public bool ImportCreditTransactions { get; set; }
		public bool ImportDebitTransactions { get; set; }
		public bool CreateBankStatement { get; set; }

		public string BankStatementNumber { get; set; }

		public string SymbolZapisuKP { get; set; }
		public string SymbolZapisuKW { get; set; }
		public string ImportAccountNo { get; set; }
		/// <summary>
		/// OperatorNazwa is the one string that neither the constructor nor an initializer sets, so
		/// it stays null.
		/// </summary>
		public string OperatorNazwa { get; set; }
		public int BankStatementType { get; set; }
		public string TypKursu { get; set; }
		public bool ImportOnTransactionDate { get; set; }
		public bool ImportOnlyPaymentDetails { get; set; }
		/// <summary>
		/// Members with initializers get their values before the constructor body runs, so the
		/// constructor only fills in the remaining ones.
		/// </summary>
		public string ScriptSQLInit { get; set; } = "";
		public string ScriptSQLBeforeImportTransaction { get; set; } = "";


		// Transaction identification
		public string KodKontrahentaTechnicznego { get; set; }
		public bool IdentifyByAccountNumber { get; set; }
		public bool IdentifyByPersonalData { get; set; }
		public bool IdentifyByCompanyName { get; set; }
		public bool IdentifyByNIP { get; set; }
		public bool IdentifyByEmail { get; set; }
		public bool IdentifyBySymbol { get; set; }
		public bool IdentifyByDokumentFinansowy { get; set; }
		public bool IdentifyByNumerZamowienia { get; set; }
		public int IdentifyMaxPeriodInDays { get; set; } = 30;
		public bool IdentifyByCustomIdentifier { get; set; }
		public string FormatDokumentuHandlowego { get; set; } = "";
		public string FormatZamowienia { get; set; } = "";
		public string CustomIdentifierFormat { get; set; } = "";
		public string CustomIdentifierNazwaPolaWlasnego { get; set; } = "";
		public bool RozliczajByDokumentFinansowy { get; set; }
		public bool RozliczajByKwota { get; set; }

		// Actions after transaction import
		public bool UstawStatusPlatnosciNaNiePodlega { get; set; }
		public bool UstawStatusZaplaconoWRejestrzeVAT { get; set; }
		public bool SetKategoria { get; set; }
		public string KategoriaOperacji { get; set; }

		public string AssignStatusNameAfterImport { get; set; }
		public string AssignStatusNameDlaRozliczonych { get; set; }
		public string AssignGroupNameAfterImport { get; set; }

		/// <summary>
		/// Of the three int settings, only RodzajOperacji (2) and IdentifyMaxPeriodInDays (30) have
		/// nonzero defaults; BankStatementType starts at 0.
		/// </summary>
		public int RodzajOperacji { get; set; } = 2;

		// Mapowania kontrahentów na rachunki bankowe
		public List<ContractorAccountMapping> ContractorAccountMapping { get; set; }
	}
}
