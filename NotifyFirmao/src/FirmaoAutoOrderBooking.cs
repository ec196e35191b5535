/*
 * Downloads unpaid invoices from the Firmao REST API as Order objects and writes received payments
 * back to them. GetOrders pages through the transaction list with JGetInvoices, 20 records per
 * request, skips fiscal reports, and keeps only records whose type or document number passes the
 * allowed-prefix check. UpdateReceivedPaymentData re-reads a single invoice by id with
 * JGetInvoice. It then either marks it paid or posts a payment amount through a PUT request. A PUT
 * counts as successful only if its response text contains "changelog".
 */
using INotify;
using IAutoOrderBooking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Linq;
using System.Globalization;
using IAutoOrderBooking.Interface;
using ITransaction;

namespace dorvaRel
{ 
    /// <summary>
    ///  Pobieranie zamówień firmao
    /// </summary>
    public class FirmaoAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size used for both the limit and the offset in JGetInvoices; page n starts at
        /// record n * 20.
        /// </summary>
        private const int RESULT_LIMIT = 20;

        public FirmaoAutoOrderBooking()
            : base()
        {   
            _APIUrl = "https://system.firmao.pl/twojanazwa/";
        }

        public override string BookingSystem
        {
            get { return "Firmao.pl"; }
        }

        protected override HttpWebRequest CreateRequest(string url)
        {
            // Each request built here carries basic authorization and a JSON UTF-8 content type on
            // top of whatever the base class sets.
            HttpWebRequest request = base.CreateRequest(url);
            AddBasicAuthorization(request);
            request.ContentType = "application/json; charset=UTF-8";
            return request;
        }

        public override bool TestConnectivity()
        {
            // Requests a single contact only to prove the credentials and URL work; DoGET sits
            // outside the try, so its exceptions are not caught here.
            string result = DoGET(string.Format(_APIUrl.TrimEnd('/') + "/svc/v1/contacts?start=0&limit=1&sort=firstName&dir=ASC&dataFormat=MEDIUM"));
            try
            {
                // Success means the reply parses as JSON and has a "data" key; a parse error is
                // shown in a message box and yields false.
                JObject response = JObject.Parse(result);
                if (response["data"] != null)
                    return true;
            }
            catch (Exception ex) { Logger.MsgBox("Wystąpił błąd: " + ex.Message); }

            return false;
        }

        public override List<Order> GetOrders()
        {
            var retOrderList = new List<Order>();
            bool next;

            var start = 0;
            
            do
            {
                next = false;

                int totalSize = 0;
                // The page index is post-incremented, so the calls request offsets 0, 20, 40 and
                // so on.
                JArray orders = JGetInvoices(start++, out totalSize);

                var tempOrdersList = new List<Order>();
                JObject[] orderObjects = orders.Children<JObject>().ToArray();
                // Process transactions in result
                foreach (JObject o in orderObjects)
                {
                    try
                    {
                        string transactionType = o["type"].ToString();
                        // Monthly fiscal reports are not orders and are skipped before any field
                        // is read.
                        if (transactionType == "MONTH_FISCAL_REPORT")
                            continue;

                        // The customer name fills Customer, CustomerCompany and CustomerLastname.
                        // The KSeF number becomes an empty string when ksefUploadDetails is
                        // missing, is JSON null, or has no ksefNumber.
                        var ord = new Order
                        {
                            Id = o["id"].ToString(),
                            CreateDate = o["creationDate"].Value<DateTime>().Date,
                            OrderNumber = o["documentNumber"].ToString(),
                            OrderInvoiceNumber = o["documentNumber"].ToString(),
                            OrderInvoiceKSeFNumber = o["ksefUploadDetails"] == null || (o["ksefUploadDetails"].Type == JTokenType.Null) ? "" : o["ksefUploadDetails"]["ksefNumber"]?.Value<string>() ?? "", // Numer KSeF

                            Customer = o["customerName"] != null ? o["customerName"].ToString() : "",
                            CustomerCompany = o["customerName"]?.Value<string>() ?? "",
                            CustomerEmail = "",
                            CustomerLastname = o["customerName"] != null ? o["customerName"].ToString() : "",

                            OrderComment = string.Empty,

                            OrderItem = "",
                            OrderStatus = string.Empty,
                            OrderValue = o["transactionBruttoPrice"].Value<decimal>(),
                            DeliveryNumber = "",
                            PayOnDelivery = false
                        };

                        // A record is kept if either its transaction type or its document number
                        // passes the prefix check; it is dropped only when both fail.
                        if (!AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(transactionType, BookingRules.AllowedOrderNumberPrefixes) 
                            && !AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(ord.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                        {
                            continue;// Invoice number excluded
                        }

                        tempOrdersList.Add(ord);
                    }
                    catch (Exception ex)
                    {
                        // Any field error aborts the whole download and puts the raw record JSON
                        // into the message for diagnosis.
                        throw new Exception("Wystąpił błąd podczas pobierania faktur: " + ex.Message + ".\r\nDane:\r\n" + o.ToString(Formatting.None));
                    }
                }
                    
                retOrderList.AddRange(tempOrdersList);

                // Paging stops on the first empty page, counted before filtering, so a page whose
                // records were all skipped still leads to the next request.
                next = orderObjects.Length != 0;
            } while (next);

            foreach(var ord in retOrderList)
            {
                // Runs once over all pages after downloading finishes.
                AutoOrderBooking.FixCustomerLastname(ord);
            }

            return retOrderList;
        }

        /// <summary>
        /// Pobieranie danych faktury za pomocą ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private JObject JGetInvoice(string id)
        {
            // Filters the transaction list by exact id; the caller expects the match in the "data"
            // array.
            string r = DoGET(_APIUrl.TrimEnd('/') + string.Format("/svc/v1/transactions?id(eq)={0}", id));//All

            return JObject.Parse(r);
        }

        /// <summary>
        /// Pobieranie wszystkich faktur
        /// </summary>
        /// <returns></returns>
        private JArray JGetInvoices(int start, out int totalSize)
        {
            totalSize = 0;
            // The date bound is today minus BookingPeriodInDays, formatted invariantly. For
            // example, with 30 days and start 2 the query asks for offset 40, limit 20, unpaid
            // only, sorted by descending id.
            JObject jobj = JObject.Parse(DoGET(_APIUrl.TrimEnd('/') + string.Format("/svc/v1/transactions?start={1}&limit={2}&creationDate(nle)={0}T00:00:00Z&paid(eq)=false&sort=id&dir=DESC", DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), start * RESULT_LIMIT, RESULT_LIMIT)));//All
            
            // totalSize must be present in the reply, or int.Parse throws.
            totalSize = int.Parse(jobj["totalSize"].ToString());
            return (JArray)jobj["data"];
        }

        /// <summary>
        /// Dodanie płatności do faktury
        /// </summary>
        /// <param name="order"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private bool JAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        { 
            // The paid value takes the sign of the order value and the size of the amount, so
            // OrderValue -120 and amount 50 give "-50.00". A null OrderValue counts as 0, which
            // makes the value positive. The payment type is TRANSFER only for the method name
            // "Przelew".
            string json = string.Format(
@"{{
    ""paidValue"": {0},
    ""actualPaymentDate"": ""{1}"",
    ""actualPaymentType"": {2},
    ""doConversion"": {3}
}}", 
                ((decimal)((order.OrderValue ?? 0) >= 0 ? 1 : -1) * Math.Abs(amount)).ToString("0.00", CultureInfo.InvariantCulture),
                transaction.TransactionBookingDate.ToString("yyyy-MM-dd"),
                BookingRules.PaymentMethodName == "Przelew" ? "\"TRANSFER\"" : "null",
                BookingRules.CreateInvoice ? "true" : "false"
            );

            string r = DoPUT(_APIUrl.TrimEnd('/') + "/svc/v1/transactions/" + order.Id, json);

            if (r.Contains("changelog"))
                return true;

            return false;
        }
        
        /// <summary>
        /// Oznaczanie faktury jako opłaconej
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool JMarkInvoicePaid(IOrder order)
        {
            // Sends only the paid flag, with no amount; this is used for advance documents.
            string json = @"{
    ""paid"":true    
}".Trim();

            string r = DoPUT(_APIUrl.TrimEnd('/') + "/svc/v1/transactions/" + order.Id, json);

            if (r.Contains("changelog"))
                return true;

            return false;
        }

        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool ret = false;

            JArray Invoices = (JArray)((JObject)JGetInvoice(order.Id))["data"];
            // Nothing is updated, and false is returned, unless the id matches exactly one
            // transaction.
            if (Invoices.Count == 1)
            {
                // A nonzero paidValue means a payment is already recorded, so the invoice is left
                // untouched.
                var remaining = Invoices[0]["paidValue"].Value<decimal>();
                if (remaining != 0.0M)
                {
                    Logger.LogMsg($"Transakcja nr: {order.Id} - remaining = {remaining}", false);
                    return false;
                }

                var paid = Invoices[0]["paid"].Value<bool>();
                if (paid)
                {
                    Logger.LogMsg($"Transakcja nr: {order.Id} - already paid = {paid}", false);
                    return false;
                }

                var type = Invoices[0]["type"].ToString();
                // Advance invoices and advance proformas are just flagged as paid; every other
                // type gets the payment amount posted.
                if (type == "ADVANCE_INVOICE" || type == "ADVANCE_PROFORMA")
                    ret = JMarkInvoicePaid(order);
                else
                    ret = JAddInvoicePayment(order, transaction, amount);
            }
            return ret;
        }

        /// <summary>
        /// Empty body: no delivery-cost overpayment is sent to Firmao.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Empty body: no history entry is written to Firmao.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
