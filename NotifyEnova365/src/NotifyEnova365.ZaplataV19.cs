/*
 * Records one bank statement transaction as a payment in the accounting database, with every
 * command joined to the caller's open transaction. It first finds the counterparty through a chain
 * of lookups. Each lookup is switched on by a setting and runs only while no id has been found. It
 * then builds the description and the next ordinal numbers, and for a non-PLN account it resolves
 * an exchange rate. If the setting is on, it inserts a bank operation row first and links it to
 * the payment at the end, because the payment id exists only after the payment insert has run.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IAccount;
using ITransaction.Extensions;

namespace dorvaRel
{
	public partial class NotifyEnova365 : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
	{
		/// <summary>
		/// Takes the statement's register id, the report id and the full statement number, and
		/// writes one payment from the transaction. The report id is used both as the bank
		/// statement key in OperacjeBankowe and as the report key in Zaplaty. The method throws
		/// before any insert when a foreign-currency rate cannot be found.
		/// </summary>
		void InsertZaplataV19(DbConnection conn, DbTransaction trans, int ewidencjaSPId, int raportId, string numerWyciaguPelny, ITransaction.ITransaction transaction)
		{
			#region Określenie informacji o kontrahencie
			
			// A null podmiotId means the counterparty is still unidentified. podmiotTyp starts as
			// Kontrahent, and it can keep that value even when no entity is found.
			int? podmiotId = default(int?);
			PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;
			string nazwaKontrahenta = transaction.TransactionPartnerName ?? "";
			// The real partner account is preferred, and the virtual account is the fallback. The
			// chosen value feeds the account lookups, the OperacjeBankowe row and the account
			// split further down.
			var accountNumber = transaction.TransactionPartnerAccountNo ?? "";
			if (string.IsNullOrEmpty(accountNumber))
			{
				accountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";
			}
			
			string numerRachunku = "";
			string typPodmiotu = "";
			// The account mapping from the settings is tried first. When it matches, it supplies
			// its own account number and entity type, but that number is searched among
			// contractors only.
			if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out numerRachunku, out typPodmiotu))
			{
				GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, PodmiotTyp.Kontrahent, out podmiotId);
				if (podmiotId.HasValue)
				{
					podmiotTyp = PodmiotTyp.Kontrahent;
				}
			}
			
			// A second account lookup runs on the transaction's own account number. Contractors
			// are tried before employees, so an account held by both resolves to the contractor.
			if (!podmiotId.HasValue && NotifySettings.IdentifyByAccountNumber)
			{
				GetKontrahentIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Kontrahent, out podmiotId);
				if (podmiotId.HasValue)
				{
					podmiotTyp = PodmiotTyp.Kontrahent;
				}
				else
				{
					GetKontrahentIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Pracownik, out podmiotId);
					if (podmiotId.HasValue)
					{
						podmiotTyp = PodmiotTyp.Pracownik;
					}
				}
			}
			
			// Payment details are read once here. They are reused by the document and order
			// lookups and later as the preferred description.
			var paymentDetails = transaction.GetPaymentDetails();
			// Every later stage is guarded by the same !podmiotId.HasValue test, so the first
			// stage that finds an id wins. The order of these blocks sets their priority.
			if (!podmiotId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
			{
				#region Dokument finansowy
				
				string numerPelny = "";
				string numerObcy = "";
				// The lookup also overwrites podmiotTyp through its out parameter. The document
				// numbers it returns are not used further in this method.
				GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyByNumerZamowienia)
			{
				#region Zamówienie
				
				string numerPelny = "";
				string numerObcy = "";
				GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "", 
				                                 out podmiotId, out podmiotTyp, out numerPelny, out numerObcy);
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyByPersonalData)
			{
				#region Imię, nazwisko, kod pocztowy
				
				string nazwiskoPo = "";
				string nazwiskoPrzed = "";
				string imie = "";
				string kodPocztowy = "";
				// The personal-data query runs only when the description could be parsed into a
				// name and a postal code.
				if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
				{
					GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out podmiotId, out podmiotTyp);
				}
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyName)
			{
				#region Nazwa, kod pocztowy
				
				// The postal code is taken from the single-line description and is paired with the
				// partner name for the company lookup.
				var kodPoczty = GetKodPocztowy(transaction.GetSingleLineDescription());
				GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPoczty, 
				                             out podmiotId, out podmiotTyp);
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyByNIP)
			{
				#region NIP
				
				int typ = 1;
				GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out typ);
				if (podmiotId.HasValue)
				{
					// The typ returned by the lookup is cast straight to PodmiotTyp,
					// so its numbers have to match the enum's values.
					podmiotTyp = (PodmiotTyp) typ;
				}
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyByEmail)
			{
				#region Email
				
				var email = GetEmail(transaction.GetSingleLineDescription());
				int typ = 1;
				GetKontrahentIdByEmail(conn, trans, email, out podmiotId, out typ);
				
				if (podmiotId.HasValue)
				{
					podmiotTyp = (PodmiotTyp) typ;
				}
				
				#endregion
			}
			
			if (!podmiotId.HasValue && NotifySettings.IdentifyBySymbol)
			{
				#region Symbol
				
				int typ = 1;
				GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out typ);
				if (podmiotId.HasValue)
				{
					podmiotTyp = (PodmiotTyp) typ;
				}
				
				#endregion
			}
			
			#endregion
			
			// When ImportOnlyPaymentDetails is on, the payment details are used and the
			// single-line description is the fallback when they are empty. When it is off, the
			// single-line description is always used.
			var opis = paymentDetails ?? "";
			if (NotifySettings.ImportOnlyPaymentDetails)
			{
				if (string.IsNullOrEmpty(opis))
				{
					opis = transaction.GetSingleLineDescription() ?? "";
				}
			}
			else
			{
				opis = transaction.GetSingleLineDescription() ?? "";
			}
			// The description is cut to 255 characters, so a 300-character text keeps its first
			// 255. The cut text goes to both OperacjeBankowe and Zaplaty.
			opis = (opis.Length <= 255) ? opis : opis.Substring(0, 255);
			
			DbCommand cmd = null;
			
			int operacjaLp = 0;
			cmd = conn.CreateCommand();
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
			// COALESCE turns an empty statement into 0, so the first operation on a statement gets
			// Lp 1. Later operations get MAX + 1.
			cmd.CommandText = @"
SELECT
COALESCE(MAX(Lp), 0)
FROM OperacjeBankowe
WHERE (WyciagBankowy=@WyciagBankowy);
";
			cmd.AddParameterWithValue("@WyciagBankowy", raportId);
			object objectLp = cmd.ExecuteScalar();
			if (objectLp != null && objectLp != DBNull.Value)
			{
				operacjaLp = Convert.ToInt32(objectLp);
			}
			operacjaLp += 1;
			
			int zaplataLp = 0;
			cmd = conn.CreateCommand();
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
			// The payment ordinal is counted separately per report in Zaplaty. It is reused as Lp,
			// as Czas and as the suffix of the document number.
			cmd.CommandText = @"
SELECT
COALESCE(MAX(Lp), 0)
FROM Zaplaty
WHERE (Raport=@Raport);
";
			cmd.AddParameterWithValue("@Raport", raportId);
			object objZaplataLp = cmd.ExecuteScalar();
			if (objZaplataLp != null && objZaplataLp != DBNull.Value)
			{
				zaplataLp = Convert.ToInt32(objZaplataLp);
			}
			zaplataLp += 1;
			
			// A statement number "WB/5" with zaplataLp 3 gives "WB/5/3".
			string numerDokumentuZaplaty = string.Format("{0}/{1}", numerWyciaguPelny, zaplataLp);
			
			// The sign is dropped here and kept only through Kierunek. An amount of -150.00 is
			// stored as 150.00 with the outgoing direction.
			var kwota = Math.Abs(transaction.TransactionAmount);
			// The currency is upper-cased, so "pln" still compares equal to "PLN" below.
			var walutaDokumentu = _a.AccountCurrency.ToUpper();
			var walutaKsiegi = "PLN";
			// PLN accounts keep rate 1.0 with no rate table. For other currencies the rate comes
			// from the rate table, and an empty TabelaKursuSymbol stops the booking as a missing
			// rate does.
			decimal? kurs = 1.0M;
			int? tabelaKursowa = null;
			var dataKursu = transaction.TransactionBookingDate;
			if (walutaDokumentu != "PLN")
			{
				kurs = 0M;
				var kodTabeliKursowej = NotifySettings.TabelaKursuSymbol;
				if (!string.IsNullOrEmpty(kodTabeliKursowej))
				{
					// {NBP-1D} moves the rate date back one day and passes it through
					// GetWorkingDay. The token then becomes {NBP}, so the date parts and the table
					// number below are all computed from the shifted date.
					if (kodTabeliKursowej.Contains("{NBP-1D}"))
					{
						dataKursu = dataKursu.AddDays(-1);
						dataKursu = GetWorkingDay(dataKursu);
						kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP-1D}", "{NBP}");
					}
					// The date placeholders use the invariant culture, so month 3 always becomes
					// "03", whatever the machine's locale.
					kodTabeliKursowej = kodTabeliKursowej.Replace("{yyyy}", dataKursu.ToString("yyyy", CultureInfo.InvariantCulture));
					kodTabeliKursowej = kodTabeliKursowej.Replace("{MM}", dataKursu.ToString("MM", CultureInfo.InvariantCulture));
					kodTabeliKursowej = kodTabeliKursowej.Replace("{dd}", dataKursu.ToString("dd", CultureInfo.InvariantCulture));
					// The table number is GetWorkingDays from 1 January of the rate date's year up
					// to that date, padded to three digits. A count of 7 gives "007", and 123
					// stays "123".
					var nbpTabeliDnia = GetWorkingDays(new DateTime(dataKursu.Year, 1, 1), dataKursu);
					kodTabeliKursowej = kodTabeliKursowej.Replace("{NBP}", nbpTabeliDnia.ToString().PadLeft(3, '0'));
					// PobierzKursWaluty returns the rate and, through its out parameter, the rate
					// table id. That id is the only source of tabelaKursowa, so PLN payments store
					// NULL there.
					kurs = PobierzKursWaluty(conn, trans, kodTabeliKursowej, walutaDokumentu, dataKursu, out tabelaKursowa);
					if (kurs == null)
					{
						throw new Exception(GateName + ": Brak definicji kursu waluty " + walutaDokumentu + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy"));
					}
				}
				else
					throw new Exception(GateName + ": Brak definicji kursu waluty " + walutaDokumentu + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy"));
			}
			// This is the value in the book currency. 100 EUR at a rate of 4.30 gives 430.00, and
			// for PLN the rate of 1.0 leaves the amount unchanged.
			decimal wartoscWgKursu = kwota * kurs.Value;
			var kwotaKsiegi = kwota * kurs.Value;
			
			int? operacjaBankowaId = null;
			// The operation row is inserted with Zaplata NULL and an unlinked, unidentified
			// status. The update at the end links it and sets its final status once the payment id
			// is known.
			if (NotifySettings.ImportujDoOperacjiBankowych)
			{
				cmd = conn.CreateCommand();
				cmd.Transaction = trans;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = @"
EXECUTE OpenSession;

INSERT INTO OperacjeBankowe
           (WyciagBankowy
           ,Lp
           ,Zaplata
           ,Stan
           ,IdentyfikacjaPodmiotu
           ,DataOperacji
           ,Data
           ,Kierunek
           ,Zwrot
           ,Handlowa
           ,KwotaValue
           ,KwotaSymbol
           ,KwotaRaportuValue
           ,KwotaRaportuSymbol
           ,NumerRachunku
           ,RachunekWirtualny
           ,Podmiot
           ,Opis
           ,Tekst)
     VALUES
           (@WyciagBankowy
           ,@Lp
           ,@Zaplata
           ,@Stan
           ,@IdentyfikacjaPodmiotu
           ,@DataOperacji
           ,@Data
           ,@Kierunek
           ,@Zwrot
           ,@Handlowa
           ,@KwotaValue
           ,@KwotaSymbol
           ,@KwotaRaportuValue
           ,@KwotaRaportuSymbol
           ,@NumerRachunku
           ,@RachunekWirtualny
           ,@Podmiot
           ,@Opis
           ,@Tekst);

SELECT SCOPE_IDENTITY();

EXECUTE CloseSession;

";
				
				cmd.AddParameterWithValue("@WyciagBankowy", raportId);
				cmd.AddParameterWithValue("@Lp", operacjaLp);
				cmd.AddParameterWithValue("@Zaplata", DBNull.Value);
				cmd.AddParameterWithValue("@Stan", (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
				cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", (int)Identyfikacja.BrakIdentyfikacji);
				cmd.AddParameterWithValue("@DataOperacji", transaction.TransactionOperationDate.Date);
				cmd.AddParameterWithValue("@Data", transaction.TransactionBookingDate.Date);
				// A zero amount counts as incoming here, in the same way as in the payment's
				// Kierunek and TypRozrachunku.
				cmd.AddParameterWithValue("@Kierunek", (transaction.TransactionAmount >= 0m) ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
				cmd.AddParameterWithValue("@Zwrot", 0);
				cmd.AddParameterWithValue("@Handlowa", (PodmiotTyp) podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);
				cmd.AddParameterWithValue("@KwotaValue", kwota);
				cmd.AddParameterWithValue("@KwotaSymbol", walutaDokumentu);
				cmd.AddParameterWithValue("@KwotaRaportuValue", kwota);
				cmd.AddParameterWithValue("@KwotaRaportuSymbol", walutaDokumentu);
				cmd.AddParameterWithValue("@NumerRachunku", accountNumber);
				cmd.AddParameterWithValue("@RachunekWirtualny", DBNull.Value);
				cmd.AddParameterWithValue("@Podmiot", nazwaKontrahenta);
				cmd.AddParameterWithValue("@Opis", opis);
				cmd.AddParameterWithValue("@Tekst", transaction.TransactionDescription);
				
				// The insert batch ends with SELECT SCOPE_IDENTITY(), so ExecuteScalar returns the
				// new operation id. The id is converted to int for the final update.
				operacjaBankowaId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
			}
			
			// The value is 1 when SetRozliczanaFlagForAny is on, or when SetRozliczanaFlag is on
			// and a contractor was identified. With ForAny off, Flag on and an employee found, the
			// value is 0.
			var updateRozliczana = (!NotifySettings.SetRozliczanaFlagForAny && (!NotifySettings.SetRozliczanaFlag || !podmiotId.HasValue || podmiotTyp != PodmiotTyp.Kontrahent)) ? 0 : 1;

			// The RozrachunkiIdx insert is spliced in only when updateRozliczana is 1. It reads
			// @zapisId from SCOPE_IDENTITY, so it has to stay in this same batch after the Zaplaty
			// insert. The DaneKontrahentow row is always written, keyed by the payment id. The
			// final SELECT returns the new payment id to ExecuteScalar.
			var zapisScript = @"
EXECUTE OpenSession;

DECLARE @zapisId INT;

INSERT INTO Zaplaty
           (Guid
           ,Podmiot
           ,PodmiotType
           ,Dokument
           ,DokumentType
           ,EwidencjaSP
           ,Raport
           ,RaportType
           ,Lp
           ,Stan
           ,Kierunek
           ,SposobZaplaty
           ,NumerDokumentu
           ,DataDokumentu
           ,Czas
           ,KwotaValue
           ,KwotaSymbol
           ,KwotaRaportuValue
           ,KwotaRaportuSymbol
           ,TabelaKursowa
           ,Kurs
           ,WartoscWgKursuValue
           ,WartoscWgKursuSymbol
           ,WartoscWgMagazynuWalutValue
           ,WartoscWgMagazynuWalutSymbol
           ,ZasobySkopiowaneZ
           ,KwotaKsiegiValue
           ,KwotaKsiegiSymbol
           ,KsiegujZbiorczo
           ,Rozliczana
           ,MagazynWalut
           ,Zwrot
           ,NumeryDokumentow
           ,Opis
           ,WindykacjaStan
           ,WindykacjaData
           ,WindykacjaTermin
           ,RachunekBank
           ,RachunekSWIFT
           ,RachunekNumerKraj
           ,RachunekNumerCS
           ,RachunekNumerKierunek
           ,RachunekNumerNumer
           ,KartaNazwa
           ,KartaNumer
           ,KartaWaznaDoYear
           ,KartaWaznaDoMonth
           ,DataRozliczenia
           ,KwotaRozliczonaValue
           ,KwotaRozliczonaSymbol
           ,WynagrodzenieMetoda
           ,Wynagrodzenie
           ,Handlowa
           ,PreliminarzPoz)
     VALUES
           (@Guid
           ,@Podmiot
           ,@PodmiotType
           ,NULL
           ,NULL
           ,@EwidencjaSP
           ,@Raport
           ,@RaportType
           ,@Lp
           ,0
           ,@Kierunek
           ,@SposobZaplaty
           ,@NumerDokumentu
           ,@DataDokumentu
           ,@Czas
           ,@Kwota
           ,@Waluta
           ,@Kwota
           ,@Waluta
           ,@TabelaKursowa
           ,@Kurs
           ,@WartoscWgKursuValue
           ,@WalutaKsiegi
           ,0.0
           ,@WalutaKsiegi
           ,NULL
           ,@KwotaKsiegiValue
           ,@WalutaKsiegi
           ,0
           ,@Rozliczana
           ,0
           ,0
           ,N''
           ,@Opis
           ,NULL
           ,@WindykacjaDataTermin
           ,@WindykacjaDataTermin
           ,NULL
           ,N''
           ,@RachunekNumerKraj
           ,@RachunekNumerCS
           ,@RachunekNumerKierunek
           ,@RachunekNumerNumer
           ,N''
           ,N''
           ,0
           ,0
           ,@DataRozliczenia
           ,0.0
           ,@Waluta
           ,0
           ,@Wynagrodzenie
           ,@Handlowa
           ,NULL
);

SET @zapisId = SCOPE_IDENTITY();

" + (updateRozliczana == 1 ? @"
INSERT INTO RozrachunkiIdx WITH(ROWLOCK)

    (Typ, EwidencjaSP, Dokument, DokumentType, Podmiot, PodmiotType, Numer, Data, KwotaValue, KwotaSymbol,
    Termin, TerminPlanowany, Zwrot, DataPierwszego, DataRozliczenia, KwotaRozliczonaValue, KwotaRozliczonaSymbol,
    DataKsiegowania, DataPierwszegoKsi, DataOstatniegoKsi, SymbolKontaKsi, Opis, DoRozliczeniaValue, DoRozliczeniaSymbol)
VALUES
    (@TypRozrachunku, @EwidencjaSP, @zapisId, 'Zaplaty', @Podmiot, @PodmiotType, @NumerDokumentu, @DataDokumentu, @Kwota, @Waluta,
    '1900-01-01', '1900-01-01', 0, '2099-12-31', '2099-12-31', 0, @Waluta, '2099-12-31', '2099-12-31', '2099-12-31', '-NKSIE', @Opis, @Kwota, @Waluta);
            " : "") + @"

INSERT INTO DaneKontrahentow WITH(ROWLOCK)
    (Host,HostType,Typ,Nazwa,NIP,EuVAT,AdresKodPocztowy,AdresZagranicznyKodPocztowy,AdresPoczta,AdresMiejscowosc,AdresGmina,AdresPowiat,AdresWojewodztwo,AdresKraj,AdresKodKraju,AdresUlica,AdresNrDomu,AdresNrLokalu,AdresTelefon,AdresFaks,RodzajPodmiotu,StatusPodmiotu)
VALUES
    (@zapisId,'Zaplaty',0,@NazwaKontrahenta,'','',0,'','','','','',0,'','','','','','','',0,0);


SELECT @zapisId;

EXECUTE CloseSession;

";
			cmd = conn.CreateCommand();
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = zapisScript;
			
			// Each call generates a new Guid for the payment row.
			cmd.AddParameterWithValue("@Guid", Guid.NewGuid());
			
			// An unidentified payment gets NULL in both Podmiot and PodmiotType. The type column
			// takes the string that GetPodmiotTypString gives for podmiotTyp.
			if (podmiotId.HasValue)
			{
				cmd.AddParameterWithValue("@Podmiot", podmiotId.Value);
				cmd.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
			}
			else
			{
				cmd.AddParameterWithValue("@Podmiot", DBNull.Value);
				cmd.AddParameterWithValue("@PodmiotType", DBNull.Value);
			}
			cmd.AddParameterWithValue("@EwidencjaSP", ewidencjaSPId);
			cmd.AddParameterWithValue("@Raport", raportId);
			cmd.AddParameterWithValue("@RaportType", "RaportyESP");
			cmd.AddParameterWithValue("@Lp", zaplataLp);
			cmd.AddParameterWithValue("@Kierunek", (transaction.TransactionAmount >= 0m) ? (int)KierunekOperacjiBankowej.KierunekPrzychodzacy : (int)KierunekOperacjiBankowej.KierunekWychodzacy);
			// The payment method, the collection dates and the settlement date come from instance
			// fields, not from the transaction.
			cmd.AddParameterWithValue("@SposobZaplaty", _sposobyZaplatyId);
			cmd.AddParameterWithValue("@NumerDokumentu", numerDokumentuZaplaty);
			cmd.AddParameterWithValue("@DataDokumentu", transaction.TransactionBookingDate.Date);
			cmd.AddParameterWithValue("@Czas", zaplataLp);
			cmd.AddParameterWithValue("@Kwota", kwota);
			cmd.AddParameterWithValue("@Waluta", walutaDokumentu);
			cmd.AddParameterWithValue("@WalutaKsiegi", walutaKsiegi);
			if (tabelaKursowa.HasValue)
			{
				cmd.AddParameterWithValue("@TabelaKursowa", tabelaKursowa.Value);
			}
			else
			{
				cmd.AddParameterWithValue("@TabelaKursowa", DBNull.Value);
			}
			// kurs is never null at this point. It is 1.0 for PLN, and for other currencies a null
			// rate has already thrown.
			cmd.AddParameterWithValue("@Kurs", kurs.Value);
			cmd.AddParameterWithValue("@WartoscWgKursuValue", wartoscWgKursu);
			cmd.AddParameterWithValue("@KwotaKsiegiValue", kwotaKsiegi);
			cmd.AddParameterWithValue("@Opis", opis);
			cmd.AddParameterWithValue("@WindykacjaDataTermin", _windykacjaDataTermin.Date);
			cmd.AddParameterWithValue("@Rozliczana", updateRozliczana);
			// TypRozrachunku is always added, even when the script leaves out the RozrachunkiIdx
			// insert that uses it.
			cmd.AddParameterWithValue("@TypRozrachunku", (transaction.TransactionAmount >= 0m) ? TypRozrachunku.SplataNaleznosci : TypRozrachunku.SplataZobowiazania);
			cmd.AddParameterWithValue("@DataRozliczenia", _dataRozliczenia.Date);
			cmd.AddParameterWithValue("@Wynagrodzenie", podmiotTyp == PodmiotTyp.Pracownik ? 1 : 0);
			// Handlowa follows podmiotTyp even when nothing was identified, so it is 1 whenever
			// podmiotTyp stayed at its Kontrahent default.
			cmd.AddParameterWithValue("@Handlowa", podmiotTyp == PodmiotTyp.Kontrahent ? 1 : 0);
			
			// Two capital letters plus 26 digits split into country (chars 0–1), check digits
			// (2–3), an 8-digit part (4–11) and a 16-digit part (12–27). The match is
			// case-sensitive, so a lower-case country code or any spaces fall through to the empty
			// branch.
			if (Regex.Match(accountNumber, "^[A-Z]{2}\\d{26}$").Success)
			{
				cmd.AddParameterWithValue("@RachunekNumerKraj", accountNumber.Substring(0, 2));
				cmd.AddParameterWithValue("@RachunekNumerCS", accountNumber.Substring(2, 2));
				cmd.AddParameterWithValue("@RachunekNumerKierunek", accountNumber.Substring(4, 8));
				cmd.AddParameterWithValue("@RachunekNumerNumer", accountNumber.Substring(12, 16));
			}
			else if (Regex.Match(accountNumber, "^\\d{26}$").Success)
			{
				cmd.AddParameterWithValue("@RachunekNumerKraj", "");
				cmd.AddParameterWithValue("@RachunekNumerCS", accountNumber.Substring(0, 2));
				cmd.AddParameterWithValue("@RachunekNumerKierunek", accountNumber.Substring(2, 8));
				cmd.AddParameterWithValue("@RachunekNumerNumer", accountNumber.Substring(10, 16));
			}
			else
			{
				cmd.AddParameterWithValue("@RachunekNumerKraj", "");
				cmd.AddParameterWithValue("@RachunekNumerCS", "");
				cmd.AddParameterWithValue("@RachunekNumerKierunek", "");
				cmd.AddParameterWithValue("@RachunekNumerNumer", "");
			}
			
			// The name is cut to 255 characters only for the DaneKontrahentow row.
			cmd.AddParameterWithValue("@NazwaKontrahenta", nazwaKontrahenta.Length <= 255 ? nazwaKontrahenta : nazwaKontrahenta.Substring(0, 255));
			
			int zaplataId = Convert.ToInt32(cmd.PrepareForMySQL().ExecuteScalar());
			
			// This update runs only when an operation row was inserted. An identified payment
			// marks the operation as partly settled and identified, and an unidentified one keeps
			// the unlinked status with no identification.
			if (operacjaBankowaId.HasValue)
			{
				cmd = conn.CreateCommand();
				cmd.Transaction = trans;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = @"
EXECUTE OpenSession;

UPDATE 
    OperacjeBankowe
SET
    Zaplata = @Zaplata,
    Stan = @Stan,
    IdentyfikacjaPodmiotu = @IdentyfikacjaPodmiotu
WHERE
    Id = @Id;

EXECUTE CloseSession;

";
				
				cmd.AddParameterWithValue("@Id", operacjaBankowaId);
				cmd.AddParameterWithValue("@Zaplata", zaplataId);
				cmd.AddParameterWithValue("@Stan", podmiotId.HasValue ? (int)TransactionStatus.CzesciowoRozliczonaZReadnoscia : (int)TransactionStatus.NiePowiazanaZReadnosciaIZobowiazaniem);
				cmd.AddParameterWithValue("@IdentyfikacjaPodmiotu", podmiotId.HasValue ? (int)Identyfikacja.NadanaDokumentowi : (int)Identyfikacja.BrakIdentyfikacji);
				
				cmd.PrepareForMySQL().ExecuteNonQuery();
			}
		}
	}
}
