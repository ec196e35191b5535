/*
 * Checks a shop-payments session and turns its payment records into accounts and transactions. The
 * refresh loop sends a GET to the account endpoint, reopening the session until the response is
 * accepted, and then passes that response to the delegated action. Account details do not come
 * from the response. The account is rebuilt from the caller's own number, name and balances.
 * History is read through a POST search, ten records per request in ascending createdAt order, and
 * the createdAt of the last record read becomes the cursor for the next page. The configuration's
 * ImportMode chooses between the payments search and the operations search, and an ImportData
 * value containing DETAILS adds an order lookup per record so buyer name and e-mail can enter the
 * description.
 */
using Newtonsoft.Json.Linq;
using IAccount;
using System;
using dorvaRel.Base;
using dorvaRel.SessionManager.Actions;
using static dorvaRel.Base.Helpers.FormatExt;

namespace dorvaRel.SessionManager.Providers
{
    public class ErliAPISessionManagerProvider : ErliAPISessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts
    {
        public ErliAPISessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(2019, 1, 1);
        }


        /// <summary>
        /// The loop repeats until IsSessionBrokenAndNeedReEstablish accepts the response, judged on
        /// the "name" key and the final URI. Each pass first opens a session if needed and returns
        /// without running the action when that fails. When authorization has already failed or a
        /// critical exception was flagged, no request is sent and the loop condition sees the
        /// previous response strings.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            System.Net.HttpWebRequest hr = null;
            string responseUri = "";
            string responseString = "";
            do
            {
                if (!this.OpenNewSessionIfNeeded())
                {
                    return;
                }

                if (!_authorizedHasFailed & !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(dorvaRel.SessionManager.Events.ConnectionStatusEnum.csInProgress);

                    hr = CreateJsonGET(GetBASEURL() + "/svc/shop-api/me");
                    try
                    {
                        responseString = DoGET(hr, out responseUri);
                    }
                    catch (System.Net.WebException wex)
                    {
                        System.Net.HttpStatusCode httpResponseCode = System.Net.HttpStatusCode.OK;
                        // The failure goes to HandleWebException, whose result is not used here.
                        // The bare throw then rethrows the original exception, so a network error
                        // leaves the loop instead of being retried.
                        string s = HandleWebException(wex, true, out httpResponseCode);
                        throw;
                    }
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(responseString, "name", responseUri));
            // This is reached only after the loop accepts the response, and the raw JSON of the
            // account endpoint is passed on unchanged.
            this.PerformDelegatedAction(args, responseString);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string responseString, bool onlyTags)
        {
            // JObject.Parse still throws on malformed JSON, although jO is not read afterwards.
            JObject jO = JObject.Parse(responseString);
            IAccount.BankInstitutions bankInstitution = BankInstitution;

            // Each field falls back to an empty string or zero when a is null. The ?? also turns a
            // null number or name on a non-null account into an empty string.
            IAccount.AccountBase aN = new IAccount.AccountBase(bankInstitution, (a != null ? a.AccountNumber : "") ?? "",
                (a != null ? a.AccountName : "") ?? "",
                (a != null ? a.AccountBalance : decimal.Zero),
                (a != null ? a.AccountAvailableFunds : decimal.Zero));

            // A null account means any account is wanted, so the rebuilt one is raised. Otherwise
            // it is raised only when its number equals the caller's.
            if (a == null || aN.AccountNumber == a.AccountNumber)
            {
                this.OnAccountProcessed(new dorvaRel.SessionManager.Events.AccountProcessedEA(aN));
            }
        }

        /// <summary>
        /// An absent or empty ImportMode selects the payments search. Any other value is passed on
        /// unchanged as the operation type, and the operations path parses only "payment" and
        /// "payout".
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string importMode = "";
            JObject jO = GetSessionManagerProviderConfiguration();
            if (jO != null)
            {
                if (jO["ImportMode"] != null)
                {
                    importMode = jO["ImportMode"].Value<string>() ?? "";
                }
            }

            //  domyślnie transakcje
            if( string.IsNullOrEmpty(importMode))
            {
                PerformGetAccountHistoryImplementationOld(account, dateSince, dateTo); 
            }
            else
            {
                PerformGetAccountHistoryImplementationNew(account, dateSince, dateTo, importMode);
            }
        }

        /// <summary>
        /// Pages through the operations search for one type. The filter value stays fixed at
        /// dateSince minus one millisecond in UTC, while pagination.after starts at that instant
        /// and then takes the createdAt of the last record read. Paging ends on an empty page, or
        /// once the last record read falls on a local date after dateTo.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationNew(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo, string operationType)
        {
            System.Net.HttpWebRequest hr = null;
            string rs = "";

            string requestString = "";
            string importData = "";
            {
                JObject jO = GetSessionManagerProviderConfiguration();
                if (jO != null)
                {
                    if (jO["ImportData"] != null)
                    {
                        importData = jO["ImportData"].Value<string>();
                    }
                }
            }


            bool nextPage = false;
            // One millisecond is taken off because the filter uses a strict ">". A record stamped
            // exactly at dateSince is then still returned.
            DateTime refDate = dateSince.AddMilliseconds(-1d).ToUniversalTime();
            do
            {
                nextPage = false;

                // The empty values in this template are overwritten below, so every request has
                // the same shape.
                JObject jORS = JObject.Parse(@"{
  ""type"": """",
  ""pagination"": {
    ""sortField"": ""createdAt"",
    ""order"": ""ASC"",
    ""limit"": 0,
    ""after"": """"
  },
  ""filter"": {
    ""field"": ""createdAt"",
    ""operator"": "">"",
    ""value"": """"
  }
}");
                jORS["type"] = operationType; //  "payment|payout"

                jORS["pagination"]["limit"] = 10;
                // Assigning a DateTime stores a date token, which ToString writes as ISO 8601
                // text.
                jORS["pagination"]["after"] = refDate;
                jORS["filter"]["value"] = dateSince.AddMilliseconds(-1d).ToUniversalTime();


                requestString = jORS.ToString(Newtonsoft.Json.Formatting.None);
                hr = CreateJsonPOST(GetBASEURL() + "/svc/shop-api/payments/operations/_search");
                try
                {
                    rs = DoPOST(hr, requestString);
                }
                catch (System.Net.WebException wex)
                {
                    System.Net.HttpStatusCode httpResponseCode = System.Net.HttpStatusCode.OK;
                    string s = HandleWebException(wex, true, out httpResponseCode);
                    rs = s;
                    // A failed request is reported through ThrowException. The message carries the
                    // request URI, the request body and the text returned by HandleWebException.
                    this.ThrowException("Wystąpił problem z pobraniem listy operacji: '" + wex.Message + "'.\r\n" + hr.RequestUri.AbsoluteUri + "\r\nDane:\r\n" + requestString + "\r\n" + rs);
                }

                // The response must be a bare JSON array of operation records.
                JArray jArrayInvoices = JArray.Parse(rs);
                if (jArrayInvoices.Count > 0)
                {
                    foreach (JObject jOPayment in jArrayInvoices)
                    {
                        var paymentId = jOPayment["id"].Value<int>();
                        // refDate is updated before the checks below, so even a skipped record
                        // advances the cursor for the next page.
                        refDate = jOPayment["createdAt"].Value<DateTime>();
                        
                        // Records arrive in ascending createdAt order, so the first one whose
                        // local date passes dateTo ends the page. refDate then fails the nextPage
                        // test and paging stops.
                        if (refDate.ToLocalTime().Date > dateTo.Date) break;

                        // A record without a status is processed. A record whose status is
                        // anything other than COMPLETED, in any letter case, is skipped.
                        if (jOPayment["status"] != null)
                        {
                            if (jOPayment["status"].Value<string>().ToUpper() != "COMPLETED") continue;
                        }

                        // w zaleznoœci od konfiguracji pobierz zamowienie
                        JObject jOOrder = null;

                        // Only the first order id is fetched. The order JSON is used by
                        // ParsePayment, and the payout path ignores it.
                        if (importData.ToUpper().Contains("DETAILS"))
                        {
                            var jOrderIds = jOPayment["orderIds"].Value<JArray>();
                            if (jOrderIds.Count > 0)
                            {
                                hr = CreateJsonGET(GetBASEURL() + "/svc/shop-api/orders/" + jOrderIds[0].ToString());
                                jOOrder = JObject.Parse(DoGET(hr));
                            }
                        }

                        ITransaction.TransactionBase t = null;
                        if (operationType == "payment")
                        {
                            t = ParsePayment(jOPayment, jOOrder);
                        }
                        else if (operationType == "payout")
                        {
                            t = ParsePayout(jOPayment);
                        }
                        else
                        {
                            // An unknown type is raised only when a completed record inside the
                            // range is reached. An empty result raises nothing.
                            throw new Exception("Nieznany typ operacji: "+ operationType);
                        }

                        // A null result from parsing raises no event.
                        if (t != null)
                        {
                            this.OnTransactionProccesed(new dorvaRel.SessionManager.Events.TransactionProcessedEA(account, t));
                        }
                    }

                    if (jArrayInvoices.Count > 0)
                    {
                        // Another request is sent after any non-empty page whose last record read
                        // is on or before dateTo, even if the page held fewer than ten records.
                        // The loop therefore ends only on an empty page or a record past dateTo.
                        if (refDate.ToLocalTime().Date <= dateTo.Date)
                        {
                            nextPage = true;
                        }
                    }

                }
            }
            while (nextPage);
        }


        /// <summary>
        /// Uses the same paging scheme as the operations path, against the payments search with no
        /// type in the body. Exceptions from DoPOST are not caught here. Every completed record is
        /// parsed as a payment and raised without a null check.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationOld(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo)
        {
            System.Net.HttpWebRequest hr = null;

            string requestString = "";
            string importData = "";
            {
                JObject jO = GetSessionManagerProviderConfiguration();
                if (jO != null)
                {
                    if (jO["ImportData"] != null)
                    {
                        importData = jO["ImportData"].Value<string>();
                    }
                }
            }


            bool nextPage = false;
            DateTime refDate = dateSince.AddMilliseconds(-1d).ToUniversalTime();
            do
            {
                nextPage = false;

                JObject jORS = JObject.Parse(@"{
  ""pagination"": {
    ""sortField"": ""createdAt"",
    ""order"": ""ASC"",
    ""limit"": 0,
    ""after"": """"
  },
  ""filter"": {
    ""field"": ""createdAt"",
    ""operator"": "">"",
    ""value"": """"
  }
}");
                jORS["pagination"]["limit"] = 10;
                jORS["pagination"]["after"] = refDate;
                jORS["filter"]["value"] = dateSince.AddMilliseconds(-1d).ToUniversalTime();

                requestString = jORS.ToString(Newtonsoft.Json.Formatting.None);
                hr = CreateJsonPOST(GetBASEURL() + "/svc/shop-api/payments/_search");
                string retString = DoPOST(hr, requestString);
                JArray jArrayInvoices = JArray.Parse(retString);
                if (jArrayInvoices.Count > 0)
                {
                    foreach (JObject jOPayment in jArrayInvoices)
                    {
                        var paymentId = jOPayment["id"].Value<int>();
                        refDate = jOPayment["createdAt"].Value<DateTime>();

                        if (refDate.ToLocalTime().Date > dateTo.Date) break;

                        // The status is read without a presence check here, so every record must
                        // carry one.
                        if (jOPayment["status"].Value<string>().ToUpper() != "COMPLETED") continue;

                        // w zaleznoœci od konfiguracji pobierz zamowienie
                        JObject jOOrder = null;

                        if (importData.ToUpper().Contains("DETAILS"))
                        {
                            var jOrderIds = jOPayment["orderIds"].Value<JArray>();
                            if (jOrderIds.Count > 0)
                            {
                                hr = CreateJsonGET(GetBASEURL() + "/svc/shop-api/orders/" + jOrderIds[0].ToString());
                                jOOrder = JObject.Parse(DoGET(hr));
                            }
                        }




                        // Since ParsePayment returns null only when ThrowException returns, a null
                        // transaction could reach the event here.
                        ITransaction.TransactionBase t = ParsePayment(jOPayment, jOOrder);
                        this.OnTransactionProccesed(new dorvaRel.SessionManager.Events.TransactionProcessedEA(account, t));
                    }

                    if (jArrayInvoices.Count > 0)
                    {
                        if (refDate.ToLocalTime().Date <= dateTo.Date)
                        {
                            nextPage = true;
                        }
                    }

                }
            }
            while (nextPage);
        }





        /// <summary>
        /// Builds a transaction from a payment record. The id becomes the external id, the local
        /// dates of createdAt and completedAt become the issue and posting dates, the amount is
        /// taken as given, and methodName becomes the operation type. Any failure is reported
        /// through ThrowException together with the record's JSON.
        /// </summary>
        private ITransaction.TransactionBase ParsePayment(JObject jOPayment, JObject jOOrder)
        {
            ITransaction.TransactionBase transaction = null;
            try
            {

                int transactionID = jOPayment["id"].Value<Int32>();
                string externalId = transactionID.ToString();
                DateTime issueDate = jOPayment["createdAt"].Value<DateTime>().ToLocalTime().Date;
                DateTime postingDate = jOPayment["completedAt"].Value<DateTime>().ToLocalTime().Date;
                decimal amount = jOPayment["amount"].Value<decimal>();
                string paymentMethod = jOPayment["operator"].Value<string>();
                string operationType = jOPayment["methodName"].Value<string>();
                JArray jAOrders = jOPayment["orderIds"].Value<JArray>();
                // Each id token's text is joined with commas, so order ids 12 and 34 give "12,34".
                string invoiceNumber = string.Join(",", jAOrders);
                string addressName = "";
                string mail = "";
                if (jOOrder != null && jOOrder["user"] != null)
                {
                    if (jOOrder["user"]["deliveryAddress"] != null)
                    {
                        // A buyer name is built only when the order has user.deliveryAddress. Both
                        // firstName and lastName must then be present.
                        addressName = jOOrder["user"]["deliveryAddress"]["firstName"].Value<string>()
                            + " " + jOOrder["user"]["deliveryAddress"]["lastName"].Value<string>();
                    }

                    if (jOOrder["user"]["email"] != null)
                    {
                        mail = jOOrder["user"]["email"].Value<string>() ?? "";
                    }

                }


                // refer always has the prefix, so it is never empty and the check below always
                // adds it.
                string refer = "ZAM: " + invoiceNumber;


                string desc = "";
                if (!string.IsNullOrEmpty(addressName)) desc += addressName;
                if (!string.IsNullOrEmpty(mail)) desc += Environment.NewLine + mail;
                if (!string.IsNullOrEmpty(refer)) desc += Environment.NewLine + refer;
                // Trim removes the leading newline when earlier parts are empty. Without order
                // data, the description is just the reference line.
                desc = desc.Trim();

                transaction = new ITransaction.TransactionBase(externalId, issueDate, postingDate, amount
                    , 1m //currencyRate
                    , operationType, desc, addressName, refer, "");



            }
            catch (Exception ex)
            {
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jOPayment.ToString());
            }

            return transaction;
        }






        /// <summary>
        /// Payout amounts are read as integers, divided by 100 and negated, so 12345 becomes
        /// -123.45. The local date of createdAt serves as both the issue and posting date, and the
        /// reference, description and operation type stay empty.
        /// </summary>
        private ITransaction.TransactionBase ParsePayout(JObject jOPayment)
        {
            ITransaction.TransactionBase transaction = null;
            try
            {

                int transactionID = jOPayment["id"].Value<Int32>();
                string externalId = transactionID.ToString();
                decimal amount = (decimal)(-1 * Convert.ToDecimal(jOPayment["amount"].Value<Int32>() / (decimal)100));
                DateTime issueDate = jOPayment["createdAt"].Value<DateTime>().ToLocalTime().Date;
                string paymentMethod = jOPayment["operator"].Value<string>();
                string refer = "";
                string desc = "";
                if (!string.IsNullOrEmpty(refer)) desc += Environment.NewLine + refer;
                desc = desc.Trim();

                transaction = new ITransaction.TransactionBase(externalId, issueDate, issueDate, amount
                    , 1m //currencyRate
                    , "", desc, "", refer, "");



            }
            catch (Exception ex)
            {
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jOPayment.ToString());
            }

            return transaction;
        }
    }
}
