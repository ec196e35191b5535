/*
 * Adapts the invoice service's REST API to the AutoOrderBookingWeb engine. Unpaid invoices are
 * turned into Order objects for matching against transactions, and a matched invoice is marked
 * paid with a PUT. Authentication is lazy: CreateRequest logs in when no token is held and sends
 * the token as the Authorization header. Any WebException clears the token, so the next request
 * logs in again. GetOrders closes the current session first, so each fetch begins with a fresh
 * login. The delivery-cost and history hooks do nothing.
 */
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace dorvaRel
{
    public class TaxxoAutoOrderBooking : AutoOrderBookingWeb
    {
        public override string BookingSystem => "Taxxo.pl";
        /// <summary>
        /// An empty string means no session. StartSession, CloseSession and HandleWebException all
        /// reset it.
        /// </summary>
        protected string _sessionToken = "";

        protected override void StartSession()
        {
            // The token is cleared first, so a failed login leaves no stale token, and the login
            // request itself carries no Authorization header.
            _sessionToken = "";

            // The body is the trimmed API key written as a JSON string literal; for example, the
            // key abc is sent as "abc" including the quotes.
            var resStr = DoPOST($"{_APIUrl.TrimEnd('/')}/api/public/authenticate", $"\"{_APIKey.Trim()}\"");
            var res = JObject.Parse(resStr);

            _sessionToken = res["Data"].Value<string>( ) ?? "";
        }
        protected override void CloseSession()
        {
            // Logout is sent only while a token is held. The finally block clears the token even
            // when the logout call or parse throws, and the exception still propagates.
            try
            {
                if (!string.IsNullOrEmpty(_sessionToken))
                {
                    var resStr = DoGET($"{_APIUrl.TrimEnd('/')}/api/public/logout");
                    var res = JObject.Parse(resStr);
                }
            }
            finally
            {
                _sessionToken = "";
            }
        }

        protected override HttpWebRequest CreateRequest(string url)
        {

            // The authenticate URL is excluded so the login request itself never triggers another
            // login.
            if (string.IsNullOrEmpty(_sessionToken) && !url.Contains("api/public/authenticate"))
                StartSession();


            var req = base.CreateRequest(url);

            // Every request is labelled as JSON, GETs included.
            req.ContentType = "application/json";

            if (!string.IsNullOrEmpty(_sessionToken))
                req.Headers.Add("Authorization", _sessionToken);

            return req;
        }
        protected override void HandleWebException(WebException ex, HttpWebRequest req, string resDetails)
        {
            // Any HTTP failure discards the token, forcing a new login on the next CreateRequest;
            // the base handler then runs as usual.
            _sessionToken = "";

            base.HandleWebException(ex, req, resDetails);
        }

        public override bool TestConnectivity()
        {
            try
            {
                // Returns true only when the response flag IsStatusOK is true. A false flag shows
                // the raw response, and an exception from the request or the parse shows its
                // message; both cases return false.
                var resStr = DoGET($"{_APIUrl.TrimEnd('/')}/api/public/contextinfo");
                var res = JObject.Parse(resStr);

                if (res["IsStatusOK"].Value<bool>())
                {
                    return true;
                }
                else
                {
                    Logger.MsgBox($"Niepoprawna odpowiedź z serwera.\r\nDane:\r\n{resStr}");
                }
            }
            catch (Exception ex)
            {
                Logger.MsgBox($"Wystąpił błąd: {ex.Message}");
            }

            return false;
        }


        /// <summary>
        /// Pobieranie listy faktur
        /// </summary>
        /// <returns></returns>
        public override List<Order> GetOrders()
        {
            // Dropping the session here makes the invoice fetch below start with a fresh login.
            CloseSession();

            var ret = new List<Order>();

            var repeat = false;

            int page = 1;
            do
            {
                repeat = false;

                var jOrders = JGetInvoices( page++ );

                var retPage = new List<Order>();

                foreach (var jOrder in jOrders)
                {
                    try
                    {

                        // The selling date must be exactly yyyy-MM-dd. A parse failure falls into
                        // the catch below, which rethrows and aborts the whole fetch.
                        var invoiceDate = DateTime.ParseExact(jOrder["General"]["SellingDate"].Value<string>(), "yyyy-MM-dd", CultureInfo.InvariantCulture);

                        var minDate = DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays);
                        if (invoiceDate < minDate)
                            continue;

                        // Czy faktura opłacona
                        var invoiceTotalGrossAmount = jOrder["Summary"]["TotalGross"].Value<decimal>( );
                        var paidAmount = jOrder["PaymentDetails"]["PaidAmount"].Value<decimal>( );
                        // The outstanding amount becomes OrderValue. For example, a gross total of
                        // 123.00 with 23.00 already paid gives 100.00 to match against a
                        // transaction.
                        var restAmount = invoiceTotalGrossAmount - paidAmount;

                        // Filtr
                        if (jOrder["PaymentDetails"]["PaidAmountForNow"].Value<decimal>( ) >= invoiceTotalGrossAmount)
                            continue;

                        var currency = jOrder["CurrencyDetails"]["Currency"].Value<string>( );
                        // Filtr
                        if (currency.ToUpper( ) != "PLN")
                            continue;

                        // BuyerName fills Customer, CustomerLastname and CustomerCompany alike, so
                        // name-based rules can match whether the buyer is a person or a company.
                        // Id is the value later used in the setAsPaid URL.
                        var order = new Order
                        {
                            Id = jOrder["InvoiceId"].Value<int>( ).ToString( ),
                            OrderItem = "",
                            CreateDate = invoiceDate,

                            Customer = jOrder["BuyerDetails"]["BuyerName"].Value<string>( ) ?? "",    // for osoba fizyczna
                            CustomerLastname = jOrder["BuyerDetails"]["BuyerName"].Value<string>( ) ?? "",    // for osoba fizyczna
                            CustomerCompany = jOrder["BuyerDetails"]["BuyerName"].Value<string>( ) ?? "",    // for firma
                            CustomerEmail = jOrder["BuyerDetails"]["BuyerEmail"].Value<string>( ) ?? "",

                            OrderNumber = jOrder["General"]["Number"].Value<string>( ) ?? "",
                            OrderNumberAlternative = "",

                            OrderInvoiceNumber = jOrder["General"]["Number"].Value<string>( ) ?? "",
                            OrderInvoiceKSeFNumber = jOrder["KSeFDetails"]["KSeFNumber"]?.Value<string>( ) ?? "",

                            OrderValue = restAmount,

                            PayOnDelivery = false
                        };

                        // Only invoices whose number passes the allowed-prefix rule are kept.
                        if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                        {
                            retPage.Add(order);
                        }
                    }
                    catch (Exception ex)
                    {
                        // One malformed invoice aborts the whole list; the message includes that
                        // invoice as compact JSON.
                        throw new Exception($"Wystąpił błąd podczas pobierania faktur: {ex.Message}.\r\nDane:\r\n{jOrder.ToString( Newtonsoft.Json.Formatting.None )}");
                    }
                }

                ret.AddRange(retPage);

                repeat = false;
            }
            while (repeat);


            foreach (var order in ret)
            {
                // Each kept order is passed to FixCustomerLastname after the whole list is built.
                AutoOrderBooking.FixCustomerLastname(order);
            }

            return ret;
        }
        const int RESULT_LIMIT = 20;
        private JArray JGetInvoices(int page = 1)
        {
            var resStr = DoGET($"{_APIUrl.TrimEnd('/')}/api/public/invoices/unpaid?proformMode=1");
            var res = JObject.Parse(resStr);
            // The Data field is cast to a JArray, and the cast throws if it holds anything else.
            return (JArray)res["Data"];
        }


        private bool JMarkInvoiceAsPaid(IOrder order, ITransaction.ITransaction transaction)
        {
            // Sends a PUT with an empty body, using the transaction's booking date in invariant
            // yyyy-MM-dd form as the settlement date. It returns true only when the response
            // Status is 0.
            var resStr = DoPUT($"{_APIUrl.TrimEnd('/')}/api/public/invoice/{order.Id}/setAsPaid?lastSettlementDate={transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}", "");
            var res = JObject.Parse(resStr);
            if (res["Status"].Value<int>( ) == 0)
                return true;
            else
                return false;
        }


        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // Marks the whole invoice paid; the result reflects only the server's Status value.
            return JMarkInvoiceAsPaid(order, transaction);
        }


        /// <summary>
        /// Does nothing; no delivery-cost adjustment is sent to the server.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Does nothing; no history entry is written.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }

}
