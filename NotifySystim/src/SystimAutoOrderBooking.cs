/*
 * Reads unpaid sales and purchase invoices from the Systim.pl JSON API and posts bank payments
 * back to it, using the base class's DoGET and DoPOST. GetOrders and TestConnectivity each log in
 * first. LoginIn stores a token that CreateRequest appends to every later request except the login
 * itself. GetOrders lists invoices from the last BookingPeriodInDays days, keeps those with
 * nothing paid and an allowed number prefix, and maps each to an Order whose Id is the Systim
 * invoice id. UpdateReceivedPaymentData posts a payment against that id, and
 * AddUnrecognizedPayment posts one tied to no invoice.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction.Extensions;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;


namespace dorvaRel
{
    public class SystimAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Empty until LoginIn succeeds; while it is empty, CreateRequest adds no token.
        /// </summary>
        protected string _accessToken = "";

        public SystimAutoOrderBooking()
        {            
            _APIUrl = "https://nazwa_konta.systim.pl/jsonAPI.php";
        }

        public override string BookingSystem { get => "Systim.pl"; }

        private void LoginIn()
        {
            // Login and password are URL-encoded into the query. A non-zero error.code throws with
            // the API message, so callers stop before any listing request. On success the new
            // token replaces any earlier one.
            JObject result = JObject.Parse(DoGET("?act=login&login=" + UrlEncode(_login) + "&pass=" + UrlEncode(_password)));
            if (result["error"]["code"].Value<int>() != 0)
                throw new Exception(BookingSystem + ": błąd logowana: " + result["error"]["message"].ToString());
            _accessToken = result["result"]["token"].Value<string>();
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            // Every relative url passed here starts with a query such as ?act=listCurrencies, so
            // the token joins it with &, giving _APIUrl + "?act=listCurrencies&token=abc". The
            // login request is left out, so an earlier token is never sent with it.
            string url2 = _APIUrl + url;
            if (!string.IsNullOrEmpty(_accessToken) && !url.Contains("act=login"))
                url2 += "&token=" + _accessToken;

            HttpWebRequest request = base.CreateRequest(url2);
            // The form content type matches the key=value bodies that the payment methods post.
            request.ContentType = "application/x-www-form-urlencoded";
            return request;
        }

        public override bool TestConnectivity()
        {
            // LoginIn sits outside the try, so a login failure goes to the caller rather than to
            // the message box. A non-zero error.code or an unparsable reply is shown to the user,
            // and the method then returns false.
            this.LoginIn();
            string result = DoGET("?act=listCurrencies");
            try
            {    
                JObject response = JObject.Parse(result);
                if (response["error"]["code"].Value<int>() == 0)
                    return true;
                else
                    throw new Exception("Systim: błąd: " + response["error"]["message"].ToString());
            }
            catch (Exception ex)
            {
                Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }
            return false;
        }

        public override List<Order> GetOrders()
        {
            this.LoginIn();

            List<Order> res = new List<Order>();

            #region Sell Invoices

            JObject invoices = JGetSellInvoices();
            Logger.LogMsg($"Pobieranie faktur sprzedaży z okresu {BookingRules.BookingPeriodInDays} dni.");
            // The result must be a JSON object keyed by invoice id. If it is missing or of another
            // type, sales invoices are skipped and no error is raised.
            if (invoices["result"] != null && invoices["result"].Type == JTokenType.Object)
            {
                List<Order> orders = new List<Order>();
                // Only invoices with zaplacono equal to zero are kept. Any partly or fully paid
                // invoice is skipped, so a payment is never matched against one. The parse here
                // uses the invariant culture, like the amount parse below it.
                foreach (JProperty item in invoices["result"].Value<JObject>().Properties().ToArray())
                {
                    try
                    {
                        if (decimal.Parse( item.Value["zaplacono"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat) != 0.0M)//do rozliczenia
                            continue;
                        // Id takes the property name, which is later sent as id_faktury.
                        // data_wystawienia must match yyyy-MM-dd exactly or ParseExact throws. A
                        // missing ksef_number becomes an empty string, and kontrahent fills all
                        // three customer name fields.
                        Order order = new Order
                        {
                            Id = item.Name,
                            CreateDate = DateTime.ParseExact(item.Value["data_wystawienia"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = item.Value["pelny_numer"].ToString(),
                            OrderNumberAlternative = item.Value["numer_faktury"].ToString(),
                            OrderInvoiceNumber = item.Value["numer_faktury"].ToString(),
                            OrderInvoiceKSeFNumber = (item.Value["ksef_number"]?.Value<string>()) ?? "",
                            Customer = item.Value["kontrahent"].ToString(),
                            CustomerCompany = item.Value["kontrahent"].ToString(),
                            CustomerEmail = "",
                            CustomerLastname = item.Value["kontrahent"].ToString(),
                            OrderComment = "",
                            OrderItem = "",
                            OrderStatus = "",
                            OrderValue = decimal.Parse(item.Value["kwota_brutto"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                            DeliveryNumber = "",
                            PayOnDelivery = false,
                        };

                        if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                            orders.Add(order);
                    }
                    catch (Exception ex)
                    {
                        // One bad invoice aborts the whole GetOrders call. The raw JSON of that
                        // invoice is added to the message to show which record failed.
                        throw new Exception("Wystąpił błąd podczas pobierania faktur: " + ex.Message + ".\r\nDane:\r\n" + item.ToString(Newtonsoft.Json.Formatting.None));
                    }

                }

                res.AddRange(orders);
            }
            #endregion

            #region Purch Invoices

            // Purchase invoices go through the same checks, filter and mapping, except that
            // CreateDate comes from data_dokumentu instead of data_wystawienia.
            JObject p_invoices = JGetPurchInvoices();
            if (p_invoices["result"] != null && p_invoices["result"].Type == JTokenType.Object)
            {
                List<Order> orders = new List<Order>();
                foreach (JProperty item in p_invoices["result"].Value<JObject>().Properties().ToArray())
                {
                    try
                    {
                        // The same unpaid-only rule as for sales invoices: a non-zero zaplacono
                        // skips the invoice.
                        if (decimal.Parse(item.Value["zaplacono"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat) != 0.0M)//do rozliczenia
                            continue;
                        Order order = new Order
                        {
                            Id = item.Name,
                            CreateDate = DateTime.ParseExact(item.Value["data_dokumentu"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = item.Value["pelny_numer"].ToString(),
                            OrderNumberAlternative = item.Value["numer_faktury"].ToString(),
                            OrderInvoiceNumber = item.Value["numer_faktury"].ToString(),
                            OrderInvoiceKSeFNumber = (item.Value["ksef_number"]?.Value<string>()) ?? "",
                            Customer = item.Value["kontrahent"].ToString(),
                            CustomerCompany = item.Value["kontrahent"].ToString(),
                            CustomerEmail = "",
                            CustomerLastname = item.Value["kontrahent"].ToString(),
                            OrderComment = "",
                            OrderItem = "",
                            OrderStatus = "",
                            OrderValue = decimal.Parse(item.Value["kwota_brutto"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                            DeliveryNumber = "",
                            PayOnDelivery = false,
                        };

                        if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                            orders.Add(order);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wystąpił błąd podczas pobierania faktur: " + ex.Message + ".\r\nDane:\r\n" + item.ToString(Newtonsoft.Json.Formatting.None));
                    }

                }

                res.AddRange(orders);
            }
            #endregion

            Logger.LogMsg($"Pobieranie faktur zakupu z okresu {BookingRules.BookingPeriodInDays} dni.");

            Logger.LogMsg($"Lista faktur sprzedaży / zakupu z okresu {BookingRules.BookingPeriodInDays} dni: {res.Count} pozycji.");
            // FixCustomerLastname runs on every order from both lists after they are merged.
            foreach (Order o in res)
            {
                AutoOrderBooking.FixCustomerLastname(o);
            }

            return res;
        }

        /// <summary>
        /// Builds the same date range as the two methods below, but uses the listInvoices action.
        /// </summary>
        private JObject JGetInvoices()
        {
            string queryFormat = "?act=listInvoices&data_wystawienia_od={0}&data_wystawienia_do={1}";
            string query = string.Format(queryFormat, DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            string result = DoGET(query);
            return JObject.Parse(result);
        }

        /// <summary>
        /// The range runs from BookingPeriodInDays days before today up to today, both written as
        /// yyyy-MM-dd in the invariant culture. With 7 days and today as day D, it covers D-7
        /// through D.
        /// </summary>
        private JObject JGetSellInvoices()
        {
            string queryFormat = "?act=listSellInvoices&data_wystawienia_od={0}&data_wystawienia_do={1}";
            string query = string.Format(queryFormat, DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            string result = DoGET(query);
            return JObject.Parse(result);
        }

        private JObject JGetPurchInvoices()
        {
            // Purchase invoices are filtered by the same data_wystawienia parameters, although
            // their dates are read from data_dokumentu.
            string queryFormat = "?act=listPurchInvoices&data_wystawienia_od={0}&data_wystawienia_do={1}";
            string query = string.Format(queryFormat, DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            string result = DoGET(query);
            return JObject.Parse(result);
        }

        /// <summary>
        /// Posts a payment linked to no invoice. The sender name and the title are URL-encoded. The
        /// title falls back to the single-line description when the payment details are empty.
        /// </summary>
        private bool JAddPayment(ITransaction.ITransaction transaction)
        {
            string authorName = transaction.GetPartnerName();
            string msg = transaction.TransactionPaymentDetails;
            if (string.IsNullOrEmpty(msg))
                msg = transaction.GetSingleLineDescription();//dla Komfortu
            // The amount is sent unsigned with a comma as decimal separator, so -123.45 becomes
            // "123,45". dotyczy is 0 for a positive transaction and 1 for zero or negative, rodzaj
            // is fixed at 1, and the partner account number is sent without encoding.
            string par = $"kwota={ Math.Abs(transaction.TransactionAmount).ToString(CultureInfo.InvariantCulture).Replace(".", ",")}&data_wplaty={transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}&rodzaj=1&dotyczy={(transaction.TransactionAmount > 0 ? "0" : "1")}&rachunek_nadawcy={transaction.TransactionPartnerAccountNoVirtual}&&nadawca={UrlEncode(authorName)}&tytul={UrlEncode(msg)}";
            string result = DoPOST("?act=addPayment", par);
            var ret = JObject.Parse(result)["error"]["code"].Value<int>();
            bool succeed = ret == 0;
            if (!succeed)
            {
                // The whole raw response is logged so that the API's error text is kept.
                Logger.LogMsg(result, true);
            }
            return succeed;

        }

        /// <summary>
        /// amount comes from the caller and can differ from the transaction amount, but dotyczy
        /// still follows the sign of the transaction.
        /// </summary>
        private bool JAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            string authorName = transaction.GetPartnerName();
            string msg = transaction.TransactionPaymentDetails;
            if (string.IsNullOrEmpty(msg))
                msg = transaction.GetSingleLineDescription();//dla Komfortu
            // This is the same payload as the unassigned payment, with the amount paid, plus
            // id_faktury from the order Id, which is the JSON property name of the invoice. A
            // failure here is returned as false without logging the response.
            string par = $"id_faktury={order.Id}&kwota={ Math.Abs(amount).ToString(CultureInfo.InvariantCulture).Replace(".", ",")}&data_wplaty={transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}&rodzaj=1&dotyczy={(transaction.TransactionAmount > 0 ? "0" : "1")}&rachunek_nadawcy={transaction.TransactionPartnerAccountNoVirtual}&&nadawca={UrlEncode(authorName)}&tytul={UrlEncode(msg)}";

            string result = DoPOST("?act=addPayment", par);

            var ret = JObject.Parse(result)["error"]["code"].Value<int>();
            return ret == 0;
        }

        
        /// <summary>
        /// The absolute amount paid is posted against the invoice.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            return JAddInvoicePayment(order, transaction, amount);
        }

        /// <summary>
        /// Returns false when the API reports a non-zero error code. In that case JAddPayment has
        /// already logged the response.
        /// </summary>
        public override bool AddUnrecognizedPayment(ITransaction.ITransaction transaction)
        {
            return JAddPayment(transaction);
        }

        /// <summary>
        /// Does nothing and sends no request to Systim.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
            //not implemented
        }
        /// <summary>
        /// Does nothing, so no history entry is written to Systim.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
            //not implemented
        }
    }
}
