/*
 * Connects to the Revolut Merchant API, where there is no account list and orders are read as the
 * transactions of the account passed in. Refresh probes the webhooks endpoint and reduces a
 * successful reply to the "OK" marker for the session check. Account details only echo back the
 * given account, or build a placeholder when none is given. History reads orders 100 at a time,
 * moving the upper date bound back to each page's oldest order and skipping orders already seen.
 * Only completed orders in the account's currency are passed to ParseTransaction.
 */
using IAccount;
using ITransaction;
namespace dorvaRel.SessionManager.Providers {
    using dorvaRel.Base;
    using dorvaRel.SessionManager.Actions;
    using dorvaRel.SessionManager.Base;
    using dorvaRel.SessionManager.Events;
    using dorvaRel.SessionManager.Interfaces;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using System.Xml.Serialization;

    /// <summary>
    /// RevolutAPISessionManagerProvider implements a WEB/REST connection with [Revolut Business API].
    /// <par>Available only if [Revolut Business API] is available for the logged user.</par>
    /// </summary>
    public class RevolutMerchantAPISessionManagerProvider : RevolutMerchantAPISessionManager, ISessionManagerAccounts {

        #region ISessionManager members

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RevolutMerchantAPISessionManagerProvider() {
            // Sets the lower date bound to the start of 1990.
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
            string jsonString = "";
            string result = "";
            //
            do {
                // If no session can be opened, the method returns without running the delegated
                // action.
                if (!OpenNewSessionIfNeeded()) {
                    return;
                }
                // Jumps to the loop condition without sending a request, so the current result is
                // judged again.
                if (_authorizedHasFailed || _criticalExceptionOccured) {
                    continue;
                }
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                try {
                    req = CreateJsonGET($"{GetBASEURL()}/webhooks");
                    result = DoGET(req);
                    // The body is discarded; any successful reply becomes "OK", which is the
                    // marker checked by the loop condition.
                    result = "OK";
                }
                catch (WebException ex) {
                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                    HandleWebException(ex, false, out httpStatusCode);
                    if (httpStatusCode == HttpStatusCode.Unauthorized) {
                        // A 401 is turned into a result, so IsSessionBrokenAndNeedReEstablish can
                        // decide whether to reconnect. Other statuses are rethrown below.
                        result = "Unauthorized";
                    }
                    else {
                        throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(result, "OK", jsonString));
            // Unlike the Business provider, only the "OK" marker is passed on, because there is no
            // account data to hand over.
            PerformDelegatedAction(args, result);
        }
        
        /// <summary>
        /// Provier-specific implementation.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="jsonString"></param>
        /// <param name="onlyTags"></param>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags) {
            //
            //It is pretty unnormal, but we need to customize account currency to accomodate different drivers, so the accountBase data 
            //remains intact and the framework keeps on working in the multicurrency setup.
            var accountBase = new AccountBase(
                                    BankInstitution,
                                    a?.AccountNumber ?? "",
                                    a?.AccountName ?? "",
                                    a?.AccountBalance ?? 0M,
                                    a?.AccountAvailableFunds ?? 0M,
                                    a?.AccountCurrency ?? "PLN"
                                );
            //
            if (a == null || (accountBase.AccountNumber == a.AccountNumber && accountBase.AccountCurrency == a.AccountCurrency)) {
                OnAccountProcessed(new AccountProcessedEA(accountBase));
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
            HttpWebRequest req = null;
            //
            var seenOrderIds = new HashSet<string>();
            // The first upper bound is the last microsecond of dateTo's day in UTC; later pages
            // replace it with the oldest order time.
            var toCreatedDate = $"{dateTo.ToString("yyyy-MM-dd")}T23:59:59.999999Z";
            JArray jArrayTransactions;
            DateTime? pageOldest;
            int newInPage;
            // Repeats while the last page had 100 or more orders, brought at least one unseen id,
            // and had a created_at to move the bound to.
            do {
                pageOldest = null;
                newInPage = 0;
                // The lower bound is always the start of dateSince's day; only to_created_date
                // changes between pages.
                req = CreateJsonGET($"{GetBASEURL()}/orders?from_created_date={dateSince.ToString("yyyy-MM-dd")}T00:00:00.000000Z&to_created_date={toCreatedDate}&limit={100}");
                jArrayTransactions = JArray.Parse(DoGET(req));
                if (jArrayTransactions.Count > 0) {
                    foreach (JObject jObjectTransaction in jArrayTransactions) {
                        try {
                            var orderCreated = jObjectTransaction["created_at"]?.Value<DateTime?>();
                            // The oldest time is taken over every order, including orders already
                            // seen and orders that are not completed.
                            if (orderCreated.HasValue && (pageOldest == null || orderCreated < pageOldest)) {
                                pageOldest = orderCreated;
                            }
                            var orderId = jObjectTransaction["id"]?.Value<string>();
                            // An order without an id is never recorded as seen, so it is counted
                            // and handled on every page where it appears.
                            if (orderId != null && !seenOrderIds.Add(orderId)) {
                                continue;
                            }
                            // Counted before the state and currency filters, so new orders that
                            // are later skipped still allow another page.
                            newInPage++;
                            if (jObjectTransaction["state"].Value<string>().ToUpper() != "COMPLETED") {
                                continue; //dont check their staus, just pick this statuses up, which CAN be used to accomodate our needs!
                            }
                            //
                            //Specjalna logika, poniewaz revolut potrafi a co więcej, robi operację na rachunkach w innych kapitałach, ale ostateczne rozliczenie określa tzw. settlement_currency element.
                            //Co więzcej - jeżeli revolbt robi 'perfect rebalancing', to pojawia się tylko order_amount - unormowania nie ma.
                            var currency = jObjectTransaction["order_amount"]["currency"].Value<string>().ToUpper();
                            // A non-null settlement_currency overrides the order's own currency;
                            // for example, an order in USD settled in EUR counts for a EUR
                            // account.
                            if (jObjectTransaction["settlement_currency"] != null && (jObjectTransaction["settlement_currency"].Type != JTokenType.Null)) {
                                currency = jObjectTransaction["settlement_currency"].Value<string>().ToUpper();
                            }
                            // Orders in other currencies are left for the account with that
                            // currency.
                            if (account.AccountCurrency != currency) {
                                continue;
                            }
                            ITransaction.TransactionBase transaction = ParseTransaction(jObjectTransaction);
                            if (transaction != null) {
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                            }
                        }
                        catch(Exception ex) {
                            // An error in any single order is reported with that order's compact
                            // JSON.
                            ThrowException("Błąd podczas odczytu jednej z operacji: " + ex.Message + ".\r\nDane:\r\n" + jObjectTransaction.ToString(Formatting.None));
                        }
                    }
                }
                if (pageOldest.HasValue) {
                    // For example, a full page whose oldest order is at time T makes the next
                    // request end at T. Orders repeated at T are then dropped by seenOrderIds.
                    toCreatedDate = pageOldest.Value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'", CultureInfo.InvariantCulture);
                }
            } while (jArrayTransactions.Count >= 100 && newInPage > 0 && pageOldest.HasValue);
        }

        /// <summary>
        /// Maps one order to a TransactionBase. Both dates are cut to the day, and balance and
        /// counterparty are left empty.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jO) {
            ITransaction.TransactionBase result = null;
            try {
                var id = jO["id"].Value<string>();
                var type = jO["type"].Value<string>() ?? "";
                DateTime createdDate = jO["created_at"].Value<DateTime>().Date;
                DateTime completedDate = jO["completed_at"].Value<DateTime>().Date;
                // order_amount.value is read as an integer count of minor units; for example,
                // 12345 becomes 123.45 through decimal division by 100.
                var amount = System.Convert.ToDecimal(jO["order_amount"]["value"].Value<int>()) / 100;
                var description = "";
                if (jO["description"] != null) {
                    description = jO["description"].Value<string>() ?? "";
                }
                var externalReference = "";
                if (jO["merchant_order_ext_ref"] != null) {
                    externalReference = jO["merchant_order_ext_ref"].Value<string>() ?? "";
                }
                var email = "";
                if (jO["email"] != null) {
                    email = jO["email"].Value<string>() ?? "";
                }
                var counterAccountNumber = "";
                // The merchant's external reference serves as the description; the order's own
                // description goes only into the raw data.
                var transactionDescription = externalReference.Trim();
                var rawDataInfo = "";
                if (!string.IsNullOrEmpty(description)) {
                    rawDataInfo += Environment.NewLine + description;
                }
                if (!string.IsNullOrEmpty(transactionDescription)) {
                    rawDataInfo += Environment.NewLine + transactionDescription;
                }
                if (!string.IsNullOrEmpty(email)) {
                    rawDataInfo += Environment.NewLine + email;
                }
                rawDataInfo = rawDataInfo.Trim();
                // Balance is 0 because orders carry none, and the counterparty stays empty.
                result = new ITransaction.TransactionBase(id.ToString(), createdDate, completedDate, amount, 0.0M, type, rawDataInfo, counterAccountNumber, transactionDescription, "");
            }
            catch (Exception ex) {
                // The result is null unless the constructor was reached, which the caller checks
                // before raising an event.
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jO.ToString());
            }
            return result;
        }

        #endregion

    }
}
