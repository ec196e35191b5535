/*
 * Reads accounts and transactions from the Revolut Business API, sending the key held in Password
 * as a bearer token and taking logon and base URL choice from RevolutMerchantAPISessionManager.
 * Refresh fetches the account list and retries while the session must be re-established, then
 * passes the raw JSON to the delegated action. Account details either rebuild the name-to-id map
 * in _accountsTags or raise an event per account. History depends on that map, because
 * transactions are queried by account id rather than by name. History reads at most 90 days, page
 * by page, and ParseTransaction turns each completed transaction into an optional fee transaction
 * followed by the main one.
 */
using IAccount;
using ITransaction;
namespace dorvaRel.SessionManager.Providers {
    using dorvaRel.Base;
    using dorvaRel.SessionManager.Actions;
    using dorvaRel.SessionManager.Base;
    using dorvaRel.SessionManager.Events;
    using dorvaRel.SessionManager.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Xml.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// RevolutAPISessionManagerProvider implements a WEB/REST connection with [Revolut Business API].
    /// <par>Available only if [Revolut Business API] is available for the logged user.</par>
    /// </summary>
    public class RevolutBusinessAPISessionManagerProvider : RevolutMerchantAPISessionManager, ISessionManagerAccounts {
        /// <summary>
        /// Serwis tego dostawcy (logowanie dziedziczone po menedżerze sesji serwisu pokrewnego).
        /// </summary>
        public override string ProviderFriendlyName => "Revolut Business (API)";
        /// <summary>
        /// Passed into each AccountBase built below, so accounts read here carry the Business API
        /// institution.
        /// </summary>
        public override BankInstitutions BankInstitution => BankInstitutions.biRevolutBusinessAPI;


        #region ISessionManager members

        /// <summary>
        /// Maps each account's name to its API id; when the API gives no name, the id itself is the
        /// key. It is refilled only when account details run with onlyTags, and history looks up
        /// account.AccountNumber here, so an account number must equal its Revolut name. Writes are
        /// made under a lock on the dictionary itself.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        /// <summary>
        /// Token dostępu do API: klucz z pola hasła, sprawdzony przy logowaniu.
        /// </summary>
        private string _access_token => Password;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public RevolutBusinessAPISessionManagerProvider() {
            // Sets the lower date bound to the start of 1990; SetAccountHistoryDefaultDates still
            // caps each request at 90 days.
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }

        #endregion

        #region Implementing the *ISessionManager* interface

        /// <summary>
        /// Override for an implementation of *PerformRefresh* procedure.
        /// </summary>
        /// <param name="args">Until version 3.24 *PerformRefreshAction* delegate action was represented by *PerformRefreshActionParams* role. As of version 3.24, we use *DelegateParamsBase* class as the default delegate params union.</param>
        protected override void PerformRefreshImplementation(DelegateParamsBase args) {
            HttpWebRequest req = null;
            // Stays empty; it is only handed to IsSessionBrokenAndNeedReEstablish.
            string jsonString = "";
            string result = "";
            //
            do {
                // If no session can be opened, the method returns without running the delegated
                // action.
                if (!OpenNewSessionIfNeeded()) {
                    return;
                }
                // In a do-while, continue jumps straight to the loop condition, so no request is
                // sent and the current result is judged again.
                if (_authorizedHasFailed || _criticalExceptionOccured) {
                    continue;
                }
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                try {
                    // The account list is the refresh probe; a successful reply holds "balance"
                    // fields, which matches the marker passed to the loop condition.
                    req = CreateGET($"{GetBASEURL()}/accounts");
                    AddBearerAuthorization(req, _access_token);
                    result = DoGET(req);
                }
                catch (WebException ex) {
                    // The initial value only satisfies the compiler, because the out parameter is
                    // set by HandleWebException. Only a 401 becomes a result; any other status
                    // rethrows the original WebException.
                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                    HandleWebException(ex, false, out httpStatusCode);
                    if (httpStatusCode == HttpStatusCode.Unauthorized) {
                        // This text stands in for the response body, so
                        // IsSessionBrokenAndNeedReEstablish sees no "balance" marker.
                        result = "Unauthorized";
                    }
                    else {
                        throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(result, "balance", jsonString));
            // Reached only once the loop condition is false; at that point result holds the raw
            // accounts JSON.
            PerformDelegatedAction(args, result, true);
        }

        /// <summary>
        /// Provier-specific implementation.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="jsonString"></param>
        /// <param name="onlyTags"></param>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags) {
            // isAccountFound turns true as soon as the array has any element. isAccountMatch turns
            // true when an account name equals the requested account number.
            var isAccountFound = false;
            var isAccountMatch = false;
            // Kept so the final error can show the JSON exactly as it was received.
            var jsonDebugCopy = jsonString;
            //
            if (onlyTags) {
                // Clearing first means the map holds only the accounts from this response.
                lock (_accountsTags) {
                    _accountsTags.Clear();
                }
            }
            //
            try {
                JArray jArrayAcc = JArray.Parse(jsonString);
                for (int i = 0; i < jArrayAcc.Count; i++) {
                    isAccountFound = true;
                    // The id is the tag later used in transaction queries. A missing "name" field
                    // falls back to the id, while a present but null name becomes "".
                    string accTag = jArrayAcc[i]["id"].Value<string>();
                    string accName = "";
                    if (jArrayAcc[i]["name"] != null) {
                        accName = jArrayAcc[i]["name"].Value<string>() ?? "";
                    }
                    else {
                        accName = accTag;
                    }
                    //
                    if (a != null && accName == a.AccountNumber) {
                        isAccountMatch = true;
                    }
                    //
                    if (onlyTags) {
                        lock (_accountsTags) {
                            // Names are the keys, so if two accounts are both named "Main", the
                            // second one triggers the unique-name error.
                            if (_accountsTags.ContainsKey(accName)) {
                                ThrowException("Błąd odczytu sald rachunków - wszystkie konta w Revolut muszą mieć nadane unikatowe nazwy.");
                            }
                            _accountsTags.Add(accName, accTag);
                        }
                        // In tag-only mode no balance or currency is read and no event is raised.
                        continue;
                    }
                    //
                    decimal accBalance = jArrayAcc[i]["balance"].Value<decimal>();
                    string accCurrency = jArrayAcc[i]["currency"].Value<string>().ToUpper();
                    // The one balance value is used for both the balance and the available funds.
                    // The number is the requested account's number, or "" when none was given.
                    AccountBase accountBase = new AccountBase(BankInstitution, a?.AccountNumber ?? "", accName, accBalance, accBalance, accCurrency);
                    // When no account is given, every account raises an event; otherwise only the
                    // account whose name matches does.
                    if (a == null || (accName == a.AccountNumber)) {
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                    }
                }
            }
            catch (Exception ex) {
                // Any failure inside the loop, such as a missing "balance" or "currency" field, is
                // reported together with the raw JSON.
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\nDane:\r\n" + jsonString);
            }
            //
            if (!isAccountMatch && a != null) {
                // Only checked when a specific account was requested; an empty response with no
                // request skips to the next check.
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\nDane:\r\n{jsonString}");
            }
            if (!isAccountFound) {
                // An empty array such as "[]" leaves isAccountFound false.
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + jsonDebugCopy);
            }
        }

        /// <summary>
        /// Calling this one right before performing an API request for account history (this will usually trim down dateSince/dateTo dates to our best fit).
        /// </summary>
        /// <param name="dateSince"></param>
        /// <param name="dateTo"></param>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo) {
            //
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            //
            if (dateTo.Subtract(dateSince).TotalDays > 90) {
                // For example, a 120-day range keeps dateTo and moves dateSince to 90 days before
                // it. Ranges of 90 days or less are left as the base class set them.
                dateSince = dateTo.AddDays(-90);
            }
        }

        /// <summary>
        /// Provier-specific implementation.
        /// </summary>
        /// <param name="account"></param>
        /// <param name="dateSince"></param>
        /// <param name="dateTo"></param>
        /// <param name="latestTransaction"></param>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction) {
            //
            if (!_accountsTags.ContainsKey(account.AccountNumber)) {
                // History needs account details to have run with onlyTags first, so that this
                // account's id is known.
                ThrowNoAccountTag(account);
            }
            //
            string transactionAmountImportKind = ""; //this will cause using the default option, which is Both.
            // The mere presence of the DebugMode key switches diagnostics on, and its value is the
            // text to look for.
            bool debugMode = false;
            string debugModeString = "";
            //
            JObject sessionManagerProviderConfiguration = GetSessionManagerProviderConfiguration();
            // With no configuration, the default amount handling applies and debug mode stays off.
            if (sessionManagerProviderConfiguration != null) {
                if (sessionManagerProviderConfiguration["TransactionAmountImportKind"] != null) {
                    // ParseTransaction recognises GrossAmount, NetAmount and FeeAmount; any other
                    // value takes its default branch.
                    transactionAmountImportKind = sessionManagerProviderConfiguration["TransactionAmountImportKind"].Value<string>();
                }
                if (sessionManagerProviderConfiguration["DebugMode"] != null) {
                    debugMode = true;
                    debugModeString = sessionManagerProviderConfiguration["DebugMode"].Value<string>();
                }
            }
            //
            HttpWebRequest req = null;
            // At most 1000 transactions per call. A full page is followed by the next one, which
            // ends at the oldest transaction read; transactions read already are skipped.
            string to = dateTo.ToString("yyyy-MM-dd");
            // Holds the ids already handled in this call, because consecutive pages overlap at
            // their boundary.
            var seenTransactionIds = new HashSet<string>();
            JArray jArrayTransactions = null;
            DateTime? pageOldest = null;
            int newInPage = 0;
            // The first pass always runs, because the array is still null. Further passes run only
            // when the last page had 1000 or more items, at least one unseen id, and at least one
            // created_at.
            while (jArrayTransactions == null || (jArrayTransactions.Count >= 1000 && newInPage > 0 && pageOldest.HasValue)) {
                if (pageOldest.HasValue) {
                    // The next upper bound is the oldest created_at of the previous page, in UTC
                    // with microseconds. For example, a full page whose oldest item is at time T
                    // leads to a request ending at T, and the items repeated at T are dropped by
                    // seenTransactionIds.
                    to = pageOldest.Value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'", CultureInfo.InvariantCulture);
                }
                // The lower bound stays fixed at dateSince's day; only "to" moves from page to
                // page.
                req = CreateGET($"{GetBASEURL()}/transactions?account={_accountsTags[account.AccountNumber]}&from={dateSince.ToString("yyyy-MM-dd")}&to={to}&count={1000}");
                AddBearerAuthorization(req, _access_token);
                jArrayTransactions = JArray.Parse(DoGET(req));
                pageOldest = null;
                newInPage = 0;
                foreach (JObject jObjectTransaction in jArrayTransactions) {
                    var created = jObjectTransaction["created_at"]?.Value<DateTime?>();
                    // The oldest time is taken over every item, including items already seen and
                    // items that are not completed.
                    if (created.HasValue && (pageOldest == null || created < pageOldest)) {
                        pageOldest = created;
                    }
                    if (!seenTransactionIds.Add(jObjectTransaction["id"].Value<string>())) {
                        continue;
                    }
                    // Counted before the state filter, so a page of new but pending items still
                    // allows another page.
                    newInPage++;
                    // Only completed transactions produce output.
                    if (jObjectTransaction["state"].Value<string>().ToUpper() != "COMPLETED") {
                        continue;
                    }
                    int leg = 0; //always the first one.
                    // The first leg is used unless its currency differs from the account's
                    // currency and a second leg exists. For example, for a EUR account with legs
                    // [PLN, EUR], the second leg is chosen.
                    if (jObjectTransaction["legs"][leg]["currency"].Value<string>().ToUpper() != account.AccountCurrency && jObjectTransaction["legs"].Value<JArray>().Count > 1) {
                        leg = 1; //only if the multile leg via currency echange is issued, choose the second'element.
                        //
                        //catch missmatch.
                        if (jObjectTransaction["legs"][leg]["currency"].Value<string>().ToUpper() != account.AccountCurrency) {
                            // Reached when neither of the first two legs is in the account's
                            // currency.
                            ThrowException($"Niezgodna waluta transakcji dla konta '{account.AccountNumber}' w walucie {account.AccountCurrency}.\r\nDane:\r\n{jObjectTransaction.ToString()}");
                        }
                    }
                    //
                    ITransaction.TransactionBase transaction = ParseTransaction(jObjectTransaction, transactionAmountImportKind, leg);
                    // Raises a diagnostic error carrying the raw transaction for the first
                    // completed transaction whose description contains the DebugMode text.
                    if (debugMode) {
                        if (transaction.TransactionDescription.Contains(debugModeString)) {
                            ThrowException($"Komunikat diagnostyczny.\r\nDane:\r\n{jObjectTransaction.ToString(Formatting.None) + "\r\n" + jObjectTransaction.ToString(Formatting.None)}");
                        }
                    }
                    //
                    ITransaction.TransactionBase transactionExtra = ParseTransaction(jObjectTransaction, "FeeAmount", leg);
                    // The FeeAmount parse yields the negated fee as its amount. It is skipped for
                    // NetAmount, where the fee is already inside the main amount, and it is also
                    // skipped when the fee is zero.
                    if (transactionExtra != null && transactionAmountImportKind != "NetAmount") {
                        if (transactionExtra.TransactionAmount != decimal.Zero) {
                            OnTransactionProccesed(new TransactionProcessedEA(account, transactionExtra), null);
                        }
                    }
                    //WE need the main transaction be returned the latest, so the downstream processes will not break.
                    if(transaction != null) {
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one TransactionBase from the chosen leg. Both dates are cut to the day, and the
        /// amount is adjusted according to the import kind.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jO, string transactionAmountImportKind, int leg) {
            ITransaction.TransactionBase result = null;
            try {
                var id = jO["id"].Value<string>();
                var type = jO["type"].Value<string>() ?? "";
                var createdDate = jO["created_at"].Value<DateTime>().Date;
                var completedDate = jO["completed_at"].Value<DateTime>().Date;
                var amount = jO["legs"][leg]["amount"].Value<decimal>();
                decimal fee = 0.0M;
                // Fee and balance default to zero when the leg lacks them, so an absent fee acts
                // like a zero fee in every branch below.
                if (jO["legs"][leg]["fee"] != null) {
                    fee = jO["legs"][leg]["fee"].Value<decimal>();
                }
                decimal balance = 0.0M;
                if (jO["legs"][leg]["balance"] != null) {
                    balance = jO["legs"][leg]["balance"].Value<decimal>();
                }
                var description = "";
                if (jO["legs"][leg]["description"] != null) {
                    description = jO["legs"][leg]["description"].Value<string>();
                }
                //
                if (transactionAmountImportKind == "GrossAmount") {
                    amount = +amount;
                }
                else if (transactionAmountImportKind == "NetAmount") {
                    amount = +amount - fee;
                }
                else if (transactionAmountImportKind == "FeeAmount") {
                    amount = -fee;
                    balance = +balance;
                }
                else {
                    amount = +amount;
                    // In the default branch a positive fee is added back to the balance, so the
                    // main transaction's balance excludes the fee that is emitted separately.
                    if (fee > 0) {
                        balance = balance + fee;
                    }
                }
                //
                var counterAccountNumber = "";
                var merchantName = "";
                // The merchant name becomes the counterparty. If both card holder names are
                // present, the full name below replaces it.
                if (jO["merchant"] != null) {
                    merchantName = jO["merchant"]["name"].Value<string>();
                    counterAccountNumber = merchantName;
                }
                //
                var fullName = "";
                if (jO["card"] != null && jO["card"]["first_name"] != null && jO["card"]["last_name"] != null) {
                    fullName = jO["card"]["first_name"].Value<string>() + " " + jO["card"]["last_name"].Value<string>();
                    counterAccountNumber = fullName;
                }
                var reference = "";
                if (jO["reference"] != null) {
                    reference = jO["reference"].Value<string>() ?? "";
                }
                // The leg description and the reference are joined with a space; if either is
                // empty, the trim removes the extra space.
                var transactionDescription = (description + " " + reference).Trim();
                // Collects merchant, card holder and description, each on its own line, in that
                // order, then trims the leading newline.
                var rawDataInfo = "";
                if (!string.IsNullOrEmpty(merchantName)) {
                    rawDataInfo += Environment.NewLine + merchantName;
                }
                if (!string.IsNullOrEmpty(fullName)) {
                    rawDataInfo += Environment.NewLine + fullName;
                }
                if (!string.IsNullOrEmpty(transactionDescription)) {
                    rawDataInfo += Environment.NewLine + transactionDescription;
                }
                rawDataInfo = rawDataInfo.Trim();
                result = new ITransaction.TransactionBase(id.ToString(), createdDate, completedDate, amount, balance, type, rawDataInfo, counterAccountNumber, transactionDescription, "");
            }
            catch (Exception ex) {
                // The result is null unless parsing reached the constructor, which is why callers
                // check for null.
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jO.ToString());
            }
            return result;
        }

        #endregion

    }
}
