/*
 * Provides a bank session manager that keeps a web banking session alive, lists the user's
 * accounts and cards, and downloads their transaction history by scraping the bank's JSON and form
 * endpoints. Login and the HTTP helpers are inherited from MillenetBiznesSessionManager.
 * GetAccountDetails runs in two modes: with onlyTags it fills a shared map from full account
 * number to a type tag and bank-side id, and otherwise it raises one event per account. History
 * requests read that map, so a tag-only details call must run before any history call. Each
 * downloaded history row is turned into a TransactionBase by ParseTransaction and reported through
 * an event.
 */
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Adds account listing and history download on top of the inherited session handling, and
    /// exposes them through ISessionManagerAccounts.
    /// </summary>
    public class MillenetSessionManagerProvider : MillenetBiznesSessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Serwis tego dostawcy (logowanie dziedziczone po menedżerze sesji serwisu pokrewnego).
        /// </summary>
        public override string ProviderFriendlyName => "Bank Millennium (Millenet)";
        public override BankInstitutions BankInstitution => BankInstitutions.biMillenet;

        /// <summary>
        /// Maps a space-free account or card number to "TYPE;id", where TYPE is C, S, G or CC.
        /// Locked while it is written; filled only by a tag-only details call and read by the
        /// history download.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public MillenetSessionManagerProvider()
        {
            // Sets the inherited lower bound for history dates in the constructor, so it is in
            // place before any request runs.
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Keeps the session alive by calling the renew endpoint, and repeats the attempt while the
        /// inherited broken-session check asks for it; then hands the args on to the delegated
        /// action.
        /// </summary>
        protected override void PerformRefreshImplementation(SessionManager.Actions.DelegateParamsBase args)
        {
            HttpWebRequest wr = null;
            string result = "";
            string uri = "";

            do
            {
                // Stops the whole refresh without running the delegated action if no session can
                // be opened.
                if (!OpenNewSessionIfNeeded()) return;

                // After a failed authorization or a critical error, no request is sent; the loop
                // condition is then checked with whatever result and uri the previous pass left.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    wr = CreateGET("https://online.bankmillennium.pl/osobiste2//RenewAuthorization");

                    //Add all Session Cookies by default
                    var cc = GetSessionCookiesFor(wr.RequestUri.AbsoluteUri);
                    // A fresh container holds only this session's cookies for the renew URL. The
                    // named cookie is removed from the session store before the call.
                    wr.CookieContainer = new CookieContainer();
                    wr.CookieContainer.Add(cc);
                    DeleteCookie("x_bm_auth_ret");

                    result = DoGET(wr, out uri);
                    // Normalizes the outcome for the loop check. A redirect sets result to "302
                    // Found: " plus its target and follows it, with relative targets prefixed by
                    // the bank host. With no redirect, "-1" is kept and any other body becomes
                    // "OK". So only a direct, non-"-1" reply matches the expected "OK".
                    if (!String.IsNullOrEmpty(uri))
                    {
                        result = "302 Found: " + uri;
                        DoGET(uri.StartsWith("http") ? uri : "https://online.bankmillennium.pl" + uri, out uri);
                    }
                    else
                        if (result != "-1")
                            result = "OK";
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(result, "OK", uri));


            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Lists current and savings accounts, and credit cards when configured, from the bank's
        /// JSON endpoints, and merges them. In tag mode it rebuilds the tag map; otherwise it
        /// raises AccountProcessed for every account, or only for the one asked for. Every raw
        /// response is appended to json, so the not-found errors can show all the data received.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            bool found = false, foundAccount = false;
            string json = "";
            JArray jAC = new JArray(), jSA = new JArray(), jCC = new JArray();
            string cardType = "";
            JObject pConfig = GetSessionManagerProviderConfiguration();
            // Credit cards are fetched only when the provider configuration has AccountType set to
            // "CreditCard"; any other value or no configuration leaves jCC empty.
            if (pConfig != null && pConfig["AccountType"] != null)
                cardType = pConfig["AccountType"].Value<string>();

            // The map is cleared before rebuilding, so tags of accounts that are no longer listed
            // do not survive a refresh.
            if (onlyTags)
                lock(_accountsTags)
                    _accountsTags.Clear();

            HttpWebRequest wr = CreateJsonPOST("https://online.bankmillennium.pl/osobiste2/Assets/isUsingSession=false/method=CurrentAccountsList");

            string content = DoPOST(wr, "{\"currencyCode\":\"0\"}");
            // An empty body or a body starting with "<" (an HTML page instead of JSON) throws
            // before parsing. The same two checks guard each list request below.
            if (String.IsNullOrEmpty(content)) ThrowException("Błąd pobierania informacji o kontach bieżących - spróbuj ponownie za chwilę.");
            if (content.StartsWith("<")) ThrowException("Błąd pobierania informacji o kontach bieżących.\r\nDane:\r\n" + content);
            jAC = JArray.Parse(content);
            json += content;

            wr = CreateJsonPOST("https://online.bankmillennium.pl/osobiste2/Assets/isUsingSession=false/method=SavingAccountsList");

            content = DoPOST(wr, "{\"currencyCode\":\"0\"}");
            if (String.IsNullOrEmpty(content)) ThrowException("Błąd pobierania informacji o kontach oszczędnościowych - spróbuj ponownie za chwilę.");
            if (content.StartsWith("<")) ThrowException("Błąd pobierania informacji o kontach oszczędnościowych.\r\nDane:\r\n" + content);
            jSA = JArray.Parse(content);
            json += content;

            if (cardType == "CreditCard")
            {
                wr = CreateJsonPOST("https://online.bankmillennium.pl/osobiste2/Assets/isUsingSession=false/method=CreditCardsList");

                content = DoPOST(wr, "{\"currencyCode\":\"0\"}");
                if (String.IsNullOrEmpty(content))
                    ThrowException("Błąd pobierania informacji o kartach kredytowych - spróbuj ponownie za chwilę.");
                if (content.StartsWith("<"))
                    ThrowException("Błąd pobierania informacji o kartach kredytowych.\r\nDane:\r\n" + content);
                jCC = JArray.Parse(content);
                json += content;

                // Fallback when the card list endpoint returns an empty array: open the cards
                // page, following one redirect, take its verification token, and post it as a form
                // to the credit card list action.
                if (jCC.Count == 0)
                {
                    string re = "", redirect = "", result;
                    result = DoGET("https://online.bankmillennium.pl/osobiste2/Cards/CardsList", out redirect);

                    if (!string.IsNullOrEmpty(redirect))
                        result = DoGET(redirect.StartsWith("http") ? redirect : "https://online.bankmillennium.pl" + redirect, out redirect);

                    var tkn = GetRequestVerificationToken(result);
                    wr = CreatePOST("https://online.bankmillennium.pl/osobiste2/Cards/CardsList/CreditCardsList");
                    CreateXMLHttpRequest(wr, "");

                    wr.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                    content = DoPOST(wr, "__RequestVerificationToken=" + tkn);

                    if (string.IsNullOrEmpty(content))
                        ThrowException("Błąd pobierania informacji o kartach kredytowych CreditCardsList - spróbuj ponownie za chwilę.");
                    if (content.StartsWith("<"))
                        ThrowException("Błąd pobierania informacji o kartach kredytowych CreditCardsList.\r\nDane:\r\n" + content);
                    jCC = JArray.Parse(content);

                    json += content;
                }
            }

            // Current, savings and card entries are merged into one array and treated alike below;
            // the entry's fields decide which kind it is.
            JArray jArray = new JArray(jAC.Union(jSA.Union(jCC)));
            for (int x = 0; x < jArray.Count; x++)
            {
                // found becomes true as soon as any entry exists; an empty merge leads to the
                // error at the end.
                found = true;

                string number = "";

                // Accounts are keyed by FullAccountNumber and cards by CardNumber, both with
                // spaces removed. An entry with neither gets an empty number.
                if (jArray[x]["FullAccountNumber"] != null)
                    number = jArray[x]["FullAccountNumber"].Value<string>().RemoveSpaces();
                else if (jArray[x]["CardNumber"] != null)
                    number = jArray[x]["CardNumber"].Value<string>().RemoveSpaces();

                // The requested account is matched against the space-free number, so AccountNumber
                // must be stored in that form to be found.
                if (account != null && number == account.AccountNumber)
                    foundAccount = true;

                if (onlyTags)
                {
                    //W zależności typu rachunku ustaw tag 'C' - bieżące, 'S' - oszczędnościowe, 'G' - 'Skarbonki', 'CC' - karty kredytowe
                    bool isSavingAccount = false;

                    if (jArray[x]["IsSavingAccount"] != null)
                        isSavingAccount = jArray[x]["IsSavingAccount"].Value<bool>();

                    bool isGoalAccount;

                    // The assignment inside the condition is true only when the field exists, and
                    // then it takes the field's value. So a missing IsGoalAccount means false, and
                    // a present false stays false.
                    if (isGoalAccount = (jArray[x]["IsGoalAccount"] != null))
                        isGoalAccount = jArray[x]["IsGoalAccount"].Value<bool>();

                    string accountNumberHidden = "";

                    if (jArray[x]["AccountNumber"] != null)
                        accountNumberHidden = jArray[x]["AccountNumber"].Value<string>();

                    string cardIndex = "";

                    if (jArray[x]["CardIndex"] != null)
                        cardIndex = jArray[x]["CardIndex"].Value<string>();

                    lock (_accountsTags)
                    {
                        // An account with a hidden number gets a G, S or C tag, with goal taking
                        // precedence over saving. For example, a saving account with AccountNumber
                        // "h" is stored as "S;h", and a card with CardIndex "k" as "CC;k". Entries
                        // with neither field get no tag.
                        if (!string.IsNullOrEmpty(accountNumberHidden))
                            _accountsTags.Add(number, (isGoalAccount ? "G" : (isSavingAccount ? "S" : "C"))+";"+accountNumberHidden);
                        else if (!string.IsNullOrEmpty(cardIndex))
                            _accountsTags.Add(number, "CC;"+cardIndex);

                    }
                }
                else
                {
                    //W przeciwnym razie pobierz informacje na temat rachunków
                    string description = "";
                    decimal balance = 0.0m,
                                   available = 0.0m;
                    string currency = "";

                    // For cards, balance is the sum of available and used credit, and available is
                    // the available credit. For example, 3000 available and 500 used give balance
                    // 3500 and available 3000. Currency is fixed to PLN. Accounts take their
                    // values directly, with the currency name trimmed and upper-cased.
                    if (jArray[x]["CardNumber"] != null)
                    {
                        decimal availableCredit = jArray[x]["AvailableCredit"].Value<decimal>();
                        decimal usedCredit = jArray[x]["UsedCredit"].Value<decimal>();

                        description = jArray[x]["CardNumber"].Value<string>();
                        balance = availableCredit + usedCredit;
                        available = availableCredit;
                        currency = "PLN";
                    }
                    else
                    {
                        description = jArray[x]["Description"].Value<string>();
                        balance = jArray[x]["Balance"].Value<decimal>();
                        available = jArray[x]["AvailableBalance"].Value<decimal>();
                        currency = jArray[x]["CurrencyName"].Value<string>().Trim().ToUpper();
                    }

                    AccountBase accountBase = new AccountBase(BankInstitution, number, description, balance, available, currency);

                    // With no account given, every entry is reported; otherwise only the one whose
                    // number matches.
                    if (account == null || account.AccountNumber == accountBase.AccountNumber)
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                }
            }

            // The missing-account check runs before the no-accounts check, so a given account with
            // an empty list reports the account as missing.
            if (!foundAccount && account != null)
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + json);

            if (!found)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + json);
        }

        /// <summary>
        /// Only defers to the base defaults; kept as an override point.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Downloads the history of one account between the two dates. It opens the account's
        /// details page, takes the verification token, posts a date filter, then pages with "Next"
        /// until the server reports no more records. Cards use different pages, form fields and
        /// JSON keys from the other three account types.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest wr = null;
            string result = "";
            string redirect = "";
            string postData = "";

            // Needs the tag map filled by a tag-only details call; an unknown number goes to
            // ThrowNoAccountTag before the map is indexed.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            string accountPath = "";
            string endpoint = "";

            // pars[0] is the type tag and pars[1] the bank-side id that is built into the details
            // URL.
            string[] pars = _accountsTags[account.AccountNumber].Split(';');

            // The tag picks the details page and a URL suffix; any tag other than CC, S or G is
            // treated as a current account.
            switch (pars[0])
            {
                case "CC":
                    accountPath = "Cards/CardDetails";
                    endpoint = "%7C%7Ct1";
                    break;
                case "S":
                    accountPath = "Accounts/SavingAccountDetails";
                    endpoint = ";0";
                    break;
                case "G":
                    accountPath = "Accounts/GoalAccountDetails";
                    endpoint = "";
                    break;
                default:
                    accountPath = "Accounts/CurrentAccountDetails";
                    endpoint = ";0";
                    break;
            }

            // The details page has to be opened first. It sets the server-side context and holds
            // the verification token for the search POST. Up to two redirects are followed; relative
            // ones are resolved against the bank host.
            wr = CreateGET("https://online.bankmillennium.pl/osobiste2/"+accountPath+"/Params/"+ pars[1] + endpoint);
            result = DoGET(wr, out redirect);

            if (!string.IsNullOrEmpty(redirect))
                result = DoGET(redirect.StartsWith("http") ? redirect : "https://online.bankmillennium.pl" + redirect, out redirect);

            if (!string.IsNullOrEmpty(redirect))
                result = DoGET(redirect.StartsWith("http") ? redirect : "https://online.bankmillennium.pl" + redirect, out redirect);

            // For cards, the history fragment is loaded as an extra request, and the token is read
            // from it instead of from the details page.
            if (pars[0] == "CC")
            {
                wr = CreateGET("https://online.bankmillennium.pl/osobiste2/Cards/CardDetails/CardHistory");
                CreateXMLHttpRequest(wr, "");
                result = DoGET(wr, out redirect);
            }

            var tkn = GetRequestVerificationToken(result);

            // Both branches fill the start and end dates of the form through DateTimeToString with
            // the same format string and append the token. The non-card form selects every
            // transaction type, and the card form selects all owners and all transactions.
            if (pars[0] != "CC")
            {
                wr = CreatePOST("https://online.bankmillennium.pl/osobiste2/" + accountPath + "/TransactionsHistorySearchAjax");

                postData = String.Format("filters%5BIsSet%5D=true&filters%5BLastType%5D=OtherDate&filters%5BDateFrom%5D={0}&filters%5BDateTo%5D={1}&filters%5BAmountFrom%5D=0&filters%5BAmountTo%5D=0&filters%5BSenderAccountNumber%5D=&filters%5BSenderName%5D=&filters%5BTransactionTypes%5D%5B%5D=SelectAll&filters%5BTransactionTypes%5D%5B%5D=AllCredits&filters%5BTransactionTypes%5D%5B%5D=AllDebits&filters%5BTransactionTypes%5D%5B%5D=OutgoingTransfers&filters%5BTransactionTypes%5D%5B%5D=IncomingTransfers&filters%5BTransactionTypes%5D%5B%5D=DomesticTransfers&filters%5BTransactionTypes%5D%5B%5D=ForeignTransfers&filters%5BTransactionTypes%5D%5B%5D=USPayments&filters%5BTransactionTypes%5D%5B%5D=ZUSPayments&filters%5BTransactionTypes%5D%5B%5D=ATMBillPayments&filters%5BTransactionTypes%5D%5B%5D=InternetPayments&filters%5BTransactionTypes%5D%5B%5D=MobileTopUps&filters%5BTransactionTypes%5D%5B%5D=CashDeposits&filters%5BTransactionTypes%5D%5B%5D=CashWithdrawals&filters%5BTransactionTypes%5D%5B%5D=OperationsOnTermDeposits&filters%5BTransactionTypes%5D%5B%5D=OperationsOnLoans&filters%5BTransactionTypes%5D%5B%5D=OperationsOnCards&filters%5BTransactionTypes%5D%5B%5D=ATMDebitCardWithdrawals&filters%5BTransactionTypes%5D%5B%5D=DebitCardPayments&filters%5BTransactionTypes%5D%5B%5D=CreditCardsRepayments&filters%5BTransactionTypes%5D%5B%5D=StandingOrders&filters%5BTransactionTypes%5D%5B%5D=DirectDebits&filters%5BTransactionTypes%5D%5B%5D=TransferToAlias&filters%5BTransactionTypes%5D%5B%5D=BlikPayments&filters%5BTransactionTypes%5D%5B%5D=Other&filters%5BNotesAndTags%5D=&filters%5BBeneficiaryName%5D=&filters%5BBeneficiaryAccountNumber%5D=&filters%5BWithAttachment%5D=false",
                        dateSince.DateTimeToString("Y-M-d", true), dateTo.DateTimeToString("Y-M-d", true))+"&__RequestVerificationToken="+tkn;
            }
            else {
                wr = CreatePOST("https://online.bankmillennium.pl/osobiste2/" + accountPath + "/CardHistoryFilter");
                postData = String.Format("filters%5BIsSet%5D=true&filters%5BDateFrom%5D={0}&filters%5BDateTo%5D={1}&filters%5BSelectedBillingCycleFilter%5D=OtherDate&filters%5BSelectedCardOwnerFilter%5D=all&filters%5BAmountFrom%5D=0&filters%5BAmountTo%5D=0&filters%5BSelectedTransactionTypeFilter%5D=AllTransactions&filters%5BNotesAndTags%5D=&filters%5BWithAttachment%5D=false",
                     dateSince.DateTimeToString("Y-M-d", true), dateTo.DateTimeToString("Y-M-d", true))+ "&__RequestVerificationToken=" + tkn;
            }

            CreateXMLHttpRequest(wr, "");

            // The first page comes from the filter POST; later pages replace json inside the loop.
            string json = DoPOST(wr, postData);
            bool hasMoreRecords = false;

            do
            {
                // Reset on each pass, so an empty page or a server flag of false ends the loop.
                hasMoreRecords = false;

                JObject jobect = JObject.Parse(json);
                JArray jarray = new JArray();

                // Non-card responses keep rows under "Transactions" and the paging flag under
                // "TransactionFilter"; card responses use "TransactionList" and "Filter".
                if (pars[0] != "CC")
                    jarray = (JArray)jobect["Transactions"];
                else
                    jarray = (JArray)jobect["TransactionList"];

                if (jarray.Count > 0)
                {
                    for (int index = 0; index < jarray.Count; index++)
                    {
                        var jObject = jarray[index].ToObject<JObject>();

                        // Rows flagged IsPending=true are skipped; rows without the flag count as
                        // booked.
                        if (jObject["IsPending"] == null || !jObject["IsPending"].Value<bool>())
                        {
                            TransactionBase tran = ParseTransaction(jObject);
                            if (tran != null)
                                OnTransactionProccesed(new TransactionProcessedEA(account, tran));
                        }
                    }

                    if (pars[0] != "CC")
                        hasMoreRecords = jobect["TransactionFilter"]["HasMoreRecords"].Value<bool>();
                    else
                        hasMoreRecords = jobect["Filter"]["HasMoreRecords"].Value<bool>();

                    if (hasMoreRecords)
                    {
                        if (pars[0] != "CC")
                        {
                            wr = CreatePOST("https://online.bankmillennium.pl/osobiste2/" + accountPath + "/TransactionsHistoryPaginationAjax");
                        }
                        else {
                            wr = CreatePOST("https://online.bankmillennium.pl/osobiste2/"+ accountPath + "/CardHistorySearch");
                        }

                        CreateXMLHttpRequest(wr, "");
                        // Every further page is requested with the same token and
                        // "direction=Next", so the server keeps the paging position between
                        // requests.
                        json = DoPOST(wr, "direction=Next&__RequestVerificationToken=" + tkn);
                    }
                }
            } while (hasMoreRecords);
        }

        /// <summary>
        /// Builds a TransactionBase from one history row. Number, Amount and the optional
        /// BalanceAfter are read directly; the other fields are looked up by label in the
        /// HistoryDetail list. Returns null for rows whose booking date holds the pending marker.
        /// Any lookup or parse failure goes to ThrowException along with the raw row.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOT)
        {
            TransactionBase tb = null;
            
            try
            {
                string id = jOT["Number"].ToString();
                decimal amount = jOT["Amount"].Value<decimal>(),
                    closing_balance = 0.0m;

                if (jOT["BalanceAfter"] != null)
                    closing_balance = jOT["BalanceAfter"].Value<decimal>();

                // Single() throws if none or more than one entry has either label, so each row
                // must carry exactly one operation type and exactly one booking or settlement
                // date.
                string operation_type = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Typ operacji" || w["Label"].ToString() == "Typ transakcji").Select(s => s["Value"].ToString()).Single();
                string date = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Data księgowania" ||  w["Label"].ToString() == "Data ksiegowania" || w["Label"].ToString() == "Data rozliczenia").Select(s => s["Value"].ToString()).Single();
                
                // A pending marker in place of a booking date means the row has not been booked;
                // null tells the caller to skip it.
                if (date == "Oczekujące")
                    return null;

                DateTime registered_at = DateTime.ParseExact(date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                
                // First() accepts either the transaction date or the value date label and takes
                // whichever comes first in the list; it throws if neither exists. Dates must be
                // exactly yyyy-MM-dd in the invariant culture.
                DateTime transaction_at = DateTime.ParseExact(jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Data transakcji" || w["Label"].ToString() == "Data waluty").Select(s => s["Value"].ToString()).First(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                
                string recipient = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Odbiorca").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                string sender = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Zleceniodawca").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;
                // The counterparty on incoming rows falls back through three labels in order; the
                // first non-empty value wins.
                if (string.IsNullOrEmpty(sender))
                    sender = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Numer karty").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;
                if (string.IsNullOrEmpty(sender))
                    sender = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Wypłacający").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                string description = HttpUtility.HtmlDecode(jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Tytuł").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty);

                if (string.IsNullOrEmpty(description))
                    description = HttpUtility.HtmlDecode(jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Opis").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty);

                // Location starts as the description, so the three fallback labels below are read
                // only when both title and description are empty.
                string location = description;

                if (string.IsNullOrEmpty(location))
                    location = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Miejsce wypłaty").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                if (string.IsNullOrEmpty(location))
                    location = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Miejsce transakcji").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                if (string.IsNullOrEmpty(location))
                    location = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Symbol formularza").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                string from_account_number = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Z rachunku").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;
                string to_account_number = jOT["HistoryDetail"].Where(w => w["Label"].ToString() == "Na rachunek").Select(s => s["Value"].ToString()).SingleOrDefault() ?? string.Empty;

                string opposite_account_no = "", opposite_account_name = "", opposite_ = "";

                // A negative amount is outgoing: the counterparty is the recipient and the target
                // account. Zero or positive uses the sender and the source account.
                if (amount<0)
                {
                    opposite_account_no = to_account_number;

                    if (!string.IsNullOrEmpty(recipient))
                    {
                        recipient = HttpUtility.HtmlDecode(recipient);

                        // opposite_ is built as name, newline, account number, newline, and then
                        // the location. For example, recipient "X", account "N" and location "D"
                        // give "X", "N", "D" on three lines. Without a name, only the account
                        // number line is added.
                        opposite_ += recipient + Environment.NewLine + opposite_account_no + Environment.NewLine;

                        // The counterparty name is the first line of the decoded recipient, so a
                        // multi-line name and address keep only the name.
                        string[] spl = recipient.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                        if (spl.Length > 0)
                            opposite_account_name = spl[0];
                    }
                    else if (!string.IsNullOrEmpty(opposite_account_no))
                        opposite_ += opposite_account_no + Environment.NewLine;
                }
                else 
                {
                    opposite_account_no = from_account_number;

                    if (!string.IsNullOrEmpty(sender))
                    {
                        sender = HttpUtility.HtmlDecode(sender);

                        opposite_ += sender + Environment.NewLine + opposite_account_no + Environment.NewLine;

                        string[] spl = sender.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                        if (spl.Length > 0)
                            opposite_account_name = spl[0];
                    }
                    else if (!string.IsNullOrEmpty(opposite_account_no))
                        opposite_ += opposite_account_no + Environment.NewLine;
                }

                opposite_ += location;

                // The combined text is decoded once more; if it is still empty, the operation type
                // takes its place, so the field is not left blank.
                opposite_ = HttpUtility.HtmlDecode(opposite_);
                
                if (string.IsNullOrEmpty(opposite_))
                    opposite_ += operation_type;

                tb = new TransactionBase(id, transaction_at, registered_at, amount, closing_balance, operation_type, opposite_, opposite_account_name, description, opposite_account_no);
            }
            catch (Exception ex)
            {
                // The error text carries the exception message and the full JSON row, so the
                // failing row can be identified.
                ThrowException("Wystąpił błąd podczas dekodowania jednej z operacji:\r\n" + ex.Message + "\r\nSzczegóły operacji:" + jOT.ToString());
            }
        
            // Holds the built transaction, or null if the code reached this point after an
            // exception.
            return tb;

        }
    }
}
