/*
 * Books incoming payments against invoices held by a web invoicing API. NotifySettings stores the
 * configuration and exposes the base settings' booking rules through IBookingRules. NotifyIntaxo
 * is the gate object: Init wires the booking helper to the logger, account, rules and mail method,
 * applies credentials and the endpoint, and then starts a background thread that runs the base
 * class's processing loop. IntaxoAutoOrderBooking talks to the API through POST bodies whose q
 * parameter is a JSON string. It reads unpaid invoices page by page as Order objects and writes
 * payments back. Configure reapplies connectivity after the dialog and wakes the loop.
 */
using IAutoOrderBooking;
using INotify;
using INotify.Events;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings : NotifySettingsBase, IAutoOrderBooking.Interface.IBookingRules
    {
        public NotifySettings() : base()
        {
            // The constructor sets this gate's starting values on top of whatever
            // NotifySettingsBase initialises: booking by order number and marking the invoice paid
            // are switched on, and reprocessing is switched off.
            this.BookByOrderNumber = true;
            this.MarkTransactionAsPaid = true;
            this.TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            // The key and employee ID start empty. SetConnecivity passes whatever is stored here,
            // so a new instance sends empty values until the settings dialog fills them in.
            this.ApiSettings = new ApiSettings()
            {
                APIEmployeeID = "",
                APIKey = "",
                APIUrl = "https://intaxo.pl/api.json",
            };
            // Login and Password are later handed to the helper's SetAuth, and CreateRequest
            // attaches them as basic authorization.
            this.Auth = new Auth()
            {
                Login = string.Empty,
                Password = string.Empty,
            };
            this.RepeatAccountingProcess = false;
        }
        public ApiSettings ApiSettings { get; set; }

        public Auth Auth { get; set; }

        /// <summary>
        /// Each explicit IBookingRules member reads and writes the same-named base property. The
        /// booking helper, which gets this object as BookingRules, therefore sees exactly the
        /// values held in the base settings.
        /// </summary>
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick { get { return base.BookByCustomerNameOrNick; } set { base.BookByCustomerNameOrNick = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname { get { return base.BookByCustomerLastname; } set { base.BookByCustomerLastname = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber { get { return base.BookByDeliveryNumber; } set { base.BookByDeliveryNumber = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerEmail { get { return base.BookByCustomerEmail; } set { base.BookByCustomerEmail = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfOrderNumberIsProvided { get { return base.BookOnlyIfOrderNumberIsProvided; } set { base.BookOnlyIfOrderNumberIsProvided = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyIfCustomerLastnameIsProvided { get { return base.BookOnlyIfCustomerLastnameIsProvided; } set { base.BookOnlyIfCustomerLastnameIsProvided = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderNumber { get { return base.BookByOrderNumber; } set { base.BookByOrderNumber = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.RequiredOrderNumberPrefix { get { return base.RequiredOrderNumberPrefix; } set { base.RequiredOrderNumberPrefix = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.AllowedOrderNumberPrefixes { get { return base.AllowedOrderNumberPrefixes; } set { base.AllowedOrderNumberPrefixes = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByOrderInvoiceNumber { get { return base.BookByOrderInvoiceNumber; } set { base.BookByOrderInvoiceNumber = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.OrderInvoiceNumberFieldName { get { return base.OrderInvoiceNumberFieldName; } set { base.OrderInvoiceNumberFieldName = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomIdentifier { get { return base.BookByCustomIdentifier; } set { base.BookByCustomIdentifier = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.CustomFieldName { get { return base.CustomFieldName; } set { base.CustomFieldName = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.CustomIdentifierFormat { get { return base.CustomIdentifierFormat; } set { base.CustomIdentifierFormat = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerNameOrNick2 { get { return base.BookByCustomerNameOrNick2; } set { base.BookByCustomerNameOrNick2 = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByCustomerLastname2 { get { return base.BookByCustomerLastname2; } set { base.BookByCustomerLastname2 = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookByDeliveryNumber2 { get { return base.BookByDeliveryNumber2; } set { base.BookByDeliveryNumber2 = value; } }
        int IAutoOrderBooking.Interface.IBookingRules.BookingPeriodInDays { get { return base.BookingPeriodInDays; } set { base.BookingPeriodInDays = value; } }
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceBelow { get { return base.ToleranceBelow; } set { base.ToleranceBelow = value; } }
        decimal IAutoOrderBooking.Interface.IBookingRules.ToleranceAbove { get { return base.ToleranceAbove; } set { base.ToleranceAbove = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnOrderValue { get { return base.BookOnOrderValue; } set { base.BookOnOrderValue = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.ConvertOrderValueIntoPLNCurrency { get { return base.ConvertOrderValueIntoPLNCurrency; } set { base.ConvertOrderValueIntoPLNCurrency = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookOnlyConfirmedOrders { get { return base.BookOnlyConfirmedOrders; } set { base.BookOnlyConfirmedOrders = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookPayOnDeliveryOrders { get { return base.BookPayOnDeliveryOrders; } set { base.BookPayOnDeliveryOrders = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.PayOnDeliveryOrderStatus { get { return base.PayOnDeliveryOrderStatus; } set { base.PayOnDeliveryOrderStatus = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.IgnoreToleranceWhenPaidOnDelivery { get { return base.IgnoreToleranceWhenPaidOnDelivery; } set { base.IgnoreToleranceWhenPaidOnDelivery = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.IncreaseTransportCost { get { return base.IncreaseTransportCost; } set { base.IncreaseTransportCost = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.MarkTransactionAsPaid { get { return base.MarkTransactionAsPaid; } set { base.MarkTransactionAsPaid = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.PaidFlagName { get { return base.PaidFlagName; } set { base.PaidFlagName = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.PaidStatusName { get { return base.PaidStatusName; } set { base.PaidStatusName = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.AutoAcceptPayment { get { return base.AutoAcceptPayment; } set { base.AutoAcceptPayment = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.PaymentMethodName { get { return base.PaymentMethodName; } set { base.PaymentMethodName = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.PaymentDataFormat { get { return base.PaymentDataFormat; } set { base.PaymentDataFormat = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.BookUnrecognizedPayments { get { return base.BookUnrecognizedPayments; } set { base.BookUnrecognizedPayments = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.CreateInvoice { get { return base.CreateInvoice; } set { base.CreateInvoice = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.SendMail { get { return base.SendMail; } set { base.SendMail = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderExternalNoteTemplate { get { return base.BookedOrderExternalNoteTemplate; } set { base.BookedOrderExternalNoteTemplate = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderStatusCommentTemplate { get { return base.BookedOrderStatusCommentTemplate; } set { base.BookedOrderStatusCommentTemplate = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.BookedOrderPaymentCommentTemplate { get { return base.BookedOrderPaymentCommentTemplate; } set { base.BookedOrderPaymentCommentTemplate = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionGroupName { get { return base.AssignTransactionGroupName; } set { base.AssignTransactionGroupName = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.AssignTransactionStatusName { get { return base.AssignTransactionStatusName; } set { base.AssignTransactionStatusName = value; } }
        string IAutoOrderBooking.Interface.IBookingRules.TransactionProcessedComment { get { return base.TransactionProcessedComment; } set { base.TransactionProcessedComment = value; } }
        bool IAutoOrderBooking.Interface.IBookingRules.CourierCODIgnoreTransferAmount { get { return base.CourierCODIgnoreTransferAmount; } set { base.CourierCODIgnoreTransferAmount = value; } }
    }

    /// <summary>
    /// Marked Serializable like NotifySettings, which holds an instance of it, so a serialized
    /// settings object can include it.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// The gate instance that owns one settings object and one booking helper for its whole
    /// lifetime.
    /// </summary>
    public class NotifyIntaxo : InvoiceBookingNotifyBase, INotify.INotify4
    {
        public NotifyIntaxo()
            :base()
        {
            // The helper is created without any connection data; Init and SetConnecivity supply
            // everything it needs later.
            NotifySettings = new NotifySettings();
            _iAutoOrderBooking = new IntaxoAutoOrderBooking();
        }

        public override string GateName
        {
            get { return "Rozliczanie faktur w Intaxo.pl"; }
        }

        public override string GateVer
        {
            get { return "1.8"; }
        }

        /// <summary>
        /// Order matters here. The base is initialised first, then the helper is wired and given
        /// credentials, and only then is the worker started, so the loop never runs against an
        /// unwired helper. Each call to Init starts one more thread.
        /// </summary>
        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            _iAutoOrderBooking.Logger = this;
            _iAutoOrderBooking.Account = a;
            _iAutoOrderBooking.BookingRules = NotifySettings;
            // The helper sends mail through the base gate's SendMail rather than through its own
            // mail client.
            _iAutoOrderBooking.SendMailMethod = base.SendMail;

            SetConnecivity();

            // Debug logging follows the current LogDebug setting; Configure applies the same
            // setting again after the dialog is accepted.
            LoggingEnabled = NotifySettings.LogDebug;

            Thread pickAndSendThread = new Thread(PerformSendNotify);
            // A background thread does not keep the process alive once the foreground threads end.
            pickAndSendThread.IsBackground = true;
            pickAndSendThread.Start();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings settings = new FormNotifySettings(this))
            {
                // Settings are reapplied only when the dialog returns OK. Calling Set on
                // _areHaveWorkToDo then releases anything waiting on it, so new settings can take
                // effect without waiting for the next cycle.
                if (settings.ShowDialog() == DialogResult.OK)
                {
                    SetConnecivity();
                    LoggingEnabled = NotifySettings.LogDebug;
                    _areHaveWorkToDo.Set();
                }
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Pushes the stored login, password, URL, key and employee ID into the helper. The two
        /// empty strings and 1000 fill the helper's other positional parameters as written.
        /// </summary>
        public override void SetConnecivity()
        {
            _iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
            _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
        }

        /// <summary>
        /// Always returns a new empty list, so this gate reports no order states.
        /// </summary>
        public List<Section> GetOrderStates()
        {
            List<Section> ret = new List<Section>();

            return ret;
        }

        /// <summary>
        /// Entry point of the worker thread started in Init. It hands the settings and helper to
        /// the shared base loop.
        /// </summary>
        private void PerformSendNotify()
        {
            base.PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
        }

        /// <summary>
        /// The interface events are forwarded to the base events. Handlers attached through INotify
        /// therefore receive whatever the base class raises.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }

            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }

            remove
            {
                base.PostToastNotification -= value;
            }
        }
    }

    /// <summary>
    /// Connects the generic web booking logic to the invoice API: it builds authorized requests,
    /// lists invoices and records payments.
    /// </summary>
    public class IntaxoAutoOrderBooking : AutoOrderBookingWeb
    {
        /// <summary>
        /// Page size, sent as cpp in every invoice list request.
        /// </summary>
        const int RESULT_LIMIT = 50;

        public IntaxoAutoOrderBooking()
            : base()
        {
            // This is only the starting endpoint; SetConnecivity later replaces it with the
            // configured URL.
            _APIUrl = "https://intaxo.pl/api.json";
        }

        public override string BookingSystem
        {
            get
            {
                return "Intaxo.pl";
            }
        }

        /// <summary>
        /// Every request created through this override carries basic authorization and declares a
        /// form-encoded body, which matches the r=...&amp;q=... strings built below.
        /// </summary>
        protected override HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest webRequest = base.CreateRequest(url);
            AddBasicAuthorization(webRequest);
            webRequest.ContentType = "application/x-www-form-urlencoded";
            return webRequest;
        }

        /// <summary>
        /// Sends a login call with an empty JSON object. A response containing cid counts as
        /// success. Otherwise the API's message is shown and false is returned. A response that is
        /// not JSON, or that has neither cid nor message, falls into the catch block and also
        /// returns false. DoPOST is outside the try block, so exceptions it throws propagate to the
        /// caller.
        /// </summary>
        public override bool TestConnectivity()
        {
            string postParam = @"r=login&q={}";

            string response = DoPOST(_APIUrl, postParam);
            try
            {
                JObject jResponse = JObject.Parse(response);
                if(jResponse["cid"] == null)
                {
                    Logger.MsgBox("Błąd: " + jResponse["message"].ToString());
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch(Exception e)
            {
                Logger.MsgBox("Wystąpił błąd: " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Requests pages 1, 2, 3 and so on, and stops at the first page that returns no rows. With
        /// 120 matching invoices and a limit of 50, pages return 50, 50, 20 and 0 rows, which makes
        /// four requests.
        /// </summary>
        public override List<Order> GetOrders()
        {
            List<Order> ret = new List<Order>();
            bool repeat = false;
            int page = 1;
            do
            {
                repeat = false;
                JObject jResponse = JGetInvoices(page++);

                List<Order> orders = new List<Order>();
                JArray jRows = (JArray)jResponse["rows"];

                foreach (JToken jRow in jRows)
                {
                    try
                    {
                        // The c1–c9 keys match, by position, the columns requested in
                        // JGetInvoices: id, mdate, nrdoc, c1name, notices, vbrutto, paid, status,
                        // ksef. c7 (paid) is not read. The document number fills both the order
                        // and invoice numbers, and the client name fills customer, company and
                        // last name, so rules based on name or number can match. The date must be
                        // exactly yyyy-MM-dd. The amount is parsed with the invariant culture, so
                        // "1234.50" gives 1234.50. A missing or null c9 becomes an empty string.
                        Order order = new Order()
                        {
                            Id = jRow["c1"].ToString(),
                            CreateDate = DateTime.ParseExact(jRow["c2"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                            OrderNumber = jRow["c3"].ToString(),
                            OrderInvoiceNumber = jRow["c3"].ToString(),
                            Customer = jRow["c4"].ToString(),
                            CustomerCompany = jRow["c4"].ToString(),
                            CustomerEmail = "",
                            CustomerLastname = jRow["c4"].ToString(),
                            OrderComment = jRow["c5"].ToString(),
                            OrderItem = "",
                            OrderStatus = jRow["c8"].ToString(),
                            OrderValue = decimal.Parse(jRow["c6"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat),
                            OrderInvoiceKSeFNumber = jRow["c9"]?.Value<string>() ?? "",
                            DeliveryNumber = "",
                            PayOnDelivery = false,
                        };

                        // Invoices whose number fails the allowed-prefix check are dropped. They
                        // still count toward the page's row total, so paging continues past them.
                        if (CheckIfAllowedOrderNumberPrefix(order.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
                            orders.Add(order);
                    }
                    catch (Exception e)
                    {
                        // A single malformed row aborts the whole fetch. The message includes the
                        // row's compact JSON so the faulty data can be seen.
                        throw new Exception("Wystąpił błąd podczas pobierania faktur: " + e.Message + $".\r\nDane:\r\n{jRow.ToString(Newtonsoft.Json.Formatting.None)}");
                    }
                }

                ret.AddRange(orders);

                if (jRows.Count > 0)
                    repeat = true;

            } while (repeat);

            // FixCustomerLastname runs only once every page has been collected.
            foreach (Order order in ret)
                FixCustomerLastname(order);

            return ret;
        }

        private JObject JGetInvoices(int page = 1)
        {
            // Doubled braces are literal braces for string.Format. {0} and {1} form the mdate
            // range start|end, {2} is the page number and {3} is the page size. Only rows with
            // paid 0 are requested.
            const string q = @"r=invoices&q={{""action"":""list"",""page"":{2},""cpp"":{3},""paid"":0,""mdate"":""{0}|{1}"",""columns"":""id,mdate,nrdoc,c1name,notices,vbrutto,paid,status,ksef""}}";

            string postParam = string.Format(q,
                DateTime.Today.AddDays(-1 * BookingRules.BookingPeriodInDays).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                page,
                RESULT_LIMIT);

            return JObject.Parse(DoPOST(_APIUrl, postParam));
        }

        /// <summary>
        /// Sends an edit that sets paid to the amount and pdate to the transaction's booking date.
        /// The result is true only when the response's errors array is empty.
        /// </summary>
        private bool JAddInvoicePayment(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            const string q = @"r=invoices&q={{""action"":""edit"", ""id"":{0}, ""paid"":{1}, ""pdate"":""{2}""}}";

            string postParam = string.Format(q,
                int.Parse(order.Id),
                amount.ToString(CultureInfo.InvariantCulture),
                transaction.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

            string response = DoPOST(_APIUrl, postParam);

            JObject jResponse = JObject.Parse(response);

            JArray jErrors = (JArray)jResponse["errors"];

            return jErrors.Count == 0;
        }

        private bool JMarkInvoiceAsPaid(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction)
        {
            // Sets the invoice's status field to 3 by id. Success means the response's ok field
            // reads "1".
            const string q = @"r=invoices&q={{""action"":""status"", ""id"":{0}, ""value"":3}}";

            string postParam = string.Format(q,
                int.Parse(order.Id));

            string response = DoPOST(_APIUrl, postParam);

            JObject jResponse = JObject.Parse(response);

            return jResponse["ok"].ToString() == "1";
        }


        /// <summary>
        /// Both branches record the payment amount first. When MarkTransactionAsPaid is on, the
        /// status call is made only after the payment call succeeds. The status call's result is
        /// ignored, so the return value reflects only the payment call.
        /// </summary>
        public override bool UpdateReceivedPaymentData(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            bool ret = false;

            if (BookingRules.MarkTransactionAsPaid)
            {
                ret = JAddInvoicePayment(order, transaction, amount);
                if (ret)
                    JMarkInvoiceAsPaid(order, transaction);
            }
            else
            {
                ret = JAddInvoicePayment(order, transaction, amount);
            }

            return ret;
        }

        /// <summary>
        /// No-op: nothing about delivery-cost overpayment is sent to the API.
        /// </summary>
        public override void UpdateDeliveryCostOverPayment(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// No-op: this booking system receives no history entry.
        /// </summary>
        public override void AddHistoryLogEntry(IAutoOrderBooking.Interface.IOrder order, ITransaction.ITransaction transaction)
        {
        }
    }
}
