/*
 * Connects a session-manager base to a corporate online-banking JSON API so that it can keep the
 * session alive, list accounts and download paged operation history. Account listing runs in one
 * of two modes. A tags pass fills _accountsTags with a map from account number to the API's
 * account id. A details pass raises an account-processed event for each account. History download
 * looks up the account's id in that map, so a tags pass must have stored the account first. Each
 * history page is turned into transactions by ParseTransaction, and the session is pinged between
 * pages.
 */
#region IMPORTS

using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using IAccount;
using ITransaction;
using dorvaRel.Base.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace dorvaRel.SessionManager.Providers
{
    public class BNPParibasGoOnlineBiznesSessionManagerProvider : BNPParibasGoOnlineBiznesSessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Maps account number to the API's account id. Cleared and refilled only by a tags pass;
        /// writes take a lock, but the history lookups read it without one.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string> ();

        public BNPParibasGoOnlineBiznesSessionManagerProvider ()
        {
            // Sets the base's lower bound for history requests.
            MinAccountHistoryDate = new DateTime (2015, 1, 1);
        }

        #region Authentication

        #region Session refresh and ping

        /// <summary>
        ///     Method for keeping session alive
        /// </summary>
        protected override void PerformRefreshImplementation (DelegateParamsBase args)
        {
            string sessionPingResult = "";
            string sessionPingResultNeedsReauth = "";

            // Sprawdzamy czy sesja wymaga odnowienia (login ponownie)
            do {
                // Upewniamy się, że zostanie otwarta sesja w wypadku konieczności użycia requesta
                if (!OpenNewSessionIfNeeded ()) {
                    // If no session could be opened, refresh ends here and the delegated action is
                    // never performed.
                    return;
                }

                // Sprawdzamy ping tylko, jeżeli nie zaistniał wyjątek krytyczny
                if (!_authorizedHasFailed && !_criticalExceptionOccured) {
                    // Pings only while neither authorization nor a critical error has failed, so
                    // after such a failure the loop condition sees the previous ping result.
                    OnConnectionStatusChanged (ConnectionStatusEnum.csInProgress);
                    try
                    {
                        sessionPingResult = PingSession ();
                    } catch (WebException ex) {
                        HttpStatusCode status = HttpStatusCode.OK;
                        // The status starts as OK so it has a defined value before the out call.
                        HandleWebException(ex, false, out status);
                        // 401 and 403 become marker strings that the loop condition can inspect to
                        // decide on re-establishing. Any other status is rethrown with its
                        // original stack trace.
                        if(status == HttpStatusCode.Unauthorized) {
                            sessionPingResult = "Unauthorized";
                        } else if(status == HttpStatusCode.Forbidden) {
                            sessionPingResult = "Forbidden";
                        } else {
                            throw;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish (sessionPingResult, "true", sessionPingResultNeedsReauth));

            // Runs only once the broken-session check in the loop condition returns false.
            PerformDelegatedAction (args, "", true);
        }

        /// <summary>
        ///     Keep session alive - <see cref="PerformRefreshImplementation" />
        /// </summary>
        protected override string PingSession ()
        {
            // The ping posts an empty JSON object, and the raw response body is returned to the
            // refresh loop.
            const string json_post = "{}";
            string responseUri = "";
            var request = CreateJsonPOST ("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/core/v1/session/ping");
            return DoPOST (request, json_post, out responseUri, Encoding.UTF8);
        }

        private string GetAccountsCall()
        {
            HttpWebRequest request = null;
            string responseUri = "";
            // Requests a single page of up to 200 accounts for the current user and company ids.
            request = CreateJsonGET($"https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/accounts/v1/accounts?lang=pl&userId={_userId}&companyId={_companyId}&pageSize=200&page=1");
            return DoGET(request, out responseUri, Encoding.UTF8);
        }

        #endregion

        #region Get accounts details



        protected override void PerformGetAccountDetailsImplementation (IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            // found becomes true once any entry is read; sameAccountFound is set only when the
            // requested account's number appears.
            bool found = false, sameAccountFound = false;

            string json = GetAccountsCall();

            // A tags pass empties the map first, so it holds only accounts from the latest
            // listing.
            if (onlyTags)
            {
                lock(_accountsTags)
                    _accountsTags.Clear();
            }

            // Parsing happens outside the try below, so malformed JSON surfaces as the parser's
            // own exception rather than the wrapped message.
            JArray jAccounts = (JArray) JObject.Parse(json)["accounts"];

            try
            {
                JArray jAccountsCopy = new JArray(jAccounts);
                for (int i = 0; i < jAccountsCopy.Count; i++)
                {
                    found = true;
                    JObject jAccountEntry = (JObject)jAccountsCopy[i];

                    String number = jAccountEntry["number"].Value<String>();

                    // Matching is an exact, case-sensitive string comparison of account numbers.
                    if (a != null && number == a.AccountNumber)
                        sameAccountFound = true;

                    if(onlyTags)
                    {
                        var id = jAccountEntry["id"].ToString();
                        lock (_accountsTags)
                            _accountsTags.Add(number, id);
                    } else {
                        var name = jAccountEntry["name"].ToString();

                        var availableBalance = jAccountEntry["availableBalance"].Value<decimal>();
                        var bookingBalance = jAccountEntry["bookingBalance"].Value<decimal>();
                        var currency = jAccountEntry["currency"].Value<String>().ToUpper();

                        AccountBase account = new AccountBase(
                            BankInstitution,
                            number,
                            name,
                            bookingBalance,
                            availableBalance,
                            currency
                        );

                        // With no account requested, every account is raised; otherwise only the
                        // matching one.
                        if (a == null || account.AccountNumber == a.AccountNumber)
                            OnAccountProcessed(new AccountProcessedEA(account));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure reading fields or building accounts is reported with the full
                // response text appended.
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\nDane:\r\n" + json);
            }

            // The missing-account check comes before the empty-list check, so an empty list with a
            // requested account produces this message first.
            if (!sameAccountFound && a != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + json);
            }

            if (!found)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + json);
            }
        }

        #endregion

        #region Account history

        protected override void SetAccountHistoryDefaultDates (ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            // Caps the range at twelve months. For example, starting in month 1 of year Y and
            // ending in month 6 of year Y+1 gives |(1-6)+12*(-1)| = 17. Since that exceeds 11,
            // dateSince becomes dateTo minus twelve months plus one day.
            if (MonthDifference(dateSince, dateTo) > 11)
                dateSince = (dateTo.AddMonths(-12)).AddDays(1);
        }

        public static int MonthDifference(DateTime startDate, DateTime EndDate)
        {
            // Counts calendar-month boundaries only and ignores day numbers, so the last day of
            // one month to the first of the next counts as 1. The result is absolute, so argument
            // order does not matter.
            return Math.Abs((startDate.Month - EndDate.Month) + 12 * (startDate.Year - EndDate.Year));
        }

        protected override void PerformGetAccountHistoryImplementation (IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);
        }

        private void PerformGetAccountHistoryImplementationFromJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            // The account's id must already be in _accountsTags from a tags pass.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            HttpWebRequest request = null;
            string json_post = "", responseUri = "", result = "";
            JObject jEntry = null;

            try
            {
                // The first page asks for 50 operations of one account and company within the date
                // range, sorted by date ascending.
                json_post = $"{{\"page\":1,\"pageSize\":{50},\"query\":\"\",\"filter\":{{\"accountIds\":[\"{_accountsTags[account.AccountNumber]}\"],\"companyIds\":[\"{_companyId}\"],\"dateFrom\":\"{dateSince.DateTimeToString("y-M-d", true)}\",\"dateTo\":\"{dateTo.DateTimeToString("y-M-d", true)}\"}},\"sorting\":[{{\"name\":\"date\",\"order\":\"asc\"}}],\"lang\":\"pl\",\"userId\":\"{_userId}\"}}";
                request = CreateJsonPOST("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/accounts/v1/operations/pages");
                result = DoPOST(request, json_post, out responseUri, Encoding.UTF8);
            }
            catch(WebException webEx)
            {
                HttpStatusCode status = HttpStatusCode.OK;
                string body = HandleWebException(webEx, true, out status);
                // A server reply mentioning a too-large date range is reported as a twelve-month
                // limit; other errors clear the session token before reporting.
                if(body.Contains("Too large date range")) {
                    ThrowException("Zakres dat nie może przekraczać 12 miesięcy.\r\nDane:\r\n" + body);
                }
                ClearSessionToken();
                ThrowException("Wystąpił błąd podczas pobierania historii operacji: " + body);
            }

            bool hasNextPage = false;

            do
            {
                // Reset on each pass so the loop ends unless the current page's metadata shows
                // more pages.
                hasNextPage = false;
                if (string.IsNullOrEmpty(result))
                {
                    ThrowException("Serwer nie zwrócił żadnych danych z historią operacji.");
                }
                jEntry = JObject.Parse(result);

                // Holds the page's operations despite its name.
                JArray jAccounts = (JArray)jEntry["operations"];
                if (jAccounts.Count > 0)
                {
                    foreach (JObject jTransaction in jAccounts)
                    {
                        // ~ ParseTransaction Start
                        ITransaction.TransactionBase transaction = ParseTransaction(jTransaction);
                        // The reference that ParseTransaction produced is kept and passed with the
                        // event, while the operation's API id becomes the transaction's reference
                        // number.
                        string oldTransactionRefNumber = transaction.TransactionRefNumber;
                        transaction.TransactionRefNumber = jTransaction["id"].Value<string>();
                        // ~ ParseTransaction End
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction), oldTransactionRefNumber);
                    }
                }



                // Later pages are fetched by the search token from the latest response rather than
                // by re-posting the filter.
                var searchToken = jEntry["searchMeta"]["searchToken"].Value<String>();
                var page = jEntry["searchMeta"]["page"].Value<Int32>();
                var pageSize = jEntry["searchMeta"]["size"].Value<Int32>();
                var totalPages = jEntry["searchMeta"]["totalPages"].Value<Int32>();
                var totalElements = jEntry["searchMeta"]["totalElements"].Value<Int32>();

                // Pages count from 1. With totalPages 3, pages 2 and 3 are fetched, and the loop
                // stops when page equals 3.
                hasNextPage = page < totalPages;

                // Pinging after every page keeps the session alive during long downloads; its
                // response is discarded.
                PingSession();

                if (hasNextPage)
                {
                    // Pre-increment requests the page after the one just read.
                    request = CreateJsonGET(String.Format("https://goonlinebiznes.bnpparibas.pl/ibapigateway/services/accounts/v1/operations/pages?searchToken={0}&page={1}", searchToken, ++page));
                    result = DoGET(request, out responseUri, Encoding.UTF8);
                }
            } while (hasNextPage);
        }
        #endregion

        #endregion

        #region Session parsing helpers

        private ITransaction.TransactionBase ParseTransaction (JObject jTransaction)
        {
            try
            {
                string operationType = jTransaction["kind"].Value<String>().ToUpper();

                var amount = jTransaction["amount"].Value<decimal>();

                var date = jTransaction["date"].Value<DateTime>();
                // Both dates come from the single date field with the time dropped.
                DateTime transactionDate = date.Date;
                DateTime operationDate = date.Date;

                
                decimal accountBalanceAfterTransaction = jTransaction["accountBalance"].Value<decimal?>() ?? 0.0m;

                accountBalanceAfterTransaction = 0.0m;

                string operationCategory = "";
                var code = jTransaction["code"].Value<String>().Trim();
                var codeName = jTransaction["codeName"].Value<String>().Trim();
                // Strips a leading code from the code name. For example, code "123" with name "123
                // Transfer" yields " Transfer", keeping the space.
                operationCategory = codeName.StartsWith(code)
                    ? codeName.Substring(code.Length)
                    : codeName;

                // Appending an empty string turns a null name into an empty one; line breaks are
                // flattened to spaces.
                var payerRecipientName = (jTransaction["counterparty"]["name"].Value<String>() + "").Replace("\r\n", " ").Replace("\n", " ").Trim();
                var payerRecipientAccount = (jTransaction["counterparty"]["accountNumber"].Value<String>() + "").Trim();

                string operationReference = "";
                string operationDescription = "";
                // Lines before the first one matching CEN plus at least six digits are joined into
                // the description. That line becomes the reference, and any lines after it are
                // dropped. For example, "Invoice 5\nCEN1234567\nmore" gives description "Invoice
                // 5" and reference "CEN1234567".
                var lines = (jTransaction["description"].Value<String>() + "").Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (var line in lines)
                {
                    if (Regex.Match(line, "^CEN\\d{6,}$").Success) {
                        operationReference = line.Replace("\r\n", " ").Replace("\n", " ").Trim();
                        break;
                    } else {
                        operationDescription += " " + line.Replace("\r\n", " ").Replace("\n", " ").Trim();
                    }
                }
                operationDescription = operationDescription.Trim();
                // A non-empty referenceNumber field overrides any reference found in the
                // description; a missing field is read as empty.
                var referenceNumber = jTransaction["referenceNumber"]?.Value<String>() ?? "";
                if(!string.IsNullOrEmpty(referenceNumber)) {
                    operationReference = referenceNumber;
                }

                string operationData = "";
                // Builds name, counterparty account and description on separate lines; empty parts
                // are skipped and the final Trim removes a leading newline.
                if (!string.IsNullOrEmpty(payerRecipientName)) operationData += payerRecipientName;
                if (!string.IsNullOrEmpty(payerRecipientAccount)) operationData += Environment.NewLine + payerRecipientAccount;
                if (!string.IsNullOrEmpty(operationDescription)) operationData += Environment.NewLine + operationDescription;
                operationData = operationData.Trim();


                return new TransactionBase (
                    typ: operationReference,
                    dOp: transactionDate,
                    dKsiog: operationDate,
                    kwota: amount,
                    Saldo: accountBalanceAfterTransaction,
                    Kategoria: operationCategory,
                    Opis: operationData,
                    transactionPartnerName: payerRecipientName,
                    transactionPaymentDetails: operationDescription,
                    transactionPartnerAccountNo: payerRecipientAccount);

            } catch (Exception ex) {
                // The failing operation is included in indented JSON form.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString(Formatting.Indented));
            }

            // Reached only when the catch ran and ThrowException returned normally.
            return null;
        }

        #endregion
    }
}
