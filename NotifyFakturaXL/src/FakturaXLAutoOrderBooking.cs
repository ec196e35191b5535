/*
 * Links payment matching to an invoicing service's XML API. Every request is a small XML template
 * filled with the API token and parameters, then sent with DoPOST to an endpoint under _APIUrl.
 * GetOrders pages through the invoice list for the booking period and turns each qualifying
 * invoice into an Order whose value is the amount still unpaid. UpdateReceivedPaymentData re-reads
 * one invoice by Id and, if its status still allows it, posts a payment record for the matched
 * transaction. ParseResponseBody turns the service's listed error codes into exceptions.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace dorvaRel
{
    /// <summary>
    /// Needs _APIUrl, _APIKey, BookingRules and Logger set before any request; NotifyFakturaXL.Init
    /// assigns the last two and calls SetConnecivity for the API values.
    /// </summary>
    public class FakturaXLAutoOrderBooking : AutoOrderBookingWeb
    {
        public override string BookingSystem => "FakturaXL.pl";

        /// <summary>
        /// Sent as na_stronie in list requests; GetOrders keeps requesting pages of this size until
        /// the page count reported by the service is passed.
        /// </summary>
        private const Int32 RESULT_LIMIT = 500;

        protected override void DoRequestLatency()
        {
            // Pauses for the value _r.Next returns between 5000 and 6000, in milliseconds, spacing
            // consecutive calls to the service.
            Thread.Sleep(_r.Next(5000, 6000));
        }

        /// <summary>
        /// Returns the body unchanged unless its root is dokument with a kod child holding one of
        /// the five listed codes, which throw instead. Other roots, a missing kod and unlisted
        /// codes all pass through. The body must be well-formed XML, or XDocument.Parse throws
        /// first.
        /// </summary>
        protected override string ParseResponseBody(string responseBody)
        {
            // http://www.fakturaxl.pl/api-info#errors
            XDocument x = XDocument.Parse(responseBody);
            if (x.Root.Name == "dokument")
            {
                XElement codeE = x.Root.Element("kod");
                if (codeE != null)
                {
                    switch (codeE.Value)
                    {
                        case "2":
                            throw new Exception("Przekroczono dozwoloną liczbę zapytań");
                        case "3":
                            throw new Exception("Nie istnieje taki api token");
                        case "28":
                            throw new Exception("Maksymalny zakres dat do 31 dni");
                        case "70":
                            throw new Exception("Klucz API został zablokowany");
                        case "900":
                            throw new Exception("Trwają prace konserwacyjne");
                        // An unlisted code is not treated as an error here, so the caller receives
                        // the body as is.
                        default:
                            break;
                    }
                }
            }

            return responseBody;
        }

        /// <summary>
        /// Checks the URL and token with a one-item, page-1 list request dated tomorrow. A
        /// dokumenty root counts as success even when it lists nothing. A parse failure or a
        /// different root is shown through Logger.MsgBox and returns false. Exceptions from DoPOST
        /// itself occur before the try block and reach the caller.
        /// </summary>
        public override bool TestConnectivity()
        {
            string dateFrom = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string dateTo = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            XDocument x = XDocument.Parse(@"
<dokument>
  <data_od></data_od>
  <data_do></data_do>
  <api_token></api_token>
  <strona></strona>
  <na_stronie></na_stronie>
</dokument>
");
            x.Root.Element("data_od").SetValue(dateFrom);
            x.Root.Element("data_do").SetValue(dateTo);
            x.Root.Element("strona").SetValue(1);
            x.Root.Element("na_stronie").SetValue(1);
            x.Root.Element("api_token").SetValue(_APIKey);
            // DisableFormatting sends the body on one line, without the template's indentation.
            string xB = x.ToString(SaveOptions.DisableFormatting);

            string response = DoPOST(_APIUrl.TrimEnd('/') + "/api/lista_dokumentow.php", xB);
            try
            {
                XDocument xR = XDocument.Parse(response);
                if (xR.Root.Name == "dokumenty")
                {
                    return true;
                }
                else
                {
                    throw new Exception("Niepoprawna odpowiedź z serwera:\r\n" + response);
                }
            }
            catch (Exception ex)
            {
                Logger.MsgBox("Wystąpił błąd: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Collects unpaid invoices from every page of the booking period, skipping invoices whose
        /// status or type is not accepted or whose number fails the allowed-prefix rule. Any parse
        /// error aborts the whole call with an exception, so no partial list is returned.
        /// </summary>
        public override List<Order> GetOrders()
        {
            List<Order> orders = new List<Order>();

            bool nextPage = false;
            int currentPage = 1;
            int pageCount = 0;
            do
            {
                nextPage = false;

                // Post-increment: page 1 is requested while currentPage becomes 2, so after each
                // request currentPage names the next page.
                XDocument xResponse = XGetInvoices(currentPage++);
                try
                {
                    // A missing paginacja or wszystkie_strony element throws here and is wrapped
                    // by the outer catch together with the whole response.
                    pageCount = int.Parse(xResponse.Root.Element("paginacja").Element("wszystkie_strony").Value);

                    List<Order> pageOrders = new List<Order>();
                    XElement[] children = xResponse.Root.Elements("dokument").ToArray();
                    foreach (XElement xDocument in children) try
                        {
                            // NumberStyles.Any with the invariant format reads a dot as the
                            // decimal separator and also accepts signs, spaces and thousands
                            // separators.
                            decimal valueTotal = decimal.Parse(xDocument.Element("wartosc_brutto").Value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            decimal valueOverpaid = decimal.Parse(xDocument.Element("kwota_oplacona").Value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
                            // The amount still due becomes the order value. For example,
                            // wartosc_brutto 123.45 with kwota_oplacona 23.45 gives 100.00; a
                            // fully paid invoice gives 0.
                            decimal valueToBeOverpaid = valueTotal - valueOverpaid;

                            string documentStatus = xDocument.Element("status").Value;
                            // Only status values 0 and 1 are kept; any other invoice is skipped
                            // without error.
                            if (documentStatus != "0" && documentStatus != "1")
                                continue;

                            string documentType = xDocument.Element("typ_faktury").Value;
                            // Only invoice types 0, 1, 2 and 6 are kept.
                            if (documentType != "0" && documentType != "1" && documentType != "6" && documentType != "2")
                                continue;

                            // The invoice number fills both OrderNumber and OrderInvoiceNumber,
                            // and the short recipient name fills the customer fields. The KSeF
                            // number defaults to an empty string when absent, but a missing id,
                            // date, number or name element throws.
                            Order order = new Order()
                            {
                                Id = xDocument.Element("id").Value,
                                CreateDate = DateTime.ParseExact(xDocument.Element("data_wystawienia").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                                OrderNumber = xDocument.Element("numer_faktury").Value,
                                OrderInvoiceNumber = xDocument.Element("numer_faktury").Value,
                                OrderInvoiceKSeFNumber = xDocument?.Element("ksef")?.Element("numer_ksef")?.Value ?? "",
                                Customer = xDocument.Element("nazwa_skrocona_odbiorcy").Value,
                                CustomerCompany = xDocument?.Element("nazwa_skrocona_odbiorcy")?.Value ?? "",
                                CustomerEmail = "",
                                CustomerLastname = xDocument.Element("nazwa_skrocona_odbiorcy").Value,
                                OrderComment = "",
                                OrderItem = "",
                                OrderStatus = documentStatus,
                                OrderValue = valueToBeOverpaid,
                                DeliveryNumber = "",
                                PayOnDelivery = false
                            };

                            // The prefix check is applied to the invoice number, using the
                            // AllowedOrderNumberPrefixes rule.
                            if (AutoOrderBooking.CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                            {
                                pageOrders.Add(order);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Wraps the error with the offending invoice XML. The outer catch then
                            // wraps it again with the page response, ending the fetch.
                            throw new Exception(String.Format("Wystąpił błąd podczas dekodowania informacji o fakturze:\r\n{0}\r\nDane:\r\n{1}", ex.Message, xDocument));
                        }

                    orders.AddRange(pageOrders);

                    // Example: wszystkie_strony is 3. After page 3, currentPage is 4, which is
                    // greater than 3, so the loop breaks. An empty page also stops paging, because
                    // nextPage stays false.
                    if (currentPage > pageCount)
                    {
                        break;
                    }
                    else if (children.Length > 0)
                    {
                        nextPage = true;
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows so the caller gets no orders at all when any page or invoice fails.
                    // currentPage already points past the page that was requested.
                    throw new Exception(String.Format("Wystąpił błąd podczas pobierania listy faktur (page={0}):\r\n{1}\r\nDane:\r\n{2}", currentPage, ex.Message, xResponse));
                }
            } while (nextPage);

            // Uzupełnienie nazwiska na podstawie firmy
            foreach (Order order in orders)
            {
                // Runs once over all collected orders, after paging has finished.
                AutoOrderBooking.FixCustomerLastname(order);
            }

            return orders;
        }

        /// <summary>
        /// Fetches one invoice by its service Id. The caller reads status and kwota_oplacona from
        /// the returned root.
        /// </summary>
        private XDocument XGetInvoice(string id)
        {
            XDocument x = XDocument.Parse(@"
<dokument>
  <dokument_id></dokument_id>
  <api_token></api_token>
</dokument>
");
            x.Root.Element("dokument_id").SetValue(id);
            x.Root.Element("api_token").SetValue(_APIKey);
            string xB = x.ToString(SaveOptions.DisableFormatting);

            return XDocument.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/api/dokument_odczytaj.php", xB));
        }

        private XDocument XGetInvoices(int page = 1)
        {
            // Example: with BookingPeriodInDays 30, data_od is today minus 30 days and data_do is
            // today, both as yyyy-MM-dd in invariant culture.
            string dateFrom = DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string dateTo = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            XDocument x = XDocument.Parse(@"
<dokument>
  <data_od></data_od>
  <data_do></data_do>
  <api_token></api_token>
  <strona></strona>
  <na_stronie></na_stronie>
</dokument>
");
            x.Root.Element("data_od").SetValue(dateFrom);
            x.Root.Element("data_do").SetValue(dateTo);
            x.Root.Element("strona").SetValue(page);
            x.Root.Element("na_stronie").SetValue(RESULT_LIMIT);
            x.Root.Element("api_token").SetValue(_APIKey);
            string xB = x.ToString(SaveOptions.DisableFormatting);

            return XDocument.Parse(DoPOST(_APIUrl.TrimEnd('/') + "/api/lista_dokumentow.php", xB));
        }

        /// <summary>
        /// Adds one bank-transfer payment to the invoice through the edit endpoint and reports
        /// whether the response mentions kwota_oplacona.
        /// </summary>
        private Boolean XAddInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            XDocument x = XDocument.Parse(@"
<dokument>
    <api_token></api_token>
    <dokument_id></dokument_id>

    <dodaj_wplate>
        <kwota_oplacona></kwota_oplacona>
        <rodzaj_platnosci></rodzaj_platnosci>
        <data_oplacenia></data_oplacenia>
    </dodaj_wplate> 

</dokument> ");
            x.Root.Element("api_token").SetValue(_APIKey);
            x.Root.Element("dokument_id").SetValue(order.Id);
            // Two decimals with a dot, so 100.5 is sent as 100.50 whatever the machine's culture
            // is.
            x.Root.Element("dodaj_wplate").Element("kwota_oplacona").SetValue(amount.ToString("0.00", CultureInfo.InvariantCulture));
            x.Root.Element("dodaj_wplate").Element("rodzaj_platnosci").SetValue("Przelew");
            // The payment date is the bank transaction's booking date, not the current date.
            x.Root.Element("dodaj_wplate").Element("data_oplacenia").SetValue(transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            string xB = x.ToString(SaveOptions.DisableFormatting);

            string response = DoPOST(_APIUrl.TrimEnd('/') + "/api/dokument_edycja.php", xB);

            // Success is a plain substring test on the raw response text; the response is not
            // parsed here.
            if (response.Contains("kwota_oplacona"))
                return true;
            return false;
        }

        /// <summary>
        /// Re-reads the invoice first so that a status change since GetOrders is noticed. Only
        /// status 0 or 1 lets the payment be posted; otherwise the call logs and returns false
        /// without contacting the edit endpoint.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            XDocument xResponse = XGetInvoice(order.Id);
            string status = xResponse.Root.Element("status").Value;
            XElement invoiceOvepaidValue = xResponse.Root.Element("kwota_oplacona");

            if (status != "0" && status != "1")
            {
                // Logs the kwota_oplacona element found on the re-read invoice, or nothing when
                // the element is absent.
                Logger.LogMsg(string.Format("Transakcja nr: {0} - kwota opłacona = {1}", order.Id, invoiceOvepaidValue), false);
                return false;
            }

            return XAddInvoicePayment(order, transaction, amount);
        }

        /// <summary>
        /// Left empty: this booking target has no delivery-cost adjustment.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Left empty: nothing is written to an order history for this service.
        /// </summary>
        public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }


    }
}
