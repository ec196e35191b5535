/*
 * Emails an HTML notice about new account transactions, built from two HTML templates that are
 * read once when the type is first used. AddTransaction filters transactions into the base class
 * queue, and SendNotify only signals an event. A background thread started by Init waits for that
 * signal, drains the queue into one email (or one email per transaction when NotifyEach is set)
 * and sends it. Failed sends are gathered by the completion callback and summed up in a later
 * report email to the technical address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Web;
using dorvaRel.Configuration;
using IAccount;
using INotify;
using INotify.Code;
using INotify.Classes;
using ITransaction;

namespace dorvaRel
{
    public class NotifyEmail : NotifyBase3, INotify.INotify3
    {
        /// <summary>
        /// Holds the default subject text until the static constructor swaps in the file contents;
        /// all placeholder values are filled in again on each send.
        /// </summary>
        private static string _emailBodyTemplate = "emSzmal 3: Nowa operacja na rachunku";
        private static string _emialTransTemplate = "";
        private static System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-2");
        /// <summary>
        /// Starts unsignaled, so the worker thread waits until SendNotify sets it or the 60-second
        /// timeout runs out.
        /// </summary>
        private AutoResetEvent _areHaveWorkToDo = new AutoResetEvent(false);
        /// <summary>
        /// Guards _failedMsgs, which the SMTP completion callback writes and the worker thread
        /// reads and clears.
        /// </summary>
        private readonly object _lockExceptionHandler = new object();
        private List<MailMessage> _failedMsgs = new List<MailMessage>();

        private const string CURRENCY_FORMAT = "# ### ##0.00";
        private const string TEMPLATE_TRANS_LIST = "%TEMPLATE_TRANS_LIST%";

        /// <summary>
        /// Each template is looked for first in the user's config\plugins folder and then in the
        /// plugins config path, so a user copy overrides the shipped one. If the fallback file is
        /// missing too, ReadAllText throws and the type can't be initialized.
        /// </summary>
        static NotifyEmail()
        {
            // body
            var body = "";
            var pluginsPath = AppConfiguration.Instance.GetPluginsConfigPath;
            var pluginsUserDir = Path.Combine(AppConfiguration.Instance.GetUserAppDataPath(), @"config", @"plugins");
            body = Path.Combine(pluginsUserDir, @"email_body_template.html");
            if (File.Exists(body))
                _emailBodyTemplate = File.ReadAllText(body);
            else
            {
                body = Path.Combine(pluginsPath, @"email_body_template.html");
                _emailBodyTemplate = File.ReadAllText(body);
            }

            // trans
            body = Path.Combine(pluginsUserDir, @"email_trans_template.html");
            if (File.Exists(body))
                _emialTransTemplate = File.ReadAllText(body);
            else
            {
                body = Path.Combine(pluginsPath, @"email_trans_template.html");
                _emialTransTemplate = File.ReadAllText(body);
            }
        }
        
        public NotifyEmail()
        {
            NotifySettings = new NotifySettings();
        }

        public override string GateName => "Powiadomienia e-mailowe";
        public override string GateVer => "5.3";
        public override string RequiredLicense => "";

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive when the app
        /// exits.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }

        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // Only negative amounts are dropped here, so a zero-amount transaction still passes
            // when PrzychodzaceOnly is set.
            if (NotifySettings.PrzychodzaceOnly && t.TransactionAmount < 0)
                return;

            if (Helper.CheckIfIgnoreTransaction(t, this.NotifySettings.IgnoredTransactions))
                return;

            base.AddTransaction(t);
        }

        /// <summary>
        /// Does no work on the caller's thread and only wakes PerformSendNotify, which builds and
        /// sends the email.
        /// </summary>
        public override void SendNotify()
        {
            _areHaveWorkToDo.Set();
        }

        public override void Configure(object o)
        {
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                frm.ShowDialog();
            }
        }

        public NotifySettings NotifySettings { get; set; }

        private void PerformSendNotify()
        {
            // Runs for the life of the process, and any exception is passed to OnExceptionOccurred
            // so the loop keeps running.
            while (true)
            {
                try
                {
                    // The timeout makes the loop wake every minute even with no signal, so earlier
                    // send failures get reported without new transactions.
                    _areHaveWorkToDo.WaitOne(60000);
                    SendErrorMailMsg();

                    lock (queue)
                    {
                        // The continue runs inside the lock, but leaving the lock block still
                        // releases the lock before the next wait.
                        if (queue.Count == 0)
                            continue;
                    }
                    
                    // Account placeholders in the subject are filled first; transaction
                    // placeholders are filled below only in NotifyEach mode.
                    string emailSubject = DecodeBodyParams(new StringBuilder(NotifySettings.EmailSubject)).ToString();

                    string body = GenerateBodyTemplate();

                    string bodyTransList = "";

                    lock (queue)
                    {
                        while (queue.Count > 0)
                        {
                            var tr = queue.Dequeue();

                            // If every transaction field is turned off, no per-transaction rows
                            // are built and the template's list marker becomes an empty string.
                            if (NotifySettings.Id || NotifySettings.RefNumber || NotifySettings.DataOperacji || NotifySettings.DataKsiegowania || NotifySettings.Kwota || NotifySettings.SaldoPoOperacji || NotifySettings.Opis)
                                bodyTransList += GenerateTransBody(tr);

                            // In NotifyEach mode only one transaction is taken per pass and its
                            // values go into the subject. With three queued, three emails go out,
                            // each about 5 seconds after the previous one; without it, all three
                            // share one email.
                            if (NotifySettings.NotifyEach)
                            {
                                emailSubject = DecodeTransParams(new StringBuilder(emailSubject), tr).ToString();
                                break;
                            }
                        }
                    }

                    var finalizedEmailBody = body.Replace(TEMPLATE_TRANS_LIST, bodyTransList);
                    base.SendMail(NotifySettings.SendTo, emailSubject, finalizedEmailBody, SmtpClient_SendCompleted);

                    ShowCompletedInfo();
                    
                    // Transactions left over in NotifyEach mode, or added during the send, get
                    // another pass after a 5-second pause by signaling the event again.
                    lock (queue)
                    {
                        if (queue.Count > 0)
                        {
                            Thread.Sleep(5000);
                            _areHaveWorkToDo.Set();
                        }

                        // With the queue empty, any pending signal is cleared, so the next pass
                        // waits for a new SendNotify call or the timeout.
                        if (queue.Count == 0)
                            _areHaveWorkToDo.Reset();
                    }
                }
                catch (Exception ex)
                {
                    OnExceptionOccurred(ex);
                }
            }
        }

        /// <summary>
        /// Sends one summary email giving the number of failed notifications, not the failed
        /// messages themselves.
        /// </summary>
        private void SendErrorMailMsg()
        {
            lock (_lockExceptionHandler)
            {
                if (_failedMsgs.Count <= 0)
                    return;

                // The 5-second pause happens while the lock is held, so the completion callback
                // can't add failures during it.
                Thread.Sleep(5000);

                StringBuilder sb = new StringBuilder();
                sb.Append("<html><head>");
                sb.Append("<style>body, table { font-family: Tahoma; font-size: 12px; }, td {text-align: right}, td.opis {text-align: left} </style>");
                sb.Append("</head><body><div><b>emSzmal Raport (" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ")</b></div>");
                sb.Append(string.Format("<div>Wystąpił problem z wysłaniem {0} notyfikacji dla konta {1}.</div>", _failedMsgs.Count, _a.AccountFullName));
                sb.Append("</body></html>");

                try
                {
                    var mailMsg = new MailMessage(mailFrom, NotifySettings.TechnicalSendTo);
                    mailMsg.IsBodyHtml = true;
                    mailMsg.Subject = "emSzmal 3: Problem z wysyłką notyfikacji";
                    mailMsg.Body = sb.ToString();

                    this.SendMail(mailMsg, (SendCompletedEventHandler)null, false);
                    // The list is cleared only when SendMail returns normally. If it throws, the
                    // failures stay and are reported again on the next pass.
                    _failedMsgs.Clear();
                }
                catch
                {
                    // ignore
                }
            }
        }

        /// <summary>
        /// Turned-off account names and numbers become empty strings, but turned-off amounts become
        /// "-". The currency is always filled in. Amounts always show two decimals.
        /// </summary>
        private StringBuilder DecodeBodyParams(StringBuilder sb)
        {
            sb.Replace("%DateTime.Now%", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            if (NotifySettings.NrKonta)
                sb.Replace("%AccountNumber%", _a.AccountNumber);
            else
                sb.Replace("%AccountNumber%", "");

            if (NotifySettings.NazwaKonta)
                sb.Replace("%AccountName%", _a.AccountName);
            else
                sb.Replace("%AccountName%", "");

            if (NotifySettings.Saldo)
                sb.Replace("%AccountBalance%", _a.AccountBalance.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%AccountBalance%", "-");

            if (NotifySettings.OstatnieSaldo)
                sb.Replace("%AccountPrevBalance%", _a.AccountPrevBalance.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%AccountPrevBalance%", "-");

            if (NotifySettings.DostepneSrodki)
                sb.Replace("%AccountAvailableFunds%", _a.AccountAvailableFunds.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%AccountAvailableFunds%", "-");

            if (NotifySettings.OstatnieDostepneSrodki)
                sb.Replace("%AccountPrevAvailableFunds%", _a.AccountPrevAvailableFunds.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%AccountPrevAvailableFunds%", "-");

            sb.Replace("%AccountCurrency%", _a.AccountCurrency);

            return sb;
        }

        /// <summary>
        /// Used both for the per-transaction HTML rows and, in NotifyEach mode, for the subject
        /// line. Placeholders for turned-off fields are removed, so no raw %...% text is left for
        /// them.
        /// </summary>
        private StringBuilder DecodeTransParams(StringBuilder sb, ITransaction.ITransaction t)
        {
            if (NotifySettings.Id)
                sb.Replace("%TransactionId%", t.TransactionId.ToString());
            else
                sb.Replace("%TransactionId%", "");

            if (NotifySettings.RefNumber)
                sb.Replace("%TransactionRefNumber%", t.TransactionRefNumber.ToString());
            else
                sb.Replace("%TransactionRefNumber%", "");

            // ToShortDateString follows the current culture, unlike the invariant timestamp used
            // for %DateTime.Now%.
            if (NotifySettings.DataOperacji)
                sb.Replace("%TransactionOperationDate%", t.TransactionOperationDate.ToShortDateString());
            else
                sb.Replace("%TransactionOperationDate%", "");

            if (NotifySettings.DataKsiegowania)
                sb.Replace("%TransactionBookingDate%", t.TransactionBookingDate.ToShortDateString());
            else
                sb.Replace("%TransactionBookingDate%", "");

            if (NotifySettings.Kwota)
                sb.Replace("%TransactionAmount%", t.TransactionAmount.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%TransactionAmount%", "");

            if (NotifySettings.SaldoPoOperacji)
                sb.Replace("%TransactionBalance%", t.TransactionBalance.ToString(CURRENCY_FORMAT));
            else
                sb.Replace("%TransactionBalance%", "");

            // Text fields are HTML-encoded before newlines become <br />, so the inserted tags are
            // not encoded themselves. Null values become empty strings.
            if (NotifySettings.Opis)
            {
                sb.Replace("%TransactionType%", t.TransactionType.ToString());
                sb.Replace("%TransactionDescription%", HttpUtility.HtmlEncode(t.TransactionDescription ?? "").Replace(Environment.NewLine, "<br />"));
                sb.Replace("%TransactionPartnerName%", HttpUtility.HtmlEncode(t.TransactionPartnerName ?? ""));
                sb.Replace("%TransactionPartnerAccountNo%", HttpUtility.HtmlEncode(t.TransactionPartnerAccountNo ?? ""));
                sb.Replace("%TransactionPaymentDetails%", HttpUtility.HtmlEncode(t.TransactionPaymentDetails ?? ""));
                sb.Replace("%TransactionGroupName%", HttpUtility.HtmlEncode(t.TransactionGroupName ?? ""));
                sb.Replace("%TransactionStatusName%", HttpUtility.HtmlEncode(t.TransactionStatusName ?? ""));
                sb.Replace("%TransactionNote%", HttpUtility.HtmlEncode(t.TransactionNote ?? "").Replace(Environment.NewLine, "<br />"));
            }
            else
            {
                sb.Replace("%TransactionType%", "");
                sb.Replace("%TransactionDescription%", "");
                sb.Replace("%TransactionPartnerName%", "");
                sb.Replace("%TransactionPartnerAccountNo%", "");
                sb.Replace("%TransactionPaymentDetails%", "");
                sb.Replace("%TransactionGroupName%", "");
                sb.Replace("%TransactionStatusName%", "");
                sb.Replace("%TransactionNote%", "");
            }

            return sb;
        }

        private string GenerateTransBody(ITransaction.ITransaction t)
        {
            // Each transaction starts from a fresh copy of the row template, so the shared static
            // template is never changed.
            StringBuilder sb = new StringBuilder(_emialTransTemplate);
            DecodeTransParams(sb, t);
            return sb.ToString();
        }

        private string GenerateBodyTemplate()
        {
            StringBuilder sb = new StringBuilder(_emailBodyTemplate);

            // Locks the account object so the balances and names read together are not changed
            // midway by code that locks the same object.
            lock (_a)
            {
                DecodeBodyParams(sb);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Runs when an asynchronous send completes. A failed message is recorded only when
        /// UserState holds the MailMessage, and it is reported by SendErrorMailMsg on the worker's
        /// next pass.
        /// </summary>
        private void SmtpClient_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                var failedMsg = e.UserState as MailMessage;
                if (failedMsg != null)
                {
                    lock (_lockExceptionHandler)
                    {
                        _failedMsgs.Add(failedMsg);
                    }
                }

                // Reports the inner exception when there is one, since it usually carries the
                // underlying cause, and otherwise the error itself.
                if (e.Error != null && e.Error.InnerException != null)
                    OnExceptionOccurred(e.Error.InnerException);
                else if (e.Error != null)
                    OnExceptionOccurred(e.Error);
            }
        }
    }

    /// <summary>
    /// Marked serializable so the settings can be stored and loaded as a whole. The account and
    /// transaction field flags all default to true, while NotifyEach and PrzychodzaceOnly default
    /// to false.
    /// </summary>
    [Serializable()]
    public class NotifySettings
    {
        public NotifySettings()
        {
            // The default subject holds only an account placeholder, so without NotifyEach it
            // still reads well for a batch email.
            EmailSubject = "emSzmal 3 Raport: Rachunek %AccountNumber%";
            SendTo = "";
            TechnicalSendTo = "";
        }

        public bool NotifyEach { get; set; }
        public string EmailSubject { get; set; }
        public bool NazwaKonta { get; set; } = true;
        public bool NrKonta { get; set; } = true;
        public bool Saldo { get; set; } = true;
        public bool OstatnieSaldo { get; set; } = true;
        public bool DostepneSrodki { get; set; } = true;
        public bool OstatnieDostepneSrodki { get; set; } = true;

        public bool Id { get; set; } = true;
        public bool RefNumber { get; set; } = true;
        public bool DataOperacji { get; set; } = true;
        public bool DataKsiegowania { get; set; } = true;
        public bool Kwota { get; set; } = true;
        public bool SaldoPoOperacji { get; set; } = true;
        public bool Opis { get; set; } = true;

        /// <summary>
        /// Starts as an empty list, so the filter in AddTransaction gets a non-null list unless it
        /// is set to null.
        /// </summary>
        public List<IgnoredTransactionKeywords> IgnoredTransactions { get; set; } = new List<IgnoredTransactionKeywords>();

        public string SendTo { get; set; }
        /// <summary>
        /// The address that SendErrorMailMsg uses for failure reports, separate from SendTo, which
        /// gets the notifications.
        /// </summary>
        public string TechnicalSendTo { get; set; }

        public bool PrzychodzaceOnly { get; set; }
    }
}
