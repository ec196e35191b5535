/*
 * Reads payout and transaction data from a merchant settlement REST API through the HTTP helpers
 * of the KlarnaAPISessionManager base. PerformRefreshImplementation sends a payout-summary GET,
 * repeats it while the session check says the session must be re-established, then hands the raw
 * response on through PerformDelegatedAction. The history method walks payouts, then each payout's
 * transactions, then one order per transaction, all in pages of 20. ParseTransaction turns each
 * transaction and its order into a TransactionBase with a signed amount and a composed
 * description.
 */
using System;
using System.Net;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Adds the account, refresh and history logic on top of the session handling inherited from
    /// the base class.
    /// </summary>
    public class KlarnaAPISessionManagerProvider : KlarnaAPISessionManager, ISessionManager, ISessionManagerAccounts
    {
        public KlarnaAPISessionManagerProvider()
        {
            // Sets the earliest date that history requests are meant to start from.
            MinAccountHistoryDate = new DateTime(2011, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string response = "";
            string responseUri = "";

            HttpWebRequest request = null;

            // Each pass opens a session if one is needed. If that fails the method returns without
            // calling PerformDelegatedAction, so the caller gets no result.
            do
            {
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }

                // After an authorization failure or a critical error no request is sent, and the
                // loop condition sees the previous response value.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    // The summary window is the whole of tomorrow in UTC for the account's
                    // currency. Example: if today is the 10th, the window runs from the 11th at
                    // 00:00:00Z to the 11th at 23:59:59Z.
                    request = CreateJsonGET(GetBASEURL() + "/settlements/v1/payouts/summary?start_date=" + DateTime.Today.AddDays(+1).ToString("yyyy-MM-dd") + "T00:00:00Z&end_date=" + DateTime.Today.AddDays(+1).ToString("yyyy-MM-dd") + "T23:59:59Z&currency_code=" + _accountForCurrentAction.AccountCurrency);
                    try
                    {
                        response = DoGET(request, out responseUri);
                    }
                    catch (WebException ex)
                    {
                        HttpStatusCode httpStatus = HttpStatusCode.OK;
                        // HandleWebException processes the error response, then the original
                        // WebException is rethrown unchanged.
                        response = HandleWebException(ex, true, out httpStatus);
                        throw;
                    }
                }
            }
            // Jeżeli odebrany komunikat jest "[]" - to znaczy, że nie jesteśmy w pełni zautoryzowani, wykonujemy ponownie.
            // Należy utworzyć nową sesję.
            while (IsSessionBrokenAndNeedReEstablish(response, "[]", responseUri));

            // Reached only after the session check accepts the response, which the base class
            // passes to the action named in args.
            PerformDelegatedAction(args, response);
        }

        /// <summary>
        /// Publishes one account built from the number, name, balance and available funds of the
        /// account passed in. A null account produces an empty number and name and zero amounts.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string responseString, bool onlyTags)
        {
            // Parsujemy odpowiedź do JSON
            JArray jArrBalance = JArray.Parse(responseString);

            IAccount.BankInstitutions bankInstitution = BankInstitution;
            string accountNumber = account?.AccountNumber ?? "";
            string accountName = account?.AccountName ?? "";
            // The parse above requires responseString to be a JSON array. Any other JSON makes
            // JArray.Parse throw before an account is built.
            IAccount.AccountBase accountObj = new IAccount.AccountBase(bankInstitution, accountNumber, accountName, account?.AccountBalance ?? 0, account?.AccountAvailableFunds ?? 0);

            // The event is raised when no account was given or when the built account's number
            // equals the given one.
            if (account == null || accountObj.AccountNumber == account.AccountNumber)
            {
                OnAccountProcessed(new AccountProcessedEA(accountObj));
            }
        }

        /// <summary>
        /// Three nested loops: payout pages, each payout's transaction pages, and one order GET per
        /// transaction. A history with many transactions therefore costs at least one request per
        /// transaction.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest request = null;
            string responseUri = "";
            bool doContinuePayout = false;

            // The offset grows by 20 after every page. Paging stops after the first page with
            // fewer than 20 items, so exactly 40 payouts take three requests (offsets 0, 20 and
            // 40, the last one empty).
            int pOffset = 0;
            do
            {
                doContinuePayout = false;

                // The date strings come from the DateTimeToString helper and get fixed
                // start-of-day and end-of-day UTC times appended, so both ends of the range are
                // included.
                request = CreateJsonGET(string.Format("{0}/settlements/v1/payouts?currency_code={1}&start_date={2}T00:00:00Z&end_date={3}T23:59:59Z&size={4}&offset={5}",
                                                        GetBASEURL(), account.AccountCurrency, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true),
                                                        20, pOffset));
                string response = DoGET(request, out responseUri);
                JObject jo = JObject.Parse(response);
                // A response without a "payouts" array throws here and ends the whole history
                // walk.
                JArray jaPayouts = jo["payouts"].Value<JArray>();
                if (jaPayouts.Count > 0)
                {
                    foreach (JObject itemPayout in jaPayouts)
                    {
                        // The payout gives a ready-made transactions URL. Paging is added with
                        // '&', so that URL is expected to already contain a query string.
                        string payoutTransactionRelUrl = itemPayout["transactions"].Value<string>();

                        bool doContinueTransactions = false;
                        int transOffset = 0;
                        do
                        {
                            doContinueTransactions = false;

                            // Transaction paging follows the same rule as payouts: page size 20,
                            // stopping after a page shorter than 20.
                            request = CreateJsonGET(string.Format("{0}&size={1}&offset={2}", 
                                                        payoutTransactionRelUrl, 20, transOffset));
                            response = DoGET(request, out responseUri);
                            JObject joTransactions = JObject.Parse(response);
                            JArray jaTransactions = joTransactions["transactions"].Value<JArray>();

                            if (jaTransactions.Count > 0)
                            {
                                foreach (JObject itemTransaction in jaTransactions)
                                {
                                    // Each transaction is matched to its order, which supplies the
                                    // payer and merchant reference data.
                                    string orderId = itemTransaction["order_id"].Value<string>();
                                    request = CreateJsonGET(GetBASEURL() + "/ordermanagement/v1/orders/" + orderId);
                                    response = DoGET(request, out responseUri);
                                    JObject joOrder = JObject.Parse(response);

                                    // Transactions are published one by one as they are parsed,
                                    // not collected into a list first.
                                    TransactionBase transaction = ParseTransaction(itemTransaction, joOrder);
                                    OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                                }

                                // Jeszcze coś zostało do załadowania?
                                if(jaTransactions.Count >= 20)
                                {
                                    doContinueTransactions = true;
                                }
                            }

                            // The offset moves even after a short page, but the loop has already
                            // decided to stop by then.
                            transOffset += 20;
                        }
                        while (doContinueTransactions);
                        
                    }

                    // Jeszcze coś zostało do załadowania?
                    if (jaPayouts.Count >= 20)
                    {
                        doContinuePayout = true;
                    }
                }

                pOffset += 20;
            }
            while (doContinuePayout);
        }

        /// <summary>
        /// Any missing field or bad value in either object is caught below and reported along with
        /// both JSON bodies.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOTransaction, JObject jOOrder)
        {
            TransactionBase transaction = null;

            try
            {
                if (jOTransaction["capture_id"] != null)
                {
                    string captureId = jOTransaction["capture_id"].Value<string>();
                }

                string orderId = jOTransaction["order_id"].Value<string>() ?? "";
                string shortOrderId = jOTransaction["short_order_id"].Value<string>() ?? "";

                // Only the date part is kept, so the time of sale and capture does not reach the
                // transaction.
                DateTime saleDate = jOTransaction["sale_date"].Value<DateTime>().Date;
                DateTime captureDate = jOTransaction["capture_date"].Value<DateTime>().Date;

                // Amounts arrive in minor units and are divided by 100. For example, 12345 becomes
                // 123.45.
                decimal amount = jOTransaction["amount"].Value<decimal>() / 100M;
                decimal amountForeign = 0.0M;

                string orderType = jOTransaction["type"].Value<string>() ?? "";
                string detailedType = jOTransaction["detailed_type"].Value<string>() ?? "";
                // These types are compared after ToUpper, so "fee" and "Fee" also count, and they
                // are stored as outflows. For example, a FEE of 250 becomes -2.50.
                if (orderType.ToUpper() == "FEE" ||
                        orderType.ToUpper() == "RETURN" ||
                        orderType.ToUpper() == "REVERSAL" || 
                        orderType.ToUpper() == "HOLDBACK" || 
                        orderType.ToUpper() == "CHARGE")
                {
                    amount *= -1.0M;
                }

                string payerName = "";
                if (jOOrder["billing_address"] != null)
                {
                    // A payer name is set only when both the given and the family name exist, and
                    // the joined value is trimmed.
                    if (jOOrder["billing_address"]["given_name"] != null && jOOrder["billing_address"]["family_name"] != null)
                    {
                        payerName = (jOOrder["billing_address"]["given_name"].Value<string>() + " " +
                                     jOOrder["billing_address"]["family_name"].Value<string>()).Trim();
                    }
                }

                string payerData = "";
                if (jOOrder["billing_address"] != null)
                {
                    if (jOOrder["billing_address"]["email"] != null)
                    {
                        payerData = jOOrder["billing_address"]["email"].Value<string>() ?? "";
                    }
                }

                string merchantReference1 = "";
                // The presence check and the value are both taken from the order.
                if (jOOrder["merchant_reference1"] != null)
                {
                    merchantReference1 = jOOrder["merchant_reference1"].Value<string>() ?? "";
                }

                string merchantReference2 = "";
                if (jOOrder["merchant_reference2"] != null)
                {
                    merchantReference2 = jOOrder["merchant_reference2"].Value<string>() ?? "";
                }

                string merchantData = "";
                if (jOOrder["merchant_data"] != null)
                {
                    merchantData = jOOrder["merchant_data"].Value<string>() ?? "";
                }

                // Generowanie opisu transakcji
                string merchantDataText = "";
                if (!string.IsNullOrEmpty(merchantReference1))
                {
                    merchantDataText += " REF1:" + merchantReference1;
                }
                if (!string.IsNullOrEmpty(merchantReference2))
                {
                    merchantDataText += " REF2:" + merchantReference2;
                }
                if (!string.IsNullOrEmpty(merchantData))
                {
                    merchantDataText += " DATA:" + merchantData;
                }
                merchantDataText = merchantDataText.Trim();

                // The description lists payer name, email, merchant references and short order id,
                // one per line, leaving out empty parts.
                string description = "";
                if (!string.IsNullOrEmpty(payerName))
                {
                    description += payerName;
                }
                if (!string.IsNullOrEmpty(payerData))
                {
                    description += Environment.NewLine + payerData;
                }
                if (!string.IsNullOrEmpty(merchantDataText))
                {
                    description += Environment.NewLine + merchantDataText.Trim();
                }
                if (!string.IsNullOrEmpty(shortOrderId))
                {
                    description += Environment.NewLine + shortOrderId;
                }
                // The final trim removes the leading line break that appears when the payer name
                // is empty and a later part is present.
                description = description.Trim();

                // The foreign amount is always zero. The detailed type, the description, the payer
                // name and the merchant text are passed in that order.
                transaction =
                    new TransactionBase(orderId, saleDate, captureDate, amount, amountForeign, detailedType, description, payerName, merchantDataText, "");
            }
            catch (Exception e)
            {
                // The exception message is combined with the transaction and order JSON and passed
                // to ThrowException.
                ThrowException("Błąd parsowania operacji: " + e.Message + "\r\nDane:\r\n" + jOTransaction.ToString() + "\r\n\r\n" +
                                         jOOrder.ToString());
            }


            return transaction;
        }

    }
}
