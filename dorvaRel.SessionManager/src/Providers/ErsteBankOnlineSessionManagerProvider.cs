/*
 * Keeps a web banking session alive and reads accounts and their history from the bank's JSON API.
 * The refresh step loads the dashboard page, looks for a Wicket keep-alive AJAX address with up to
 * three patterns and posts to it, repeating while the base class says the session must be
 * re-established. Account details and history both start from the same accounts-list request.
 * Details turn list entries into AccountBase objects raised through OnAccountProcessed. History
 * takes the account's "system" value from the list and pages through the history search 100
 * entries at a time, raising each parsed transaction. Requests, session state and error reporting
 * come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using dorvaRel.Crypto;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Helpers;
using dorvaRel.Base;
using System.Net.Http;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// obsługa 
    /// https://www.centrum24.pl/
    /// </summary>
    public class ErsteBankOnlineSessionManagerProvider : ErsteBankOnlineSessionManager, ISessionManagerAccounts
    {
        #region zmienne

        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();
        #endregion

        public ErsteBankOnlineSessionManagerProvider()
            : base()
        {
            // Sets the earliest history date for this provider to 1 January 1990 through the base
            // class property.
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }
        
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest request = null;
            string URL = "";
            string result = "";
            // Names the keep-alive marker last tried; it is passed to
            // IsSessionBrokenAndNeedReEstablish together with the last page and URL.
            string stayClick = "stayClick";
            do {

                // If no session can be opened the method returns early, so PerformDelegatedAction
                // is not called.
                if (OpenNewSessionIfNeeded() == false)
                    return;

                // After a failed authorization or critical exception no request is sent, but the
                // loop condition is still checked with the previous result.
                if (_authorizedHasFailed == false && _criticalExceptionOccured == false)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    result = DoGET("https://www.centrum24.pl/centrum24-web/multi/dashboard", out URL);
                    // When the first GET reports a URL through its out parameter, that URL is
                    // loaded and its body replaces the result.
                    if (!string.IsNullOrEmpty(URL))
                        result = DoGET(URL, out URL);

                    TrackAccessToken(result);

                    // pobierz pierwszy z adresów
                    Match m = null;
                    // The patterns are tried in order: a 'stayClick' Wicket.Ajax.post call, then a
                    // session_clock ajax call, then reset_clock. Only the first match is used.
                    m = Regex.Match(result, "'stayClick'[^']+Wicket\\.Ajax\\.post\\({'u':'(?<ajaxURL>[^']+)'}\\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (!m.Success)
                    {
                        stayClick = "session_clock";
                        m = Regex.Match(result, "Wicket\\.Ajax\\.ajax\\({\"u\":\"(?<ajaxURL>[^\"]+)\",\"c\":\"session_clock\",", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    }
                    if (!m.Success)
                    {
                        stayClick = "reset_clock";
                        m = Regex.Match(result, "Wicket\\.Ajax\\.ajax\\({\"u\":\"(?<ajaxURL>[^\"]+)\",\"c\":\"reset_clock\",", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    }

                    if (m.Success)
                    {
                        // Strips leading dots, then slashes, so "../page?x" becomes "/page?x" and
                        // then "page?x" before it is joined to the web root.
                        string ajaxURL = m.Groups["ajaxURL"].Value.TrimStart('.').TrimStart('/');
                        m = System.Text.RegularExpressions.Regex.Match(result, "baseUrl=\"(?<baseUrl>\\S+)\"");
                        if (m.Success)
                        {
                            string baseURL = m.Groups["baseUrl"].Value;
                            // Addresses containing "portfolio" are joined directly to the web
                            // root; all others get the "multi/" prefix.
                            request = CreatePOST("https://www.centrum24.pl/centrum24-web/" + (ajaxURL.Contains("portfolio") ? ajaxURL : "multi/" + ajaxURL));
                            request.Headers.Add("Wicket-Ajax", "true");
                            request.Headers.Add("Wicket-Ajax-BaseURL", baseURL);
                            CreateXMLHttpRequest(request, "", false);
                            // Sends the keep-alive POST with an empty body. Only the reported URL
                            // is kept, for the loop condition.
                            DoPOST(request, "", out URL);
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(result, stayClick, URL));

            PerformDelegatedAction(args, "", true);
        }
        /// <summary>
        /// Fetches the raw accounts-list JSON. For HTTP 403, 401 and 500 it returns the status name
        /// as text instead of throwing, and any other WebException is rethrown. That text then
        /// fails JSON parsing in the caller, which reports it.
        /// </summary>
        private string GetAccountsListCall()
        {
            HttpWebRequest request = null;
            string URL = "";
            string result = "";

            request = CreateJsonGET($"https://www.centrum24.pl/centrum24-rest/api/v1/accounts/accountsWithExternal?frontendId=2&mn={GetEpochDate()}");
            CreateXMLHttpRequest(request, ORIGIN_REFERER, false);

            try
            {
                result = DoGET(request, out URL);
            }
            catch (WebException ex)
            {
                HttpStatusCode st;
                HandleWebException(ex, false, out st);
                if (st == HttpStatusCode.Forbidden)
                    result = "Forbidden";
                else if (st == HttpStatusCode.Unauthorized)
                    result = "Unauthorized";
                else if (st == HttpStatusCode.InternalServerError)
                    result = "InternalServerError";
                else
                    throw;
            }
            return result;
        }


        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            var resultJSON = GetAccountsListCall();
            PerformGetAccountDetailsImplementationJSON(a, resultJSON, onlyTags);
        }

        #region PerformGetAccountHistoryImplementation ()

        /// <summary>
        /// Parses the accounts array and raises accounts. If a is null, every entry is raised;
        /// otherwise only the matching one is raised. It throws if the list is empty or if a is
        /// given but absent.
        /// </summary>
        private void PerformGetAccountDetailsImplementationJSON(IAccount.IAccount a, string Json, bool onlyTags)
        {
            var anyAccountFound = false;
            var accountFound = false;
            string data;
            JArray jAccounts = null;
            data = Json;
            try
            {
                jAccounts = JArray.Parse(Json);
            }
            catch (Exception ex)
            {
                // The error message includes the whole response, so a "Forbidden" or
                // "Unauthorized" text from GetAccountsListCall shows up here.
                ThrowException("Wystąpił błąd podczas odczytu informacji o rachunkach: " + ex.Message + ".\r\n" + "Dane:\r\n" + Json);
            }

            foreach (JObject jAccount in jAccounts)
            {
                anyAccountFound = true;
                var accountNumber = jAccount["accountNumber"]["number"].Value<string>();
                if (a != null && accountNumber == a.AccountNumber)
                {
                    accountFound = true;
                }

                jAccount["code"].Value<int>();
                // With onlyTags no account objects are built or raised, but the entries still
                // count towards both found flags.
                if (onlyTags)
                {
                    continue;
                }

                var accountKind = jAccount["accountKind"].Value<string>() ?? "";
                var accountName = jAccount["accountName"]["name"].Value<string>() ?? "";

                var balance = new decimal(0, 0, 0, isNegative: false, 1);
                // For credit cards the reported balance is the card limit, not the balance field.
                if (accountKind == "CREDIT_CARD")
                {
                    balance = jAccount["limitValue"].Value<decimal>();
                }
                else
                {
                    balance = jAccount["balance"].Value<decimal>();
                }
                var availableFunds = new decimal(0, 0, 0, isNegative: false, 1);
                availableFunds = jAccount["availableFunds"].Value<decimal>();
                // Currency is trimmed and upper-cased, so " pln " becomes "PLN".
                var currency = jAccount["currency"].Value<string>().Trim().ToUpper();

                var account = new AccountBase(base.BankInstitution, accountNumber, accountName, balance, availableFunds, currency);
                if (a == null || account.AccountNumber == a.AccountNumber)
                {
                    OnAccountProcessed(new AccountProcessedEA(account));
                }
            }
            // Checked after the loop, so every entry has been processed and raised before a
            // missing account is reported.
            if (!accountFound && a != null)
            {
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\nDane kontekstu:\r\n{(_contextChanged ? "zmieniony" : "brak zmiany")}\r\n{_contextHTMLCode}\r\n{UserContext}");
            }
            if (!anyAccountFound)
            {
                ThrowException($"Nie odnaleziono żadnych rachunków użytkownika '{UserContext}'.\r\nDane:\r\n{data}");
            }
        }

        /// <summary>
        /// When no end date is given, it defaults to today, moved forward to Monday if today is
        /// Saturday (+2 days) or Sunday (+1 day). The base class then completes both dates.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            if (dateTo == DateTime.MaxValue)
            {
                dateTo = DateTime.Today;
                if (dateTo.DayOfWeek == DayOfWeek.Saturday)
                {
                    dateTo = dateTo.AddDays(2.0);
                }
                else if (dateTo.DayOfWeek == DayOfWeek.Sunday)
                {
                    dateTo = dateTo.AddDays(1.0);
                }
            }
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// latestTransaction is not used, so the whole requested range is always downloaded.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);
        }

        private void PerformGetAccountHistoryImplementationFromJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;
            string context = "";
            string URL = "";

            request = CreateJsonGET($"https://www.centrum24.pl/centrum24-rest/api/v1/accounts/accountsWithExternal?frontendId=2&mn={GetEpochDate()}");
            CreateXMLHttpRequest(request, ORIGIN_REFERER, false);

            var result = DoGET(request, out URL);

            JArray jAccount = JArray.Parse(result);

            // SingleOrDefault throws if two entries share the account number; no match leads to
            // ThrowNoAccountTag.
            var jA = jAccount.Children<JObject>().Where(w => w["accountNumber"]["number"].Value<string>() == account.AccountNumber).SingleOrDefault();

            // Sprawdź czy odnaleziono taki rachunek
            if (jA == null)
                ThrowNoAccountTag(account);

            // The account's "system" value from the list must be sent in every history search
            // body.
            var system = jA["system"].Value<int>();

            int no = 0;
            bool hasMore = false;

            do
            {
                // Page request: firstOper is the page size of 100 and skipOper is 100 times the
                // page index (0, 100, 200, …), newest posted date first. Dates are formatted with
                // the "y-M-d" pattern.
                context = $"{{\"accountNumbers\":[\"{account.AccountNumber}\"],\"system\":{system},"
                + $"\"postedFrom\":\"{dateSince.DateTimeToString("y-M-d", true)}\","
                + $"\"postedTo\":\"{dateTo.DateTimeToString("y-M-d", true)}\","
                + $"\"firstOper\":{100},"
                + $"\"skipOper\":{100 * no},"// 100 * liczba pobrań
                + "\"countFlag\":\"COUNT\",\"sortingColumn\":\"POSTED_DATE\",\"sortingOrder\":\"DESCENDING\"}";

                request = CreateJsonPOST("https://www.centrum24.pl/centrum24-rest/api/v1/history/search?frontendId=2");
                CreateXMLHttpRequest(request, ORIGIN_REFERER, false);

                result = DoPOST(request, context);

                JArray jTransactions = JObject.Parse(result)["entries"].Value<JArray>();

                foreach (JObject jTransaction in jTransactions)
                {
                    TransactionBase tr = ParseTransaction(jTransaction);
                    // Null only comes back if ThrowException returns inside ParseTransaction; such
                    // entries are skipped.
                    if (tr != null)
                        OnTransactionProccesed(new TransactionProcessedEA(account, tr), null);
                }
                // A full page of 100 triggers another request. For example, 250 entries give pages
                // of 100, 100 and 50, and the loop then stops. With exactly 200 entries, one extra
                // request returns an empty page.
                hasMore = jTransactions.Count() >= 100;
                if(hasMore)
                    DoRequestLatency();
                no += 1;

            } while (hasMore == true);
        }

        /// <summary>
        /// Maps one history entry to a TransactionBase. The collection id is always empty.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jTransaction)
        {
            try
            {
                var collectionId = "";

                decimal amount; // kwota transakcji
                decimal balance;// saldo po wykonaniu operacji

                string typeDescription; // nazwa transakcji/typ operacji
                DateTime postedDate;
                DateTime sourceDate;
                string counterpartyName;
                string counterpartyAccount;
                string title;
                string description;

                // A missing amount becomes 0.0. A "debit" flag in any letter case negates the
                // amount, so 25.00 becomes -25.00.
                amount = jTransaction["amount"].Value<decimal?>() ?? new decimal(0, 0, 0, isNegative: false, 1);
                if (jTransaction["debitFlag"].Value<string>().ToUpper() == "DEBIT")
                {
                    amount *= decimal.MinusOne;
                }

                balance = jTransaction["balance"].Value<decimal?>() ?? new decimal(0, 0, 0, isNegative: false, 1);

                typeDescription = jTransaction["transTypeDesc"].Value<string>();
                // Only the date part is kept for both posted and source dates.
                postedDate = jTransaction["postedDate"].Value<DateTime>().Date;
                sourceDate = jTransaction["sourceDate"].Value<DateTime>().Date;
                counterpartyName = (jTransaction["othCustName"].Value<string>() ?? "").Trim();
                counterpartyAccount = jTransaction["othCustAccNo"].Value<string>() ?? "";
                title = (jTransaction["transTitle"].Value<string>() ?? "").Trim();
                // The description joins name, counterparty account and title with CRLF, skipping
                // empty parts. The final Trim removes a leading break, so an empty name with
                // account "123" and title "Rent" gives "123\r\nRent".
                description = counterpartyName;
                
                if (!string.IsNullOrEmpty(counterpartyAccount))
                {
                    description = description + "\r\n" + counterpartyAccount;

                }
                if (!string.IsNullOrEmpty(title))
                {
                    description = description + "\r\n" + title;
                }
                
                return new TransactionBase(collectionId, sourceDate, postedDate, amount, balance, typeDescription, description.Trim(), counterpartyName, title, counterpartyAccount);
            }
            catch (Exception ex)
            {
                // Any read or conversion error is reported together with the entry's JSON. Null is
                // returned only if ThrowException does not throw.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString());
                return null;
            }
        }
        #endregion
    }
}
