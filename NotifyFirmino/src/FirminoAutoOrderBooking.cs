/*
 * Connects the payment-booking framework to a REST invoicing API through JSON POST requests. Each
 * request built through CreateRequest gets basic authorization and a JSON content type.
 * ParseResponseBody turns a reply that reports failure into an exception. A recorded payment is
 * settled by posting the order's Id to the payoff endpoint, and the delivery-cost and history
 * steps are left empty. TestConnectivity runs a one-row customer search to check that the URL and
 * credentials work.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Globalization;
using ITransaction;
using IAutoOrderBooking.Interface;
using IAutoOrderBooking;

namespace dorvaRel
{
    public class FirminoAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size sent with each invoice search, so one page returns at most 50 rows.
        /// </summary>
        private const int RESULT_LIMIT = 50;
        public FirminoAutoOrderBooking()
        {
            _APIUrl = "https://app.firmino.pl/app/services/rest/api/";
        }
        public override string BookingSystem
        {
            get { return "Firmino.pl"; }
        }
        protected override HttpWebRequest CreateRequest(string url)
        {
            var request = base.CreateRequest(url);

            // Each request carries basic authorization, and the content type matches the JSON
            // bodies posted below.
            AddBasicAuthorization(request);

            request.ContentType = "application/json";

            return request;
        }
        public override bool TestConnectivity()
        {
            // Page 1 with size 1 keeps the check to at most one row.
            string body = "{\"page\":1,\"size\":1,\"text\":\"TEST\",\"filters\":[]}";
            string result = DoPOST(_APIUrl.TrimEnd('/') + "/customers/find", body);
            try {
                JObject root = JObject.Parse(result);
                // The call got through but was rejected: its response part is shown to the user
                // and the check returns false.
                if (!root["success"].Value<bool>())
                {
                    Logger.MsgBox("Błąd: " + root["response"].ToString(Formatting.None));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception from posting or parsing is shown to the user, and the method falls
                // through to false.
                Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }
            return false;
        }
        protected override string ParseResponseBody(string responseBody)
        {
            JToken root = JToken.Parse(responseBody);

            // Only an explicit success of false counts as an error; a body with no success field
            // is returned unchanged.
            if (root["success"] != null && !root["success"].Value<bool>())
            {
                throw new Exception("Wystąpił błąd API.\r\nDane:\r\n" + responseBody);
            }
            else
            {
                return responseBody;
            }
        }
        private JObject JGetInvoices(string documentState, int page = 1)
        {
            // The window runs from BookingPeriodInDays before today up to today; a value of 14
            // gives a start date fourteen days before today.
            string dateMin = DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); 
            string dateMax = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); 
            // Doubled braces are literal JSON braces for String.Format, and the filters narrow
            // results to normal documents of type fas in the given documentState.
            string body = String.Format(
                "{{\"page\":{0},\"size\":{1},\"text\":\"\",\"filters\":[{{\"name\":\"fromDate\",\"value\":\"{2}\"}},{{\"name\":\"toDate\",\"value\":\"{3}\"}},{{\"name\":\"documentState\",\"value\":\"{4}\"}},{{\"name\":\"documentFunction\",\"value\":\"normal\"}},{{\"name\":\"documentType\",\"value\":\"fas\"}}]}}",
                page, RESULT_LIMIT, dateMin, dateMax, documentState);
            return JObject.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/sale-documents/find", body));
        }
        private bool JAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction)
        {
            // Only the order Id goes in the path and the body is empty, so no amount is sent.
            string result = DoPOST(_APIUrl.TrimEnd('/') + "/sale-documents/payoff/" + order.Id, "");
            JObject root = JObject.Parse(result);
            return root["success"].Value<bool>();
        }
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            return JAddInvoicePayment(order, transaction);
        }
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            //no additional payments - amount updated in invoice
        }
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            //no additional history log - payment processed
        }
    }
}
