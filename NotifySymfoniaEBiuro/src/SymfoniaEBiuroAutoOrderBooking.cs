/*
 * Connects the booking gate to the remote invoicing API. It logs in, lists unpaid sales invoices
 * as Order objects and posts payments against an invoice's settlement. LoginIn obtains an access
 * token and a new device id, and SetCustomHeaders attaches both once they are non-empty. GetOrders
 * and TestConnectivity log in before their first request. GetOrders pages through JGetInvoices,
 * and UpdateReceivedPaymentData posts through JAddInvoicePayment. CreateRequest and
 * DoRequestLatency adjust the base request handling with JSON headers and a pause of at least 1000
 * ms.
 */
using IAutoOrderBooking;
using ITransaction;
using IAutoOrderBooking.Interface;
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Globalization;

namespace dorvaRel
{
    public class SymfoniaEBiuroAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size for document-advance-search. For example, 12 matching invoices are fetched as
        /// pages 1 to 4, with page 4 coming back empty and ending the loop.
        /// </summary>
        private const int RESULT_LIMIT = 5;
        /// <summary>
        /// Both start empty, so no auth headers are sent before the first LoginIn. Each LoginIn
        /// overwrites them.
        /// </summary>
        protected string _accessToken = "";
        protected string _deviceId = "";

        public SymfoniaEBiuroAutoOrderBooking()
        {
            this._APIUrl = "https://apps.symfonia.pl/v2/company/ID_FIRMY";
        }

        public override string BookingSystem
        {
            get { return "Symfonia eBiuro"; }
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            var req = base.CreateRequest(url);
            // Every request accepts and sends JSON and carries a fixed Origin header.
            req.Accept = "application/json, text/plain, */*";
            req.ContentType = "application/json";
            req.Headers["Origin"] = "https://apps.symfonia.pl";
            return req;
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            
            // Empty values are skipped, so requests made before any LoginIn carry neither header.
            if (!string.IsNullOrEmpty(_deviceId))
            {
                req.Headers.Add("DEVICE-ID", _deviceId);
            }

            if (!string.IsNullOrEmpty(_accessToken))
            {
                req.Headers.Add("AUTH-TOKEN", _accessToken);
            }
        }

        protected override void DoRequestLatency()
        {
            // The configured latency is raised to at least 1000, then the thread sleeps _r.Next(i,
            // i + 200) ms. For example, APILatency 500 gives i = 1000, and 2500 gives i = 2500.
            int i = (_APILatency > 1000 ? _APILatency : 1000);
            Thread.Sleep(_r.Next(i, i + 200));
        }

        private void LoginIn()
        {
            JObject j = null;
            string reqBody = "";
            string response = "";
            // Format "N" yields 32 hex digits without dashes. A new id replaces any earlier one on
            // every login.
            _deviceId = Guid.NewGuid().ToString("N");
            // The template fixes the field names. The values come from _login and _password, and
            // JObject escapes them when serialising.
            j = JObject.Parse("{\"email\":\"\",\"password\":\"\"}");
            j["email"] = _login;
            j["password"] = _password;
            reqBody = j.ToString(Formatting.None);
            response = DoPOST(new Uri(new Uri(TrimAPIUrl()), "/v2/auth/login").ToString(), reqBody);

            j = JObject.Parse(response);

            // A response containing deviceNeedVerification ends the login with an exception that
            // carries the raw response, before any token is read.
            if (j["deviceNeedVerification"] != null)
            {
                throw new Exception("Tryb dodatkowego uwierzytelniania nie jest obsługiwany.\r\nDane:\r\n" + response);
            }

            // Without this check, the token read below would fail with a null reference. This
            // check instead throws a message that includes the response text.
            if (j["token"] == null)
            {
                throw new Exception("Błąd logowania - brak tokena dostępowego.\r\nDane:\r\n" + response);
            }

            _accessToken = j["token"].Value<string>();
        }

        private void RefreshToken()
        {
            JObject j = null;
            string reqBody = "";

            reqBody = "";
            j = JObject.Parse(DoPOST(TrimAPIUrl() + "/token/refresh", reqBody));
            _accessToken = j["token"].Value<string>();
        }

        /// <summary>
        /// Returns true only when login succeeds and /bank-accounts returns a non-empty JSON array.
        /// An empty array or any exception is reported through Logger.MsgBox and gives false.
        /// </summary>
        public override bool TestConnectivity()
        {
            try
            {
                LoginIn();
                string response = "";
                response = DoGET(TrimAPIUrl() + "/bank-accounts");

                if (JArray.Parse(response).Count == 0)
                {
                    base.Logger.MsgBox("Błąd: " + response);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                base.Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }

            return false;
        }


        public override List<Order> GetOrders()
        {
            // Logs in again on every call, so each fetch uses a fresh token and device id.
            LoginIn();
            List<Order> l = new List<Order>();
            bool gotResult = false;
            int page = 1;

            do
            {
                // Reset for each page and set again only when the page's data array is non-empty,
                // so paging stops at the first empty page. Paid or prefix-filtered invoices still
                // count toward a non-empty page.
                gotResult = false;
                var j = this.JGetInvoices(page++);
                List<Order> l2 = new List<Order>();
                JArray a = (JArray)j["data"];

                foreach (var i in a)
                {
                    try
                    {
                        // Invoices whose settlement state is PAID are skipped, even though the
                        // search already filters on NOTPAID.
                        if (i["settlements"]["state"].Value<string>() == "PAID")
                            continue;

                        // The invoice number fills both OrderNumber and OrderInvoiceNumber, and
                        // the buyer name fills both Customer and CustomerLastname. The issue date
                        // must be exactly yyyy-MM-dd, and a null string value becomes "".
                        Order o = new Order()
                        {
                            Id = i["id"].ToString(),
                            CreateDate = System.DateTime.ParseExact(i["header"]["issueDate"].ToString(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture),
                            OrderNumber = i["numbering"]["invoiceNumber"].Value<string>(),
                            OrderInvoiceNumber = i["numbering"]["invoiceNumber"].Value<string>(),
                            Customer = i["buyer"]["name"].Value<string>() ?? "",
                            CustomerEmail = i["buyer"]["email"].Value<string>() ?? "",
                            CustomerLastname = i["buyer"]["name"].Value<string>() ?? "",
                            OrderComment = i["comments"].Value<string>() ?? "",
                            OrderItem = "",
                            OrderStatus = "",
                            OrderValue = i["summary"]["gross"].Value<decimal>(),
                            DeliveryNumber = "",
                            PayOnDelivery = false
                        };

                        // Orders whose number fails the allowed-prefix rule are dropped, but the
                        // page still counts as non-empty.
                        if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(o.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                        {
                            l2.Add(o);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on any single invoice aborts the whole fetch. The message
                        // includes that invoice's JSON.
                        throw new Exception("Wystąpił błąd podczas pobierania faktur: " + ex.Message + ".\r\nDane:\r\n" + i.ToString(Formatting.None));
                    }
                }

                l.AddRange(l2);

                if (a.Count > 0)
                {
                    gotResult = true;
                }
            } while (gotResult);

            // Runs once over the collected list, after paging has finished.
            foreach (Order order in l)
            {
                AutoOrderBooking.FixCustomerLastname(order);
            }

            return l;
        }

        private JObject JGetInvoices(int page = 1)
        {
            string reqBody = "";
            // The template lists every filter field. Only currency, document types, the issue-date
            // window and payment status are filled in below; the rest stay null or false.
            JObject j = JObject.Parse("{\"accountingMonth\":null,\"querySearch\":null,\"currency\":\"\",\"contractorId\":null,\"amountStart\":null,\"amountEnd\":null,\"operation\":null,\"eventStart\":{\"type\":\"ISSUE_DATE\",\"date\":\"\"},\"eventEnd\":{\"type\":\"ISSUE_DATE\",\"date\":\"\"},\"documentTypes\":null,\"transactionType\":null,\"workflowType\":null,\"paymentMethods\":null,\"paymentStatus\":null,\"categories\":null,\"uploadType\":null,\"documentState\":null,\"bookingStatus\":null,\"status\":null,\"sfStatus\":null,\"tags\":null,\"sendmailStatus\":null,\"canceledStatus\":false,\"forwardedAccountingOffice\":null,\"splitPageNeedVerification\":false}");
            j["currency"] = base.Account.AccountCurrency;
            j["documentTypes"] = JArray.Parse("[\"DOCUMENT_TYPE_SALE\",\"DOCUMENT_TYPE_FV_SALES_CORRECTION\",\"EXT_SALE_INVOICE\",\"EXT_SALE_INVOICE_CORRECTION\"]");
            j["eventStart"]["date"] = (System.DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            j["eventEnd"]["date"] = (System.DateTime.Today).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            j["paymentStatus"] = JArray.Parse("[\"NOTPAID\"]");
            reqBody = j.ToString(Formatting.None);
            // Results are sorted by id, descending. The caller supplies the page number, starting
            // at 1.
            return JObject.Parse(DoPOST(string.Format("{0}/document-advance-search?limit={1}&page={2}&sort=id&direction=DESC", TrimAPIUrl(), RESULT_LIMIT, page), reqBody));
        }

        private bool JAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            JArray ja = null;
            string reqBody = "";

            // Reads the invoice's settlements, using the Order Id that GetOrders took from the
            // invoice's id.
            ja = JArray.Parse(DoGET(TrimAPIUrl() + "/document/" + order.Id + "/settlements"));
            // A payment is posted only when the invoice has exactly one settlement. Zero or
            // several settlements return false without any POST.
            if (ja.Count == 1)
            {
                var j = ja[0].Value<JObject>();
                // The state comparison ignores case, but only the API's currency name is
                // upper-cased. AccountCurrency is compared as it is, so a lower-case account
                // currency never matches.
                if (j["state"].Value<string>().ToUpper() == "NOTPAID" &&
                    j["currency"]["name"].Value<string>().ToUpper() == this.Account.AccountCurrency)
                {
                    int settlementId = j["id"].Value<int>();
                    int currencyId = j["currency"]["id"].Value<int>();
                    decimal remained = j["remained"].Value<decimal>();
                    decimal orderValue = j["value"].Value<decimal>();
                    decimal valuePaid = j["valuePaid"].Value<decimal>();
                    string managedBankAccountNumber = j["accountNumber"].Value<string>();

                    JObject acceptData = JObject.Parse("{\"payments\":[{\"settlementId\":null,\"paymentMethod\":\"TRANSFER\",\"operationDate\":null,\"dateExchangeRate\":null,\"currency\":null,\"amount\":null,\"accountNumberContractor\":\"\",\"accountNumberCompany\":\"\"}]}");
                    acceptData["payments"][0]["settlementId"] = settlementId;
                    // The transaction's booking date serves as both the operation date and the
                    // exchange-rate date.
                    acceptData["payments"][0]["operationDate"] = transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    acceptData["payments"][0]["dateExchangeRate"] = transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    acceptData["payments"][0]["currency"] = currencyId;
                    // Books the amount paid, not the settlement's remaining amount. An
                    // under- or over-payment is recorded as received.
                    acceptData["payments"][0]["amount"] = amount;
                    // Spaces are removed from the company account number, so a grouped number is
                    // sent as one run of characters.
                    acceptData["payments"][0]["accountNumberCompany"] = managedBankAccountNumber.Replace(" ", "");
                    reqBody = acceptData.ToString(Formatting.None);

                    // The response body is ignored; reaching the next line counts as success.
                    DoPOST(TrimAPIUrl() + "/settlements/multi-payments", reqBody);

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns JAddInvoicePayment's result: true once a payment has been posted, false when the
        /// settlement checks did not pass.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool r = false;

            if (BookingRules.MarkTransactionAsPaid == true)
            {
                r = JAddInvoicePayment(order, transaction, amount);
            }
            else
            {
                r = JAddInvoicePayment(order, transaction, amount);
            }

            return r;
        }

        /// <summary>
        /// Has no effect for this booking system.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Has no effect for this booking system; no history entry is written.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }

    } // class
} // namespace
