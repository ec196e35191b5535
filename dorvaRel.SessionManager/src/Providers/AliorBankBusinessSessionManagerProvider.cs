using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;

namespace dorvaRel.SessionManager.Providers
{
 public class AliorBankBusinessSessionManagerProvider : AliorBankBusinessSessionManager, Interfaces.ISessionManagerAccounts
 {
 /// <summary>
 /// Hashtable.Add throws on a duplicate key, so each code may appear only once in this list or the
 /// type fails to initialize. The codes are not in numeric order; keep that in mind before adding
 /// one.
 /// </summary>
 static AliorBankBusinessSessionManagerProvider()
 {
 _transactionTypes.Add("1", "Automatyczna lokata overnight");
 _transactionTypes.Add("88", "BLIK - płatność w terminalu POS");
 _transactionTypes.Add("2", "Depozyt terminowy");
 _transactionTypes.Add("3", "Doładowanie telefonu");
 _transactionTypes.Add("4", "Faktoring: Księgowanie zaliczki - SP uznanie");
 _transactionTypes.Add("5", "Inne");
 _transactionTypes.Add("6", "Kantor");
 _transactionTypes.Add("7", "Konsolidacja Sald");
 _transactionTypes.Add("8", "Korekta odsetek");
 _transactionTypes.Add("9", "Ksiegowanie wewnetrzne");
 _transactionTypes.Add("10", "Lokata terminowa");
 _transactionTypes.Add("11", "MSC");
 _transactionTypes.Add("12", "Odsetki");
 _transactionTypes.Add("13", "Odsetki egzekucyjne");
 _transactionTypes.Add("14", "Odwołanie polecenia zapłaty");
 _transactionTypes.Add("15", "Op-aty i prowizje");
 _transactionTypes.Add("16", "Oplaty i prowizje (-)");
 _transactionTypes.Add("17", "Opłata dotycząca obsługi gwarancji własnej/obcej");
 _transactionTypes.Add("18", "Opłata za wysłanie komunikatu SWIFT");
 _transactionTypes.Add("19", "Opłaty i prowizje");
 _transactionTypes.Add("21", "Pobranie opłaty");
 _transactionTypes.Add("23", "Polecenie zaplaty (+)");
 _transactionTypes.Add("22", "Polecenie zaplaty (-)");
 _transactionTypes.Add("24", "Polecenie zapłaty");
 _transactionTypes.Add("25", "POR - Platnosc dewizowa (+)");
 _transactionTypes.Add("26", "POS - Platnosc dewizowa (-)");
 _transactionTypes.Add("27", "Przelew");
 _transactionTypes.Add("28", "Przelew ELIXIR - ZUS");
 _transactionTypes.Add("29", "Przelew Express Elixir");
 _transactionTypes.Add("30", "Przelew krajowy - SP obciążenie");
 _transactionTypes.Add("31", "Przelew krajowy - SP uznanie");
 _transactionTypes.Add("32", "Przelew krajowy BusinessNet (-)");
 _transactionTypes.Add("33", "Przelew MT202");
 _transactionTypes.Add("34", "Przelew na rachunek VAT");
 _transactionTypes.Add("35", "Przelew natychmiastowy");
 _transactionTypes.Add("36", "Przelew organ podatkowy");
 _transactionTypes.Add("37", "Przelew przychodzący");
 _transactionTypes.Add("38", "Przelew przychodzący krajowy");
 _transactionTypes.Add("39", "Przelew SEPA - zwrot");
 _transactionTypes.Add("40", "Przelew walutowy przychodzący");
 _transactionTypes.Add("41", "Przelew walutowy wychodzący");
 _transactionTypes.Add("42", "Przelew wewnatrzbankowy przychodzacy");
 _transactionTypes.Add("43", "Przelew wewnatrzbankowy wychodzacy");
 _transactionTypes.Add("44", "Przelew wewnętrzny");
 _transactionTypes.Add("45", "Przelew wychodzący krajowy");
 _transactionTypes.Add("46", "Przelew wychodzący krajowy PayByNet");
 _transactionTypes.Add("47", "Przelew z rachunku VAT");
 _transactionTypes.Add("48", "Przelew ZUS");
 _transactionTypes.Add("86", "Płatność BLIK");
 _transactionTypes.Add("20", "Płatność BLIK z CashBack");
 _transactionTypes.Add("49", "Redystrybucja Sald");
 _transactionTypes.Add("52", "Sprzedaż waluty");
 _transactionTypes.Add("50", "Spłata kredytu");
 _transactionTypes.Add("51", "Spłata kredytu - korekta nadpłaty");
 _transactionTypes.Add("53", "Transakcja gotówkowa - wpłatomat");
 _transactionTypes.Add("54", "Transakcja kartą płatniczą");
 _transactionTypes.Add("55", "Transakcja Money Send");
 _transactionTypes.Add("56", "Uruchomienie kredytu");
 _transactionTypes.Add("57", "Uruchomienie kredytu SP");
 _transactionTypes.Add("58", "Wpłata gotówkowa");
 _transactionTypes.Add("59", "Wpłata gotówkowa zamknięta");
 _transactionTypes.Add("60", "Wyplata kredytu");
 _transactionTypes.Add("61", "Wyplata/przychodzace pol. przelewu (+)");
 _transactionTypes.Add("62", "Wypłata gotówkowa");
 _transactionTypes.Add("63", "Wypłata gotówkowa zamknięta");
 _transactionTypes.Add("64", "Wypłata w bankomacie BLIK");
 _transactionTypes.Add("65", "Zakup waluty");
 _transactionTypes.Add("66", "Zamkn rach.saldo WN wpłata gotówki ");
 _transactionTypes.Add("67", "Zamkn. kredytu - restrukturyzacja");
 _transactionTypes.Add("72", "Zamkn. r-ku karty kred.-restrukt");
 _transactionTypes.Add("68", "Zamkn. rach - przelew");
 _transactionTypes.Add("69", "Zamkn. rach - saldo MA - przelew");
 _transactionTypes.Add("70", "Zamkn. rach. - restrukturyzacja");
 _transactionTypes.Add("71", "Zamkn. rach. - saldo WN - przelew");
 _transactionTypes.Add("73", "Zamkn.rach. saldo MA . wypł.gotówki");
 _transactionTypes.Add("74", "Zerwanie lokaty");
 _transactionTypes.Add("75", "Zlecenie masowe");
 _transactionTypes.Add("76", "Zlecenie stałe");
 _transactionTypes.Add("77", "Zlecenie Stałe - ZUS");
 _transactionTypes.Add("78", "Zwolnienie środków z rachunku VAT");
 _transactionTypes.Add("79", "Zwrot lokaty overnight");
 _transactionTypes.Add("80", "Zwrot nadpłaty z tyt.kredytu");
 _transactionTypes.Add("81", "Zwrot przelewu walutowego");
 _transactionTypes.Add("98", "Zwrot płatności BLIK");
 _transactionTypes.Add("82", "Zwrot transakcji kartą debetową");
 _transactionTypes.Add("83", "Zwrot wypłaty");

 }


 public AliorBankBusinessSessionManagerProvider()
 : base()
 {
 // History is never requested from before this date.
 MinAccountHistoryDate = new DateTime(2012, 1, 1);
 }

 protected override void PerformRefreshImplementation(DelegateParamsBase args)
 {
 string timestampResult = "";
 string csUpdateOkResult = "OK";
 string lastAccount = "";

 // Repeats while IsSessionBrokenAndNeedReEstablish decides the session must be rebuilt. 401, 403
 // and 440 are turned into marker strings for it. Any other HTTP error is rethrown.
 do
 {


 // Ends the refresh without running the delegated action when no session can be opened.
 if (!OpenNewSessionIfNeeded())
 return;


 // jeżeli istaniej bład z autoryzacja lub krytyczny wyjatek to uciekamy
 if (!_authorizedHasFailed && !_criticalExceptionOccured)
 {
 OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
 try
 {
 timestampResult = PingSession();
 // An empty heartbeat body is treated as success.
 if (String.IsNullOrEmpty(timestampResult))
 timestampResult = "OK";
 }
 catch (WebException ex)
 {
 HttpStatusCode oEstatus = HttpStatusCode.OK;
 HandleWebException(ex, false, out oEstatus);
 if (oEstatus == HttpStatusCode.Unauthorized)
 timestampResult = "Unauthorized";
 else if (oEstatus == HttpStatusCode.Forbidden)
 timestampResult = "Forbidden";
 else if (oEstatus == (HttpStatusCode)440)
 timestampResult = "USER_LOGGED_IN_ANOTHER_DEVICE";
 else
 throw;
 }
 }
 }
 while (IsSessionBrokenAndNeedReEstablish(timestampResult, csUpdateOkResult, lastAccount));

 // Runs only after the loop has accepted the session.
 PerformDelegatedAction(args, "", true);
 }

 protected override string PingSession()
 {
 HttpWebRequest httpWebRequest = CreateJsonGET("https://ba.aliorbank.pl/api/session/heartbeat");

 string csResult = DoGET(httpWebRequest);

 return csResult;
 }

 private String GetAccountsCall()
 {
 HttpWebRequest httpWebRequest = null;
 string responseUri = "";

 string dataToPost = "";

 dataToPost = "{\"lang\":\"pl\"}";
 httpWebRequest = CreateJsonPOST("https://ba.aliorbank.pl/api/shared-data/init");

 return DoPOST(httpWebRequest, dataToPost, out responseUri);
 }

 private String GetAccountBalancesCall()
 {
 HttpWebRequest httpWebRequest = null;
 string responseUri = "";

 httpWebRequest = CreateJsonGET("https://ba.aliorbank.pl/api/accounts/v1/balances/changes");

 return DoGET(httpWebRequest, out responseUri);
 }

 protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount accountFilter, string refreshString, Boolean onlyTags)
 {
 string jsonString = GetAccountsCall();

 Boolean breadSomething = false;
 Boolean accountIsOk = false;
 string baseString = jsonString;

 JObject res = JObject.Parse(jsonString);
 JArray accounts = res["accounts"] as JArray;


 // In tag mode, the account-number to id map is rebuilt from scratch. Balances are not read and no
 // accounts are reported.
 if (onlyTags)
 {
 lock (_accountsTags)
 {
 _accountsTags.Clear();
 }
 }

 // A missing or empty account list leaves breadSomething false, which raises the "no accounts"
 // error below.
 if (accounts != null && accounts.HasValues)
 {
 for (int i = 0; i < accounts.Count; i++)
 {
 try
 {
 breadSomething = true;

 string productID = accounts[i]["id"].Value<string>();
 string number = accounts[i]["number"].Value<string>();

 // The filter match is recorded before the tag-mode skip, so a missing filtered account is
 // detected in both modes.
 if ((accountFilter != null) && (number == accountFilter.AccountNumber))
 accountIsOk = true;

 if (onlyTags)
 {
 lock (_accountsTags)
 {
 // Dictionary.Add throws if the same number appears twice. The catch below reports that account.
 _accountsTags.Add(number, productID);
 }
 continue;
 }
 string name = accounts[i]["name"].Value<string>();


 string currency = accounts[i]["currency"].Value<string>();

 JToken productDetails = accounts[i];

 // A missing balance object is reported as 0, not as an error.
 decimal availableAmount = 0.0M;
 if (productDetails["availableBalance"] != null)
 availableAmount = productDetails["availableBalance"]["value"].Value<decimal>();

 decimal balance = 0.0M;
 if (productDetails["bookingBalance"] != null)
 balance = productDetails["bookingBalance"]["value"].Value<decimal>();
 IAccount.AccountBase account = new IAccount.AccountBase(BankInstitution, number, name, balance, availableAmount, currency);

 if ((accountFilter == null) || (account.AccountNumber == accountFilter.AccountNumber))
 OnAccountProcessed(new AccountProcessedEA(account));
 }
 catch (Exception ex1)
 {
 // The message includes the raw JSON of the failing account.
 ThrowException("Wystąpił błąd podczas odczytu rachunku: " + ex1.Message + "\r\nDane:\r\n" + accounts[i].ToString(Formatting.None));
 }
 }
 }

 // Raised only when a filter was given and no listed account number matched it.
 if (!accountIsOk && (accountFilter != null))
 ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + accountFilter.AccountNumber + ".\r\nDane:\r\n" + baseString);

 if (!breadSomething)
 ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + baseString);
 }

 protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
 {
 base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
 }

 protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
 {
 PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);

 }

 private void PerformGetAccountHistoryImplementationFromJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
 {
 // The account-id map is only filled by an account-details call with onlyTags set, and that call
 // must come before history can be fetched.
 if (!_accountsTags.ContainsKey(account.AccountNumber)) ThrowNoAccountTag(account);

 HttpWebRequest httpWebRequest = null;
 string dataToPost = "";
 string jsonString = "";
 string responseUri = "";

 JObject firstAndLastPage = null;

 try
 {
 const int PAGE_SIZE = 50;
 // Only the first page is a POST carrying the filter. Pages are numbered from 1 and the results
 // are sorted by date, oldest first. Later pages are a GET with the searchToken the server
 // returns.
 dataToPost = "{\"page\":1,\"pageSize\":" + PAGE_SIZE + ",\"query\":\"\"," +
 "\"filter\":{\"accountIds\":[\"" + _accountsTags[account.AccountNumber] + "\"],\"companyIds\":[\"" + _companyId + "\"]," +
 "\"hideOvernightDepositOperations\":false,\"dateFrom\":\"" + dateSince.DateTimeToString("y-M-d", true) + "\",\"dateTo\":\"" + dateTo.DateTimeToString("y-M-d", true) + "\"}," +
 "\"sorting\":[{\"name\":\"date\",\"order\":\"asc\"}]}";

 httpWebRequest = CreateJsonPOST("https://ba.aliorbank.pl/api/alr/accounts/operations/pages");

 jsonString = DoPOST(httpWebRequest, dataToPost, out responseUri);
 }
 catch (WebException ex)
 {
 HttpStatusCode oEstatus = HttpStatusCode.OK;
 String sStatus = HandleWebException(ex, true, out oEstatus);
 // The server refuses ranges that are too long. That case gets its own message saying the limit is
 // 12 months.
 if (sStatus.Contains("Too large date range"))
 ThrowException("Zakres dat nie może przekraczać 12 miesięcy.\r\nDane:\r\n" + sStatus);
 // The session token is dropped before reporting any other history error.
 ClearSessionToken();
 ThrowException("Błąd przy pobieraniu historii operacji:: " + sStatus);
 }

 bool weHaveMore = false;
 do
 {
 weHaveMore = false;

 // An empty body on any page, including a follow-up page, ends the download with an error.
 if (String.IsNullOrEmpty(jsonString))
 ThrowException("Błąd przy pobieraniu historii operacji: serwer nie zwrócił żadnych danych.");

 firstAndLastPage = JObject.Parse(jsonString);
 JArray operations = (JArray)firstAndLastPage["operations"];

 if (operations.Count > 0)
 foreach (JObject trans in operations)
 {
 string id = trans["id"].Value<string>();
 ITransaction.TransactionBase transFrom = this.ParseTransaction(trans);

 OnTransactionProccesed(new TransactionProcessedEA(account, transFrom));
 }


 string searchToken = firstAndLastPage["searchMeta"]["searchToken"].Value<string>();
 int page = firstAndLastPage["searchMeta"]["page"].Value<int>();
 int size = firstAndLastPage["searchMeta"]["size"].Value<int>();
 // The server uses two paging modes. Without totals, it relies on hasMore together with a non-zero
 // size. With totals, it continues while the current page is below totalPages. For example, page 2
 // of 3 fetches page 3.
 if (firstAndLastPage["searchMeta"]["noTotalElementsAndPages"].Value<bool>())
 {
 weHaveMore = (firstAndLastPage["searchMeta"]["hasMore"].Value<bool>()) && (size > 0);
 }
 else
 {
 int totalPages = firstAndLastPage["searchMeta"]["totalPages"].Value<int>();
 int totalElements = firstAndLastPage["searchMeta"]["totalElements"].Value<int>();
 weHaveMore = (page < totalPages);
 }

 // The heartbeat is sent after every page so the session stays alive during a long download.
 PingSession();
 if (weHaveMore)
 {
 // The page number is incremented before use, so the request asks for the next page and not the
 // one just read.
 httpWebRequest = CreateJsonGET("https://ba.aliorbank.pl/api/alr/accounts/operations/pages" + "?searchToken=" + searchToken + "&page=" + (++page));
 jsonString = DoGET(httpWebRequest, out responseUri);
 }
 }
 while (weHaveMore);


 }

 private ITransaction.TransactionBase ParseTransaction(JObject jTransaction)
 {
 try
 {

 String uniqueIdentifier = "";
 if (jTransaction["uniqueIdentifier"] != null)
 {
 uniqueIdentifier = jTransaction["uniqueIdentifier"].Value<string>();
 }
 String kind = jTransaction["kind"].Value<string>().ToUpper();

 Decimal Amount = jTransaction["amount"].Value<decimal>();

 Decimal balance = 0.0M;
 // A missing or null running balance becomes 0.
 if (jTransaction["currentBalance"] != null)
 balance = jTransaction["currentBalance"].Value<decimal?>() ?? 0.0M;

 // Only the calendar day is kept for both dates.
 DateTime valueDate = jTransaction["valueDate"].Value<DateTime>().Date;
 DateTime date = jTransaction["date"].Value<DateTime>().Date;

 String transactionKind = DecodeTransactionType(jTransaction["type"].Value<string>());

 String toName = "";
 String toNumber = "";
 if (jTransaction["counterparty"] != null)
 {
 if (jTransaction["counterparty"]["name"] != null)
 {
 toName = (jTransaction["counterparty"]["name"].Value<string>() ?? "").Trim();
 }
 if (jTransaction["counterparty"]["accountNumber"] != null)
 {
 toNumber = (jTransaction["counterparty"]["accountNumber"].Value<string>() ?? "").Trim();
 }
 }
 String details = "";
 if (jTransaction["description"] != null)
 {
 details = (jTransaction["description"].Value<string>() ?? "").Trim();
 }
 String toAccountString = "";

 // The counterparty text joins name, number and description on separate lines, skipping empty
 // parts. For example, name "A", no number and description "X" give "A", newline, "X". If the name
 // is empty, the final Trim removes the leading newline.
 if (!string.IsNullOrEmpty(toName))
 toAccountString += toName;

 if (!string.IsNullOrEmpty(toNumber))
 toAccountString = toAccountString + Environment.NewLine + toNumber;

 if (!string.IsNullOrEmpty(details))
 toAccountString = toAccountString + Environment.NewLine + details;

 toAccountString = toAccountString.Trim();

 ITransaction.TransactionBase transfer = new ITransaction.TransactionBase(uniqueIdentifier, valueDate, date, Amount, balance, transactionKind, toAccountString, toName, details,toNumber);
 return transfer;
 }
 catch (Exception ex)
 {
 ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString(Formatting.Indented));
 }
 // Reached only if ThrowException returns without throwing.
 return null;
 }

 /// <summary>
 /// Unknown codes are returned as they are, so a new type still shows its raw code. A null code
 /// makes Hashtable.ContainsKey throw; ParseTransaction catches that and reports it with the
 /// transaction's JSON.
 /// </summary>
 private static string DecodeTransactionType(string transactionType)
 {
 if (_transactionTypes.ContainsKey(transactionType))
 return _transactionTypes[transactionType].ToString();
 else
 return transactionType;
 }

 #region variables

 private Dictionary<String, String> _accountsTags = new Dictionary<string, string>();
 /// <summary>
 /// Filled once by the static constructor and shared by all instances. It maps the service's type
 /// codes to Polish display names.
 /// </summary>
 private static Hashtable _transactionTypes = new Hashtable();

 #endregion
 }
}
