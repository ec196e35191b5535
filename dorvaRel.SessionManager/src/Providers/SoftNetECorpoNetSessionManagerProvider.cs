/*
 * Reads accounts, balances and transaction history from the bank's web API, using the session
 * handling inherited from SoftNetECorpoNetSessionManager. PerformGetAccountDetailsImplementation
 * lists accounts in one of two modes. It either raises an account event with balances, or, in
 * tags-only mode, records each account's internal id in _accountsTags.
 * PerformGetAccountHistoryImplementation needs that tag, posts paged history requests until a page
 * comes back empty, and turns each entry into a transaction through ParseTransaction.
 * PerformRefreshImplementation retries the account list until the session is judged sound, then
 * runs the delegated action.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using dorvaRel.Base.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using System.Security.Cryptography;

namespace dorvaRel.SessionManager.Providers
{
    public class SoftNetECorpoNetSessionManagerProvider : SoftNetECorpoNetSessionManager, Interfaces.ISessionManager, Interfaces.ISessionManagerAccounts
    {
        // dictionary - numery kont z JSON dla SoftNet
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public SoftNetECorpoNetSessionManagerProvider()
        {
            // Sets the earliest date from which history may be requested.
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }


        #region Refresh

        /// <summary>
        /// Each pass first ensures a session exists; if OpenNewSessionIfNeeded declines, the
        /// delegated action never runs. When either failure flag is set, no request is made and an
        /// empty response goes to the check. A 401 becomes the text Unauthorized so
        /// IsSessionBrokenAndNeedReEstablish can see it, while any other WebException propagates.
        /// The loop repeats while that check asks for the session to be re-established.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            string data = "";
            string response = "";
            do
            {
                response = "";
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {   // zabezpieczenie przed odnowieniem autorydacji na nieudanym wątku
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        req = CreateJsonGET(GetBaseURL() + "/api/accounts");
                        response = DoGET(req);
                    }
                    catch (WebException ex)
                    {
                        HttpStatusCode hsc = HttpStatusCode.OK;
                        HandleWebException(ex, false, out hsc);
                        if (hsc == HttpStatusCode.Unauthorized)
                        {
                            response = "Unauthorized";
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(response, "accounts", data));
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Keeps the session alive with a GET of /api/ping and returns the raw body.
        /// </summary>
        protected override string PingSession()
        {
            HttpWebRequest req = null;
            req = CreateJsonGET(GetBaseURL() + "/api/ping");
            return DoGET(req);
        }

        /// <summary>
        /// Returns the raw JSON of /api/accounts; the error message from this DoGET overload is
        /// discarded.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest req = null;
            string errorMessage = "";
            req = CreateJsonGET(GetBaseURL() + "/api/accounts");
            return DoGET(req, out errorMessage);
        }

        /// <summary>
        /// Expects a JSON array of groups, each holding an accounts array. With onlyTags the tag
        /// map is rebuilt and balances are not parsed. Otherwise an AccountBase is built per entry
        /// and raised through OnAccountProcessed: for every account when a is null, else only for
        /// the matching number. Any parse error, such as a missing field, goes to ThrowException
        /// with the raw response. Afterwards, a requested account that was absent, or an empty
        /// listing, is an error.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string response = GetAccountsCall();
            bool atLeastOneAccountFound = false;
            bool accountFound = false;
            string acceptedResponse = response;
            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    // Cleared under the lock before refilling, so numbers from an earlier listing
                    // do not survive.
                    _accountsTags.Clear();
                }
            }
            try
            {
                JArray jaResult = JArray.Parse(response);
                for (int i = 0; i < jaResult.Count; i++)
                {
                    JArray jAAccounts = jaResult[i].Value<JObject>()["accounts"].Value<JArray>();
                    for (int j = 0; j < jAAccounts.Count; j++)
                    {
                        atLeastOneAccountFound = true;
                        JObject jOAccount = jAAccounts[j].Value<JObject>();
                        string accountNumber = jOAccount["accountNumber"].Value<string>();
                        if (a is not null && accountNumber == a.AccountNumber)
                        {
                            accountFound = true;
                        }
                        if (onlyTags)
                        {   // metoda wykorzystywana to szybkiejgo odczytu informacji o tagach kont, bez potrzeby przetwarzania informacji o saldach
                            // ToString gives the value's plain text, and history embeds it
                            // unquoted, so an accountId of 123 becomes "accountId":123 in the
                            // request body.
                            string tagInfo = jOAccount["accountId"].ToString();
                            lock (_accountsTags)
                            {
                                // A duplicate account number, for example the same account under
                                // two groups, overwrites the earlier entry.
                                _accountsTags[accountNumber] = tagInfo;
                            }
                            continue;
                        }
                        string accountTitle = jOAccount["accountName"].ToString();
                        decimal currentBalance = jOAccount["currentBalance"].Value<decimal>();
                        decimal availableFunds = jOAccount["availableFunds"].Value<decimal>();
                        // Currency codes are upper-cased, so pln becomes PLN.
                        string currency = jOAccount["currency"].Value<string>().ToUpper();
                        IAccount.AccountBase accountBase = new IAccount.AccountBase(BankInstitution, accountNumber, accountTitle, currentBalance, availableFunds, currency);
                        if ((a is null) || (accountBase.AccountNumber == a.AccountNumber))
                        {
                            AccountProcessedEA processedEA = new AccountProcessedEA(accountBase);
                            OnAccountProcessed(processedEA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\nDane:\r\n" + response);
            }
            // Checked after the loop, so all found accounts are raised or tagged before a missing
            // one is reported.
            if (!accountFound && a is not null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + acceptedResponse);
            }
            if (!atLeastOneAccountFound)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + acceptedResponse);
            }
        }
        #endregion


        #region Zakres dat pobierania historii rachunków
        /// <summary>
        /// Keeps the base class's default range unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }
        #endregion


        #region Pobieranie historii rachunków

        /// <summary>
        /// The account must already have a tag from a tags-only accounts pass, otherwise
        /// ThrowNoAccountTag is called. The body covers whole days, from 00:00:00.000Z on dateSince
        /// to 23:59:59.999Z on dateTo. operationSide ALL takes debits and credits, and paging
        /// starts at page 0.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest req = null;
            string data = "";
            string response = "";
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }
            string accountTag = _accountsTags[account.AccountNumber];
            int page = 0;
            data = "{\"amountFrom\":\"\",\"amountTo\":\"\",\"dateFrom\":\""
                + dateSince.DateTimeToString("y-M-d", true) + "T00:00:00.000Z\",\"dateTo\":\""
                + dateTo.DateTimeToString("y-M-d", true) + "T23:59:59.999Z\",\"operationSide\":\"ALL\",\"accountId\":"
                + accountTag + ",\"page\":" + page + "}";
            req = CreateJsonPOST(GetBaseURL() + "/api/operations/history");
            response = DoPOST(req, data);
            try
            {
                bool oneMorePage = false;
                do
                {
                    oneMorePage = false;
                    // Every entry of a non-empty page is raised as a transaction, and then the
                    // next page is requested. The first empty array ends the loop, so data on
                    // pages 0 and 1 means three POSTs, the third returning []. An error on any
                    // page is reported with the last response received.
                    JArray jAHistory = JArray.Parse(response);
                    foreach (JObject jOTransaction in jAHistory)
                    {
                        ITransaction.TransactionBase processedTransaction = ParseTransaction(jOTransaction);
                        OnTransactionProccesed(new TransactionProcessedEA(account, processedTransaction), null);
                    }
                    if (jAHistory.Count > 0)
                    {
                        // pobieranie kolejnych stron
                        page++;
                        data = "{\"amountFrom\":\"\",\"amountTo\":\"\",\"dateFrom\":\""
                        + dateSince.DateTimeToString("y-M-d", true) + "T00:00:00.000Z\",\"dateTo\":\""
                        + dateTo.DateTimeToString("y-M-d", true) + "T23:59:59.999Z\",\"operationSide\":\"ALL\",\"accountId\":"
                        + accountTag + ",\"page\":" + page + "}";
                        req = CreateJsonPOST(GetBaseURL() + "/api/operations/history");
                        response = DoPOST(req, data);
                        oneMorePage = true;
                    }
                } while (oneMorePage);
            }
            catch (Exception ex)
            {
                ThrowException("Błąd odczytu historii operacji: " + ex.Message + "\r\nDane:\r\n" + response);
            }
        }

        /// <summary>
        /// Maps one history entry to a TransactionBase. refNumber is the id, operationDate the
        /// booking date and accountingDate the value date, both cut to the day, and saldo the
        /// balance after. The counterparty comes from the target fields for a debit and from the
        /// source fields for a credit. Any failure goes to ThrowException with the entry's JSON,
        /// and null is the fallback return.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jOTransaction)
        {
            try
            {
                jOTransaction["operationId"].Value<string>();
                string transactionId = jOTransaction["refNumber"].Value<string>();
                bool isDebit = jOTransaction["side"].Value<string>() == "DEBIT";
                decimal amount = jOTransaction["amount"].Value<decimal>();
                // Debits are negated only when positive, so DEBIT 150.00 becomes -150.00 while
                // -150.00 is kept; credits keep their sign.
                if (isDebit && amount > 0)
                {
                    amount = -amount;
                }
                decimal saldoafter = jOTransaction["saldo"].Value<decimal>();
                string code = jOTransaction["transferType"].Value<string>();
                DateTime dateBooking = jOTransaction["operationDate"].Value<DateTime>().Date;
                DateTime dateValue = jOTransaction["accountingDate"].Value<DateTime>().Date;
                string receiverAppellation = "";
                // The second name line is joined with a space, and the second address line below
                // with a line break.
                if (isDebit && jOTransaction["targetName1"] is not null)
                {
                    receiverAppellation = jOTransaction["targetName1"].Value<string>() ?? "";
                    if (jOTransaction["targetName2"] is not null)
                    {
                        receiverAppellation += " " + jOTransaction["targetName2"].Value<string>();
                    }
                }
                else if (!isDebit && jOTransaction["sourceName1"] is not null)
                {
                    receiverAppellation = jOTransaction["sourceName1"].Value<string>() ?? "";
                    if (jOTransaction["sourceName2"] is not null)
                    {
                        receiverAppellation += " " + jOTransaction["sourceName2"].Value<string>();
                    }
                }
                string receiverAddress = "";
                if (isDebit && jOTransaction["targetAddress1"] is not null)
                {
                    receiverAddress = jOTransaction["targetAddress1"].Value<string>() ?? "";
                    if (jOTransaction["targetAddress2"] is not null)
                    {
                        receiverAddress += Environment.NewLine + jOTransaction["targetAddress2"].Value<string>();
                    }
                }
                else if (!isDebit && jOTransaction["sourceAddress1"] is not null)
                {
                    receiverAddress = jOTransaction["sourceAddress1"].Value<string>() ?? "";
                    if (jOTransaction["sourceAddress2"] is not null)
                    {
                        receiverAddress += Environment.NewLine + jOTransaction["sourceAddress2"].Value<string>();
                    }
                }
                string receiverAccount = "";
                if (isDebit && jOTransaction["targetIban"] is not null)
                {
                    receiverAccount = jOTransaction["targetIban"].Value<string>() ?? "";
                }
                else if (!isDebit && jOTransaction["sourceAccount"] is not null)
                {
                    receiverAccount = jOTransaction["sourceAccount"].Value<string>() ?? "";
                }
                string title = "";
                if (jOTransaction["title"] is not null)
                {
                    title = jOTransaction["title"].Value<string>() ?? "";
                }
                title = title.Trim();
                // Originator stacks name, address, account and title in that order. Each later
                // part follows a line break and empty parts are left out, so name Abc with title
                // Rent gives Abc, a line break, then Rent.
                string originator = "";
                if (!string.IsNullOrEmpty(receiverAppellation))
                {
                    originator += receiverAppellation;
                }
                if (!string.IsNullOrEmpty(receiverAddress))
                {
                    originator += Environment.NewLine + receiverAddress;
                }
                if (!string.IsNullOrEmpty(receiverAccount))
                {
                    originator += Environment.NewLine + receiverAccount;
                }
                if (!string.IsNullOrEmpty(title))
                {
                    originator += Environment.NewLine + title;
                }
                ITransaction.TransactionBase transaction = new ITransaction.TransactionBase(transactionId, dateBooking, dateValue, amount, saldoafter, code, originator, receiverAppellation, title, receiverAccount);
                return transaction;
            }
            catch (Exception ex)
            {
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jOTransaction);
            }
            return null;
        }

        #endregion

    }
}
