/*
 * Reads InPost Pay transactions through the logon and bearer token handled by the base class, with
 * UserContext, when set, sent as merchant_pos_id on every query. Refresh probes the transaction
 * endpoint in a loop until IsSessionBrokenAndNeedReEstablish accepts the reply, then hands that
 * reply to PerformDelegatedAction. History walks the transaction list page by page, turns each
 * item into a TransactionBase through ParseTransaction and raises one event per item. Account
 * details make no request and only echo the given account back.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

using dorvaRel.Base.Helpers;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// InPost Pay connector; UserContext, when set, limits every query to that merchant point of
    /// sale.
    /// </summary>
    public class InPostPaySessionManagerProvider : InPostPaySessionManager, Interfaces.ISessionManagerAccounts
    {
        public InPostPaySessionManagerProvider()
        {
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            string responseContent = "";
            string content = "";

            do
            {
                // When OpenNewSessionIfNeeded returns false, refresh ends here and
                // PerformDelegatedAction is never called.
                if (!OpenNewSessionIfNeeded())
                    return;
                // In a do-while, continue jumps straight to the loop test, so the previous content
                // is tested again; on the first pass that content is still empty.
                if (_authorizedHasFailed || _criticalExceptionOccured)
                    continue;

                OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);

                try
                {
                    // A one-item transaction page probes the session; 401 or 403 is turned into
                    // text without "items", so the loop test sees a broken session and logs on
                    // again.
                    req = CreateGET(GetBASEURL() + "/v1/izi/transaction?page=0&per_page=1" + (!string.IsNullOrEmpty(UserContext) ? "&merchant_pos_id=" + UserContext : ""));
                    content = DoGET(req);
                }
                catch (WebException e)
                {
                    HttpStatusCode status = HttpStatusCode.OK;
                    content = HandleWebException(e, true, out status);

                    // Any status other than 401 or 403 ends refresh through ThrowException, with
                    // the request URL and the reply body in the message.
                    if (status == HttpStatusCode.Unauthorized)
                        content = "Unauthorized";
                    else if (status == HttpStatusCode.Forbidden)
                        content = "Forbidden";
                    else
                        ThrowException("Wystąpił błąd: " + e.Message + ":\r\nDane:" + req.RequestUri.AbsoluteUri + "\r\n" + content);
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(content, "items", responseContent));

            // Reached only after the loop test accepts content, so the action receives the
            // one-item probe reply.
            PerformDelegatedAction(args, content);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags)
        {
            // Nothing is fetched here; the caller's account values are echoed back, with zeros
            // when no account is given.
            var account = new AccountBase(
                BankInstitution,
                a?.AccountNumber ?? "",
                a?.AccountName ?? "",
                a?.AccountBalance ?? (decimal)0,
                a?.AccountAvailableFunds ?? (decimal)0
            );

            // With a null account the event is always raised; otherwise it is raised only when the
            // built account keeps the caller's number.
            if (a == null || account.AccountNumber == a.AccountNumber)
                OnAccountProcessed(new AccountProcessedEA(account));
        }

        /// <summary>
        /// Requests captured, refunded and partially refunded transactions in the account currency,
        /// 20 per page, oldest first.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest req = null;
            string responseContent = "";
            string responseUri = "";

            int page = 0;
            bool hasNextPage = false;

            do
            {
                // Reset on every pass so that only the page just read can ask for another.
                hasNextPage = false;

                // UserContext is appended as merchant_pos_id only when it is non-empty, and the
                // currency filter uses the account currency in upper case.
                req = CreateJsonGET($@"{GetBASEURL()}/v1/izi/transaction?date_from={dateSince.DateTimeToString("y-M-d", true)}&date_to={dateTo.DateTimeToString("y-M-d", true)}&status=CAPTURED&status=REFUNDED&status=PARTIALLY_REFUNDED&currency={account.AccountCurrency.ToUpper()}&per_page={20}&page={page}&sort_by=created_date&sort_direction={"ASC"}{(!string.IsNullOrEmpty(UserContext) ? "&merchant_pos_id=" + UserContext : "")}");

                try
                {
                    responseContent = DoGET(req, out responseUri);
                }
                catch (WebException e1)
                {
                    HttpStatusCode status = HttpStatusCode.OK;
                    responseContent = HandleWebException(e1, true, out status);

                    ThrowException("Wystąpił błąd przy pobieraniu historii transakcji:\r\nDane:\r\n" + responseContent);
                }

                // Rows are raised in the reply's order, which the request asks to be created_date
                // ascending.
                JObject jObject = JObject.Parse(responseContent);
                JArray jRows = jObject["items"].Value<JArray>();
                if (jRows.Count > 0)
                {
                    foreach (JObject row in jRows)
                    {
                        TransactionBase trx = ParseTransaction(row);
                        OnTransactionProccesed(new TransactionProcessedEA(account, trx));
                    }
                }

                // Paging stops at the first empty page; a non-empty page with a positive count
                // always asks for the next one.
                if (jRows.Count > 0 && jObject["count"].Value<int>() > 0)
                    hasNextPage = true;

                // For example, a full page 0 leads to a request for page 1, and an empty page 1
                // ends the loop, so a total that is an exact multiple of 20 costs one extra
                // request.
                page++;
            }
            while (hasNextPage);

        }

        private TransactionBase ParseTransaction(JObject jOTransaction)
        {
            TransactionBase item = null;
            try
            {
                // Only the date part of created_date is kept, and it is passed as both dates of
                // the transaction.
                DateTime postingDate = jOTransaction["created_date"].Value<DateTime>().Date;
                string hexId = jOTransaction["transaction_id"].Value<string>() ?? "";
                string orderReference = "";
                // external_transaction_id is optional; a missing key or a null value both leave
                // the order reference empty.
                if (jOTransaction["external_transaction_id"] != null)
                    orderReference = jOTransaction["external_transaction_id"].Value<string>() ?? "";

                string opStatus = jOTransaction["status"].Value<string>().ToUpper();

                // The net amount is always passed as zero; the description is stored in upper
                // case.
                decimal amount = jOTransaction["amount"].Value<decimal>();
                decimal amountNet = (decimal)0.0;

                string currency = jOTransaction["currency"].Value<string>().ToUpper();

                string operationKind = jOTransaction["payment_method"].Value<string>().ToUpper();
                string description = "";
                if (jOTransaction["description"] != null)
                    description = (jOTransaction["description"].Value<string>() ?? "").ToUpper();

                string clientOperDescr = "";
                // The trimmed order reference is used as the client description and is also added
                // to the combined description text.
                clientOperDescr = orderReference;
                clientOperDescr = clientOperDescr.Trim();

                //Store:
                string s = "";
                // For example, description "ORDER 5" and reference "A1" give a newline, "ORDER 5",
                // a newline and "A1"; the final Trim removes the leading newline.
                if (!string.IsNullOrEmpty(description))
                    s = s + Environment.NewLine + description;
                if (!string.IsNullOrEmpty(clientOperDescr))
                    s = s + Environment.NewLine + clientOperDescr;
                s = s.Trim();

                item = new TransactionBase(hexId, postingDate, postingDate, amount, amountNet, operationKind, s, "", clientOperDescr);

            }
            catch (Exception e)
            {
                // Any exception while reading the row is reported through ThrowException with its
                // message and the row's JSON.
                ThrowException("Błąd parsowania operacji: " + e.Message + "\r\nDane:\r\n" + jOTransaction.ToString());
            }

            return item;
        }
    }
}
