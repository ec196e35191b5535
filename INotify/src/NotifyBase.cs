/*
 * Base class for notifiers that receive bank transactions for an account, queue them and report
 * progress. Init stores the account and SMTP client and takes the sender address from the
 * credentials. AddTransaction, ClearQueue and ShowCompletedInfo share one queue, guarded by
 * locking the queue itself, and the subclass background loops lock it too. Errors and user
 * messages go out through the ExceptionOccurred and PostToastNotification events. Mail is sent
 * through a fresh SmtpClient copied from the configured one.
 */
using INotify.Events;
using IAccount;
using IAutoOrderBooking;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace INotify {
    public class NotifyBase {
        const string GATE_NAME = "NotifyBase";
        const string GATE_VER = "1.00";

        /// <summary>
        /// New notifiers start enabled and are not limited to manual notifications.
        /// </summary>
        public NotifyBase() {
            IsEnabled = true;
            ForManualNotifiesOnly = false;
        }

        Guid presistGuid;
        public virtual System.Guid PresistGuid {
            get { return presistGuid; }
            set { presistGuid = value; }   
        }

        /// <summary>
        /// These fields are marked NonSerialized, so a serializer that honors the attribute leaves
        /// out the account, the mail settings and the pending queue.
        /// </summary>
        [NonSerialized]
        protected IAccount.IAccount _a;
        [NonSerialized]
        protected SmtpClient _smtpClient;
        [NonSerialized]
        protected string mailFrom;

        /// <summary>
        /// Shared between AddTransaction callers and the subclass background loops. Every access
        /// shown locks on this queue object.
        /// </summary>
        [NonSerialized]
        protected Queue<ITransaction.ITransaction> queue = new Queue<ITransaction.ITransaction>();

        public virtual string GateName {
            get {
                return GATE_NAME;
            }
        }

        public virtual string GateVer {
            get {
                return GATE_VER;
            }
        }

        /// <summary>
        /// Returns the runtime type, so a subclass reports its own type without overriding.
        /// </summary>
        public virtual Type GateType {
            get {
                return this.GetType();
            }
        }

        /// <summary>
        /// ANY is the empty string. Subclasses override this to require a specific license.
        /// </summary>
        public virtual string RequiredLicense {
            get {
                return RequiredLicenseEnum.ANY;
            }
        }

        public event ExceptionOccurredEventHandler ExceptionOccurred;
        /// <summary>
        /// Does nothing when no handler is attached. The same holds for OnPostToastNotification.
        /// </summary>
        protected void OnExceptionOccurred(Exception ex) {
            if (ExceptionOccurred != null)
                ExceptionOccurred(this, new ExceptionOccurredEventArgs(ex));
        }

        public event PostToastNotificationEventHandler PostToastNotification;
        protected void OnPostToastNotification(PostToastNotificationEventArgs e) {
            if (PostToastNotification != null)
                PostToastNotification(this, e);
        }

        public virtual bool IsEnabled { get; set; }
        public virtual bool ForManualNotifiesOnly { get; set; }

        /// <summary>
        /// Must run before SendMail or ClearQueue with raiseException. The sender address is read
        /// from the credentials' Domain field, which is then set to null on that same credential
        /// object, leaving only the user name and password. Credentials that are not a
        /// NetworkCredential make the cast throw, and null credentials fail at nc.Domain.
        /// </summary>
        public virtual void Init(IAccount.IAccount a, SmtpClient smtpClient) {
            this._a = a;
            this._smtpClient = smtpClient;
            NetworkCredential nc = (NetworkCredential)_smtpClient.Credentials;
            this.mailFrom = nc.Domain;
            nc.Domain = null;
        }

        public virtual void AddTransaction(ITransaction.ITransaction t) {
            lock (queue) {
                queue.Enqueue(t);
            }
        }

        /// <summary>
        /// Does nothing on an empty queue. Otherwise the count is captured before clearing, so both
        /// the toast and the error text can report it. The error is raised as an ExceptionOccurred
        /// event rather than thrown, and it reads _a, so Init must have run. Handlers run while the
        /// queue lock is held.
        /// </summary>
        public virtual void ClearQueue(bool showAlert = false, bool raiseException = false) {
            lock (queue) {
                int count = queue.Count;
                if (count > 0) {
                    queue.Clear();
                    if (showAlert) {
                        PostToastNotificationEventArgs ea = new PostToastNotificationEventArgs("", "");
                        ea.Title = GateName;
                        ea.Message = string.Format("Z kolejki usunięto {0} pozostałych operacji.", count);
                        OnPostToastNotification(ea);
                    }
                    if (raiseException) {
                        Exception ex = new Exception(string.Format("{0}\r\ndla konta\r\n{1}:\r\nZ powodu błędu z kolejki usunięto {2} pozostałych operacji.\r\nPrzyczynę błędu określa poprzedni komunikat.", GateName, _a.AccountFullName, count));
                        OnExceptionOccurred(ex);
                    }
                }
            }
        }

        public virtual void ShowNotifyWindow(object o) {
            MessageBox.Show(null, "To rozszerzenie nie posiada podglądu.", GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual void Configure(object o) {
            MessageBox.Show(null, "To rozszerzenie nie posiada opcji do konfiguracji.", GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual void SendNotify() {
            
        }

        /// <summary>
        /// The completion toast appears only when the queue is empty, so a pass that leaves items
        /// queued posts nothing.
        /// </summary>
        public virtual void ShowCompletedInfo() {
            lock (queue) {
                if (queue.Count == 0) {
                    PostToastNotificationEventArgs ea = new PostToastNotificationEventArgs("", "");
                    ea.Title = GateName;
                    ea.Message = "Zakończono przetwarzanie operacji.";
                    OnPostToastNotification(ea);
                }
            }
        }

        public void SendMail(string mailTo, string mailSubject, string mailBody) {
            SendMail(mailTo, mailSubject, mailBody, null);
        }

        public void SendMail(string mailTo, string mailSubject, string mailBody, SendCompletedEventHandler sendCompletedEH) {

            // Nothing is sent when Init supplied no sender or no recipient is given.
            // Semicolon-separated recipients are turned into the comma form MailMessage accepts,
            // so "a;b" becomes "a,b".
            if (!string.IsNullOrEmpty(mailFrom) && !string.IsNullOrEmpty(mailTo)) {
                MailMessage mailMsg = new MailMessage(mailFrom, mailTo.Replace(";", ","));
                mailMsg.IsBodyHtml = true;
                mailMsg.Subject = mailSubject;
                mailMsg.Body = mailBody;
                SendMail(mailMsg, sendCompletedEH);
            }
        }

        public void SendMail(MailMessage mailMsg, SendCompletedEventHandler sendCompletedEH, bool async = true) {
            try {
                // Each message gets its own client, which copies host, port, SSL setting and
                // credentials from the configured client and adds a 30-second timeout.
                SmtpClient smtpClient = new SmtpClient() {
                    Host = _smtpClient.Host, Port = _smtpClient.Port,
                    EnableSsl = _smtpClient.EnableSsl, Credentials = _smtpClient.Credentials,
                    Timeout = 30_000
                };

                if (async) {
                    // The completion handler is attached only for asynchronous sends. The message
                    // is passed as the user token, so the handler receives it in UserState.
                    if (sendCompletedEH != null) smtpClient.SendCompleted += sendCompletedEH;
                    smtpClient.SendAsync(mailMsg, mailMsg);
                }
                else {
                    smtpClient.Send(mailMsg);
                }
            }
            catch (Exception) {
                throw;
            }
        }

    }
}
