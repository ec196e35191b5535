/*
 * Records one bank transaction as a financial operation row in nz__Finanse, inside the SQL
 * transaction the caller passes in, and commits that transaction on success. It first looks for
 * the counterparty through a cascade of lookups. The first is an explicit account mapping; after
 * it come the partner account number checked against four object types, then document number,
 * order number, personal data, company name and symbol. Each later step runs only while nothing
 * has been found and its setting is enabled. It then finds the counterparty's main address and
 * latest address history, can register a newly seen partner account, picks a category, and
 * converts foreign-currency amounts through a rate table. Finally it builds the title, reserves an
 * id with spIdentyfikator, inserts the row, and links it to a bank statement when one is given.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using INotify;
using IAccount;
using INotify.StatementExportNotify;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using ITransaction.Extensions;

namespace dorvaRel
{
    public partial class NotifySubiektGT : StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// rb_Id and rbh_Id are written unchanged into nzf_IdRachunku and nzf_IdRachunkuHist. A
        /// non-null wb_Id sets the import flag to 5 and an empty statement number, and adds a link
        /// row. The method returns the id reserved for the new operation. Any exception thrown
        /// before the commit at the end leaves transImport uncommitted.
        /// </summary>
        private int? InsertTransactionV1_36_And_Below(SqlConnection conn, SqlTransaction transImport, int? rb_Id, int? rbh_Id, int? wb_Id, ITransaction.ITransaction transaction)
        {
            int? resultNzf_Id = null;

            // rachObiekt_Id is filled as an out value by every account-number lookup, so the last
            // lookup that ran decides it. The history id is only looked up in the account-number
            // cascade or after importing a new account.
            int? rachObiekt_Id = null;
            int? rachObiektHist_Id = null;

            int? podmiot_Id = null;
            // kraj_Id is set only by the Instytucja lookup at the end of the account-number
            // cascade. Later it only decides the transfer type code.
            int? kraj_Id = null;

            // These defaults stay when no subject is matched. At insert time TypObiektu is written
            // as Podmiot whenever podmiot_Id is null, whatever this variable holds.
            TypObiektu typObiektu = TypObiektu.Podmiot;  // Nieznany
            TypAdresu typAdresu = TypAdresu.NULL;

            // Uses the virtual account number when the real one is null or empty. It ends as an
            // empty string when both are missing.
            string partner_AccountNumber = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(partner_AccountNumber))
                partner_AccountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";

            // The payment details feed the document and order number lookups and are the first
            // candidate for the operation title.
            var paymentDetails = ITransaction.Extensions.Helper.GetPaymentDetails(transaction);


            bool blockPodmiotIdentify = false;
            string iPodmiot = "";
            string iRachBankowy = "";
            string rachSymbol = "";

            // A mapping rule can name a target account (iRachBankowy) and a symbol for the object
            // type. The lookup below searches by that mapped account, not by the partner account.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out iPodmiot, out iRachBankowy, out rachSymbol))
            {
                // An "X" in either mapped value turns off the whole fallback cascade below. The
                // result of the mapping branch, possibly null, is then final.
                blockPodmiotIdentify = iPodmiot == "X" || iRachBankowy == "X";

                if (string.IsNullOrEmpty(rachSymbol) || (rachSymbol == "K"))
                {
                    podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, iRachBankowy, TypObiektu.Kontrahent, out rachObiekt_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
                else if (rachSymbol == "P")
                {
                    podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, iRachBankowy, TypObiektu.Pracownik, out rachObiekt_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Pracownik;
                        typAdresu = TypAdresu.PracownikGlowny;
                    }
                }
                else if (rachSymbol == "W")
                {
                    podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, iRachBankowy, TypObiektu.Wspolnik, out rachObiekt_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Wspolnik;
                        typAdresu = TypAdresu.WspolnikGlowny;
                    }
                }
                else if (rachSymbol == "I")
                {
                    podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, iRachBankowy, TypObiektu.Instytucja, out rachObiekt_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Instytucja;
                        typAdresu = TypAdresu.InstytucjaGlowny;
                    }
                }
            }

            if (!blockPodmiotIdentify)
            {
                // Tries the partner account against contractors, then employees, then partners,
                // then institutions, and the first hit wins. Each miss still overwrites
                // rachObiekt_Id through its out parameter.
                if ((podmiot_Id == null) && NotifySettings.IdentifyByAccountNumber)
                {
                    podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, partner_AccountNumber, TypObiektu.Kontrahent, out rachObiekt_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                    else
                    {
                        podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, partner_AccountNumber, TypObiektu.Pracownik, out rachObiekt_Id);
                        if (podmiot_Id != null)
                        {
                            typObiektu = TypObiektu.Pracownik;
                            typAdresu = TypAdresu.PracownikGlowny;
                        }
                        else
                        {
                            podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, partner_AccountNumber, TypObiektu.Wspolnik, out rachObiekt_Id);
                            if (podmiot_Id != null)
                            {
                                typObiektu = TypObiektu.Wspolnik;
                                typAdresu = TypAdresu.WspolnikGlowny;
                            }
                            else
                            {
                                // This overload also returns kraj_Id, which is used later to
                                // choose the transfer type for institutions.
                                podmiot_Id = GetPodmiotIdByAccountNumber(conn, transImport, partner_AccountNumber, TypObiektu.Instytucja, out rachObiekt_Id, out kraj_Id);
                                if (podmiot_Id != null)
                                {
                                    typObiektu = TypObiektu.Instytucja;
                                    typAdresu = TypAdresu.InstytucjaGlowny;
                                }
                            }
                        }
                    }

                    // This runs whether or not a subject was found. When no account matched, -1 is
                    // passed as the account id.
                    rachObiektHist_Id = GetRachHId(conn, transImport, rachObiekt_Id ?? -1);
                }
                // Searches for a contractor by a trade document number taken from the payment
                // details. The returned code, prefix and category values are not used here.
                if ((podmiot_Id == null) && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    var kod = "";
                    var prefiks = "";
                    int? iKategoriaNieznany = null;

                    GetKontrahentIdByNumerDokumentuHandlowego(conn, transImport, paymentDetails, transaction, out podmiot_Id, out kod, out prefiks, out iKategoriaNieznany);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
                // Same pattern as the previous step, but it matches an order number instead of a
                // document number.
                if ((podmiot_Id == null) && NotifySettings.IdentifyByNumerZamowienia)
                {
                    var kod = "";
                    var prefiks = "";
                    int? iKategoriaNieznany = null;

                    GetKontrahentIdByNumerZamowienia(conn, transImport, paymentDetails, transaction, out podmiot_Id, out kod, out prefiks, out iKategoriaNieznany);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
                // The description must first parse into first names, surname and PESEL. The
                // contractor search runs only when that parse succeeds.
                if ((podmiot_Id == null) && NotifySettings.IdentifyByPersonalData)
                {
                    var imie1 = "";
                    var imie2 = "";
                    var nazwisko = "";
                    var pesel = "";

                    // Osoba fizyczna
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out imie1, out imie2, out nazwisko, out pesel))
                    {
                        GetKontrahentIdByPersonalData(conn, transImport, nazwisko, imie1, imie2, pesel, TypAdresu.KontrahentGlowny, out podmiot_Id);
                        if (podmiot_Id != null)
                        {
                            typObiektu = TypObiektu.Kontrahent;
                            typAdresu = TypAdresu.KontrahentGlowny;
                        }
                    }
                }
                // A postal code taken from the single-line description narrows the search by
                // partner name. The partner name becomes "" when it is missing.
                if ((podmiot_Id == null) && NotifySettings.IdentifyByCompanyName)
                {
                    var kod = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));

                    GetKontrahentIdByCompanyName(conn, transImport, ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? "", kod, TypAdresu.KontrahentGlowny, out podmiot_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
                // Searches for a contractor symbol in the raw payment details, not in the
                // extracted paymentDetails.
                if ((podmiot_Id == null) && NotifySettings.IdentifyBySymbol)
                {
                    GetKontrahentIdBySymbol(conn, transImport, transaction.TransactionPaymentDetails ?? "", out podmiot_Id);
                    if (podmiot_Id != null)
                    {
                        typObiektu = TypObiektu.Kontrahent;
                        typAdresu = TypAdresu.KontrahentGlowny;
                    }
                }
            }


            // A partner account is imported only when all of these hold: the matched subject is a
            // contractor, no existing account matched, and the account number is not empty. For
            // example, a contractor found by company name whose account is not on file gets that
            // account inserted, and its history id is fetched.
            if (NotifySettings.ImportNewAccountNumbers &&
                ((podmiot_Id != null) && (typObiektu == TypObiektu.Kontrahent)) &&
                ((rachObiekt_Id == null) && !String.IsNullOrEmpty(partner_AccountNumber))
                )
            {
                rachObiekt_Id = InsertRachBankowyAndHist(conn, transImport, partner_AccountNumber, typObiektu, (int)podmiot_Id);
                rachObiektHist_Id = GetRachHId(conn, transImport, rachObiekt_Id ?? -1);
            }

            int? uzytkownik_Id = GetUzytkownikId(conn, transImport);
            int? kategoria_Id = null;
            // With SetKategoria, the transaction's group name is tried first and the configured
            // category is the fallback. Without it, only the configured category is used.
            if (NotifySettings.SetKategoria)
            {
                if (!string.IsNullOrEmpty(transaction.TransactionGroupName))
                    kategoria_Id = GetKategoriaId(conn, transImport, transaction.TransactionGroupName);

                if ((kategoria_Id == null) && !string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                    kategoria_Id = GetKategoriaId(conn, transImport, NotifySettings.KategoriaOperacji);
            }
            else
            {
                if (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                    kategoria_Id = GetKategoriaId(conn, transImport, NotifySettings.KategoriaOperacji);
            }
            
            
            
        
            // Finds the subject's address of the chosen type. Without a subject the id is -1 and
            // typAdresu is still NULL.
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = transImport;
            cmd.CommandText = @"
SELECT [adr_Id]
  FROM [adr__Ewid]
  WHERE ([adr_TypAdresu] = @adr_TypAdresu) AND ([adr_IdObiektu] = @adr_IdObiektu)";
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.AddWithValue("@adr_IdObiektu", (podmiot_Id == null) ? -1 : (int)podmiot_Id);
            cmd.Parameters.AddWithValue("@adr_TypAdresu", typAdresu);
            // ExecuteScalar gives null when no row is found, and "as int?" turns that into null.
            int? adr_Id = cmd.ExecuteScalar() as int?;

            cmd = conn.CreateCommand();
            cmd.Transaction = transImport;
            // MAX over no rows returns NULL, which arrives as DBNull, so adrh_Id becomes null.
            cmd.CommandText = @"
SELECT Max([adrh_Id])      
      FROM [adr_Historia]
	  WHERE [adrh_IdAdresu] = @adrh_IdAdresu";
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.AddWithValue("@adrh_IdAdresu", (adr_Id == null) ? -1 : (int)adr_Id);
            int? adrh_Id = cmd.ExecuteScalar() as int?;

            // A matched subject needs both a main address and its history row. Otherwise the
            // export stops before anything is inserted.
            if ((podmiot_Id != null) && ((adr_Id == null) || (adrh_Id == null)))
            {
                throw new Exception($"Insert GT: Nie można przypisać kontrahenta z uwagi na brak adresu głównego.");
            }

            decimal wartosc;
            decimal wartoscWaluta;
            string waluta;

            decimal? kurs;
            var rodzajKursu = (RodzajKursu)NotifySettings.TypKursu;
            var tabelaKursu = NotifySettings.TabelaKursuSymbol;
            // licznik starts at 1, so the PLN path divides by 1 and stores 1 as the number of
            // units.
            int licznik = 1;
            int? bank_ID = null;
            DateTime? dataKursu = null;

            // Both values are absolute. The direction is carried by nzf_Typ and nzf_Zrodlo.
            wartosc = Math.Abs(transaction.TransactionAmount);
            wartoscWaluta = Math.Abs(transaction.TransactionAmount);
            waluta = _a.AccountCurrency.ToUpper();
            kurs = new decimal(1);

            // Conversion happens only for a non-PLN account with a configured table symbol.
            // Otherwise kurs stays 1, the two values stay equal, and dataKursu and bank_ID stay
            // null.
            if ((waluta != "PLN") && !string.IsNullOrEmpty(tabelaKursu))
            {
                dataKursu = transaction.TransactionBookingDate;

                // {NBP-1D} moves the rate date back one day and through GetWorkingDay. The
                // placeholder is then turned into {NBP}, so the numbering below uses the shifted
                // date.
                if(tabelaKursu.Contains("{NBP-1D}"))
                {
                    dataKursu = dataKursu.Value.AddDays(-1);
                    dataKursu = GetWorkingDay(dataKursu.Value);
                    tabelaKursu = tabelaKursu.Replace("{NBP-1D}", "{NBP}");
                }

                // Date placeholders are filled from the rate date with invariant culture, so the
                // digits do not depend on the machine locale.
                tabelaKursu = tabelaKursu.Replace("{yyyy}", dataKursu.Value.ToString("yyyy", CultureInfo.InvariantCulture));
                tabelaKursu = tabelaKursu.Replace("{MM}", dataKursu.Value.ToString("MM", CultureInfo.InvariantCulture));
                tabelaKursu = tabelaKursu.Replace("{dd}", dataKursu.Value.ToString("dd", CultureInfo.InvariantCulture));

                // {NBP} becomes the number of working days from January 1 to the rate date, padded
                // to three digits. If GetWorkingDays returns 7, a template "{NBP}/A" becomes
                // "007/A". Padding never shortens longer numbers.
                int numerDnia = GetWorkingDays(new DateTime(dataKursu.Value.Year, 1, 1), dataKursu.Value);
                tabelaKursu = tabelaKursu.Replace("{NBP}", numerDnia.ToString().PadLeft(3, '0'));

                // A missing table throws, and the message says the operation stays in the queue.
                // bank_ID comes from the found table.
                int? iTabelaKursu = GetTabelaKursowId(conn, transImport, tabelaKursu, dataKursu.Value, out bank_ID);
                if (iTabelaKursu == null)
                    throw new Exception($"Insert GT: Błąd eksportu transakcji: Brak tabeli kursowej {NotifySettings.TabelaKursuSymbol}=>{tabelaKursu} na datę {dataKursu.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}.\r\nOperacja pozostanie w kolejce.");

                // licznik receives how many currency units the rate applies to.
                kurs = PobierzKursWaluty(conn, transImport, waluta, (int)iTabelaKursu, dataKursu.Value, rodzajKursu, out licznik);

                if (kurs == null)
                    throw new Exception("Insert GT: Brak definicji kursu waluty " + waluta + " na dzień " + dataKursu.Value.Date.ToString("dd-MM-yyyy"));

                // Example: 100.00 in a currency with kurs 4.2500 and licznik 1 gives 425.00. With
                // kurs 16.50 and licznik 100, 100.00 gives 16.50. The result is rounded only when
                // it is written.
                wartosc = wartoscWaluta * (decimal)kurs / licznik;
            }


            string tytul = paymentDetails ?? "";
            // With ImportOnlyPaymentDetails the title uses payment details first, then the
            // description, then the transaction type. Each is tried only when the earlier ones are
            // empty.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                // Jeśli brak szczegółów płatności, to pisz opis lub klasę transakcji
                if (string.IsNullOrEmpty(tytul))
                {
                    tytul = (transaction.TransactionDescription ?? "");
                }
                if (string.IsNullOrEmpty(tytul))
                {
                    tytul = (transaction.TransactionType ?? "");
                }
            }
            else
            {
                // Jeżeli ustawiono wpisywanie opisu to zawsze wpisuj opis - nawet jak na szczegółach płatności coś jest
                tytul = (transaction.TransactionDescription ?? "");
                // In description mode the transaction type is used only when the description is
                // empty. The title can still end up empty.
                if (string.IsNullOrEmpty(tytul))
                {
                    tytul = (transaction.TransactionType ?? "");
                }
            }

            // limit na tytulem: 144 znaki
            tytul = (tytul.Length <= 144) ? tytul : tytul.Substring(0, 144);



            // spIdentyfikator reserves one id for nz__Finanse and returns it in @wynik. The id
            // must exist before the insert because nzf_Id is supplied explicitly.
            cmd = conn.CreateCommand();
            cmd.Transaction = transImport;
            cmd.CommandText = "spIdentyfikator";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@nazwa", "nz__Finanse");
            cmd.Parameters.AddWithValue("@liczba", 1);
            cmd.Parameters.AddWithValue("@wynik", 0);
            cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
            cmd.ExecuteNonQuery();
            // The direct cast expects an integer in @wynik and throws otherwise. That exception
            // leaves the transaction uncommitted.
            resultNzf_Id = (int)cmd.Parameters["@wynik"].Value;


            cmd = conn.CreateCommand();
            cmd.Transaction = transImport;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
INSERT INTO [nz__Finanse] 
(
nzf_Id
,nzf_Data

,nzf_Typ
,nzf_WartoscPierwotna
,nzf_WartoscPierwotnaWaluta
,nzf_Wartosc
,nzf_WartoscWaluta
,nzf_Splata
,nzf_SplataWaluta
,nzf_IdWaluty
,nzf_Kurs
,nzf_RodzajKursu
,nzf_Tytulem

,nzf_StopaOdsetek      

,nzf_IdAdresu
,nzf_IdHistoriiAdresu
,nzf_IdObiektu
,nzf_TypObiektu
,nzf_Status

,nzf_IdKategorii
,nzf_IdWystawil

,nzf_Wystawil

,nzf_Przeniesiony
,nzf_Nota

,nzf_Zrodlo
,nzf_Program

,nzf_Powiazanie
,nzf_Korekta



,nzf_NumerPelny
,nzf_Import
,nzf_GenerujTytulem
,nzf_Zaliczka
,nzf_DlaNieznany
,nzf_IdRachunku
,nzf_IdRachunkuHist
,nzf_NumerWyciagu

,nzf_WyslanaHB
,nzf_Wydrukowana
,nzf_ObslugaRachunku
,nzf_Gotowkowa
,nzf_IdRachObiekt
,nzf_IdRachObiektHist      
,nzf_TypPrzelewu

,nzf_Transfer

,nzf_DataKursu
,nzf_IdBanku
,nzf_LiczbaJednostek

)
VALUES
(
@nzf_Id
,@nzf_Data

,@nzf_Typ
,@nzf_WartoscPierwotna
,@nzf_WartoscPierwotnaWaluta
,@nzf_Wartosc
,@nzf_WartoscWaluta
,@nzf_Splata
,@nzf_SplataWaluta
,@nzf_IdWaluty
,@nzf_Kurs
,@nzf_RodzajKursu
,@nzf_Tytulem

,@nzf_StopaOdsetek

,@nzf_IdAdresu
,@nzf_IdHistoriiAdresu
,@nzf_IdObiektu
,@nzf_TypObiektu
,@nzf_Status

,@nzf_IdKategorii
,@nzf_IdWystawil

,@nzf_Wystawil


,@nzf_Przeniesiony
,@nzf_Nota

,@nzf_Zrodlo
,@nzf_Program

,@nzf_Powiazanie
,@nzf_Korekta



,@nzf_NumerPelny
,@nzf_Import
,@nzf_GenerujTytulem
,@nzf_Zaliczka
,@nzf_DlaNieznany
,@nzf_IdRachunku
,@nzf_IdRachunkuHist
,@nzf_NumerWyciagu

,@nzf_WyslanaHB
,@nzf_Wydrukowana
,@nzf_ObslugaRachunku
,@nzf_Gotowkowa
,@nzf_IdRachObiekt
,@nzf_IdRachObiektHist      
,@nzf_TypPrzelewu

,@nzf_Transfer

,@nzf_DataKursu
,@nzf_IdBanku
,@nzf_LiczbaJednostek


)

";

            cmd.Parameters.AddWithValue("@nzf_Id", resultNzf_Id);
            cmd.Parameters.AddWithValue("@nzf_Data", transaction.TransactionBookingDate.Date);


            // A positive amount is a deposit. Zero or a negative amount is a withdrawal, and the
            // same test also drives nzf_Zrodlo and nzf_NumerPelny.
            cmd.Parameters.AddWithValue("@nzf_Typ", (transaction.TransactionAmount > 0) ? TypOperacji.BankPrzyjmieWplata : TypOperacji.BankWydaWyplata);
            cmd.Parameters.AddWithValue("@nzf_WartoscPierwotna", new decimal(0.0));
            cmd.Parameters.AddWithValue("@nzf_WartoscPierwotnaWaluta", new decimal(0.0));
            // Only the PLN value is rounded, half away from zero, so 425.125 becomes 425.13. The
            // currency value is stored as computed.
            cmd.Parameters.AddWithValue("@nzf_Wartosc", Math.Round(wartosc, 2, MidpointRounding.AwayFromZero));
            cmd.Parameters.AddWithValue("@nzf_WartoscWaluta", wartoscWaluta);
            cmd.Parameters.AddWithValue("@nzf_Splata", new decimal(0.0));
            cmd.Parameters.AddWithValue("@nzf_SplataWaluta", new decimal(0.0));
            cmd.Parameters.AddWithValue("@nzf_IdWaluty", waluta);
            cmd.Parameters.AddWithValue("@nzf_Kurs", kurs);
            cmd.Parameters.AddWithValue("@nzf_RodzajKursu", rodzajKursu);
            cmd.Parameters.AddWithValue("@nzf_Tytulem", tytul);
            // Every operation gets the same fixed interest rate of 0.02.
            cmd.Parameters.AddWithValue("@nzf_StopaOdsetek", new decimal(0.02));

            // Null ids are sent as DBNull.Value because a SqlParameter whose Value is null is not
            // sent to SQL Server at all.
            if (adr_Id != null)
                cmd.Parameters.AddWithValue("@nzf_IdAdresu", adr_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdAdresu", DBNull.Value);

            if (adrh_Id != null)
                cmd.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", adrh_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdHistoriiAdresu", DBNull.Value);

            if (podmiot_Id != null)
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", podmiot_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdObiektu", DBNull.Value);
                

            cmd.Parameters.AddWithValue("@nzf_TypObiektu", (podmiot_Id == null) ? TypObiektu.Podmiot : typObiektu);
            // Every imported operation starts in the DoUzgodnienia status.
            cmd.Parameters.AddWithValue("@nzf_Status", OperacjaStatus.DoUzgodnienia);

            if (kategoria_Id != null) 
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", kategoria_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdKategorii", DBNull.Value);

            cmd.Parameters.AddWithValue("@nzf_IdWystawil", uzytkownik_Id);
            cmd.Parameters.AddWithValue("@nzf_Wystawil", NotifySettings.OperatorNazwa);

            cmd.Parameters.AddWithValue("@nzf_Przeniesiony", 0);
            cmd.Parameters.AddWithValue("@nzf_Nota", 0);
            cmd.Parameters.AddWithValue("@nzf_Zrodlo", (transaction.TransactionAmount > 0) ? ZrodloOperacji.WplataBankowa : ZrodloOperacji.WyplataBankowa);
            // ImportProgram 0 maps to SubiektGT and 1 to Rewizor. Any other value maps to
            // Gratyfikant.
            cmd.Parameters.AddWithValue("@nzf_Program", (NotifySettings.ImportProgram == 0) ? OperacjaZProgramu.SubiektGT : ((NotifySettings.ImportProgram == 1) ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant));
            cmd.Parameters.AddWithValue("@nzf_Powiazanie", 0);
            cmd.Parameters.AddWithValue("@nzf_Korekta", 0);

            cmd.Parameters.AddWithValue("@nzf_NumerPelny", (transaction.TransactionAmount > 0) ? "wpłata bankowa" : "wypłata bankowa");
            // The flag is 5 when the operation belongs to a bank statement and 0 otherwise.
            cmd.Parameters.AddWithValue("@nzf_Import", (wb_Id != null) ? 5 : 0);
            cmd.Parameters.AddWithValue("@nzf_GenerujTytulem", NotifySettings.SetFlagGenerujTytulem);
            // These two flags are always opposite: Zaliczka is 1 for a matched subject, and
            // DlaNieznany is 1 for an unmatched one.
            cmd.Parameters.AddWithValue("@nzf_Zaliczka", (podmiot_Id != null) ? 1 : 0);
            cmd.Parameters.AddWithValue("@nzf_DlaNieznany", (podmiot_Id != null) ? 0 : 1);
            cmd.Parameters.AddWithValue("@nzf_IdRachunku", rb_Id);
            cmd.Parameters.AddWithValue("@nzf_IdRachunkuHist", rbh_Id);

            // Operations linked to a statement get an empty statement number. Unlinked ones get
            // NULL.
            if (wb_Id != null)
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", "");
            else
                cmd.Parameters.AddWithValue("@nzf_NumerWyciagu", DBNull.Value);

            cmd.Parameters.AddWithValue("@nzf_WyslanaHB", 0);
            cmd.Parameters.AddWithValue("@nzf_Wydrukowana", 0);
            cmd.Parameters.AddWithValue("@nzf_ObslugaRachunku", 0);
            cmd.Parameters.AddWithValue("@nzf_Gotowkowa", 0);

            if (rachObiekt_Id != null)
                cmd.Parameters.AddWithValue("@nzf_IdRachObiekt", rachObiekt_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdRachObiekt", DBNull.Value);

            if (rachObiektHist_Id != null)
                cmd.Parameters.AddWithValue("@nzf_IdRachObiektHist", rachObiektHist_Id);
            else
                cmd.Parameters.AddWithValue("@nzf_IdRachObiektHist", DBNull.Value);

            // The "P" and "Z" codes need a matched institution with kraj_Id 1 or 2. kraj_Id comes
            // only from the account-number cascade, so institutions found through the mapping
            // always get "N".
            if ((podmiot_Id != null) && ((typObiektu == TypObiektu.Instytucja) && (kraj_Id == 1)))
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "P");
            else if ((podmiot_Id != null) && ((typObiektu == TypObiektu.Instytucja) && (kraj_Id == 2)))
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "Z");
            else
                cmd.Parameters.AddWithValue("@nzf_TypPrzelewu", "N");

            cmd.Parameters.AddWithValue("@nzf_Transfer", 0);

            // The rate date and bank are set only when the foreign-currency branch ran, and NULL
            // otherwise.
            if(dataKursu != null)
                cmd.Parameters.AddWithValue("@nzf_DataKursu", dataKursu.Value.Date);
            else
                cmd.Parameters.AddWithValue("@nzf_DataKursu", DBNull.Value);

            if (bank_ID != null)
                cmd.Parameters.AddWithValue("@nzf_IdBanku", bank_ID.Value);
            else
                cmd.Parameters.AddWithValue("@nzf_IdBanku", DBNull.Value);

            cmd.Parameters.AddWithValue("@nzf_LiczbaJednostek", licznik);

            cmd.ExecuteNonQuery();


            // Links the new operation to statement wb_Id. The link row's id is reserved from
            // spIdentyfikator under the link table's name, in the same way as the operation id.
            if (wb_Id != null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = transImport;
                cmd.CommandText = "spIdentyfikator";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@nazwa", "nz_WyciagBankowyOperacjaBankowa");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
                cmd.ExecuteNonQuery();
                int resultNnz_Id = (int)cmd.Parameters["@wynik"].Value;
                

                cmd = conn.CreateCommand();
                cmd.Transaction = transImport;
                cmd.CommandText = @"
insert INTO [nz_WyciagBankowyOperacjaBankowa]
(
wbo_Id
,wbo_IdWB
,wbo_IdOB

)
values (
@wbo_Id
,@wbo_IdWB
,@wbo_IdOB


)

";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@wbo_Id", resultNnz_Id);
                cmd.Parameters.AddWithValue("@wbo_IdWB", wb_Id);
                cmd.Parameters.AddWithValue("@wbo_IdOB", resultNzf_Id);
                cmd.ExecuteNonQuery();                
            }

            // The commit comes after the operation row and the optional link row. A failure in
            // either insert therefore leaves both uncommitted.
            transImport.Commit();

            // The returned value is the nzf_Id reserved earlier.
            return resultNzf_Id;
        }
    }
}
