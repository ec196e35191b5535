/*
 * Prints bank transaction reports on paper in the background. Init starts a worker thread that
 * waits on an event, which SendNotify sets, or on a 60-second timeout. When the shared queue holds
 * transactions, the worker starts a print job on the configured printer. The page handler draws an
 * account header and then dequeues transactions under the queue lock, drawing the fields enabled
 * in NotifySettings. It asks for a new page after each transaction or when the page runs short of
 * space. Errors from the loop and the page handler go to OnExceptionOccurred, and the worker keeps
 * running.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using IAccount;
using INotify;
using INotify.Classes;
using INotify.Code;
using ITransaction;
using Timer = System.Timers.Timer;

namespace dorvaRel
{
    public class NotifyAutoDruk : NotifyBase3, INotify.INotify3
    {
        /// <summary>
        /// Set by BeginPrint and cleared by EndPrint. While it is set, the worker starts no new
        /// job, and queued items wait for a later wake-up.
        /// </summary>
        private bool _printingInProgress;

        /// <summary>
        /// Runs the base initialization before starting the worker. The worker is a background
        /// thread, so it does not keep the process alive at exit.
        /// </summary>
        override public void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);
            new Thread(PerformSendNotify) { IsBackground = true }.Start();
        }

        /// <summary>
        /// With PrzychodzaceOnly on, only negative amounts are dropped: -50 is skipped, while 0 and
        /// 120 pass. Transactions that match the ignore list are dropped as well, and the rest go
        /// to the base class.
        /// </summary>
        override public void AddTransaction(ITransaction.ITransaction t)
        {
            if (NotifySettings.PrzychodzaceOnly && t.TransactionAmount < 0M) return;

            if (Helper.CheckIfIgnoreTransaction(t, NotifySettings.IgnoredTransactions)) return;
            
            base.AddTransaction(t);
        }

        /// <summary>
        /// Starts unsignaled. SendNotify signals it so the worker wakes before its 60-second
        /// timeout.
        /// </summary>
        private AutoResetEvent _areHaveWorkToDo = new AutoResetEvent(false);
        /// <summary>
        /// The regular font is used for most lines. The bold one is used for the amount and the
        /// description lines.
        /// </summary>
        private Font fontText = new Font("Arial", 12F);
        private Font fontTextB = new Font("Arial", 12F, FontStyle.Bold);

        public NotifyAutoDruk()
        {
            // The defaults enable every field, leave the printer name empty (the default printer)
            // and turn off both NotifyEach and PrzychodzaceOnly.
            NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// Only wakes the worker, so the caller never waits for printing.
        /// </summary>
        override public void SendNotify()
        {
            _areHaveWorkToDo.Set();
        }
        
        /// <summary>
        /// Shows a modal dialog that is given this instance and is disposed when it closes.
        /// </summary>
        override public void Configure(object o)
        {
            using (var fo = new FormNotifySettings(this))
            {
                fo.ShowDialog();
            }
        }
        
        private void PerformSendNotify()
        {
            while (true)
            {
                try
                {
                    // Returns on a signal or after 60000 ms, so queued work is picked up within a
                    // minute even without a signal.
                    _areHaveWorkToDo.WaitOne(60000);
                    lock (queue)
                    {
                        // Leaving the lock block through continue releases the lock before the
                        // next wait.
                        if (queue.Count == 0) continue; //No work to do
                    }

                    if (!_printingInProgress)
                    {
                        PrintDocument pd = new PrintDocument();
                        // An empty name leaves PrintDocument on the system default printer.
                        if (NotifySettings.NazwaDrukarki != String.Empty) pd.PrinterSettings.PrinterName = NotifySettings.NazwaDrukarki;
                        // An invalid printer throws, and the catch below reports it. The queue is
                        // left untouched, so the next wake-up tries again.
                        if (pd.PrinterSettings.IsValid)
                        {
                            pd.BeginPrint += pd_BeginPrint;
                            pd.PrintPage += pd_PrintPage;
                            pd.EndPrint += pd_EndPrint;
                            pd.Print();
                        }
                        else throw new Exception($"Niepoprawna nazwa drukarki: {pd.PrinterSettings.PrinterName}");
                    }
                    // Runs on every pass that found queued work, including passes where a job was
                    // already in progress and nothing was started.
                    this.ShowCompletedInfo();

                    lock (queue)
                    {
                        // Once the queue is empty, any signal raised during printing is stale.
                        // Clearing it stops an extra pass that would find nothing.
                        if (queue.Count == 0) _areHaveWorkToDo.Reset(); //Nothing more to do - waiting on event until new message come        
                    }
                }
                catch (Exception ex)
                {
                    // Reporting here, rather than letting the exception escape, keeps the thread
                    // alive for later transactions.
                    base.OnExceptionOccurred(ex);
                }
            }
        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            _printingInProgress = true;
        }

        private void pd_EndPrint(object sender, PrintEventArgs e)
        {
            _printingInProgress = false;
        }

        /// <summary>
        /// Called once per page, so the header is redrawn on every page. The y position starts 10
        /// below the top margin and moves down 50 after the title, 25 per line and 35 before each
        /// transaction.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                int TopMarginBounds = e.MarginBounds.Top;
                int LeftMarginBounds = e.MarginBounds.Left;

                TopMarginBounds += 10;
                
                e.Graphics.DrawString("emSzmal Raport", fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                TopMarginBounds += 50;

                if (NotifySettings.NrKonta)
                {
                    e.Graphics.DrawString("Numer rachunku: " + this._a.AccountNumber, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                if (NotifySettings.NazwaKonta)
                {
                    e.Graphics.DrawString("Nazwa rachunku: " + this._a.AccountName, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                if (NotifySettings.Saldo)
                {
                    e.Graphics.DrawString("Saldo: " + this._a.AccountBalance, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                if (NotifySettings.OstatnieSaldo)
                {
                    e.Graphics.DrawString("Ostatnie saldo: " + this._a.AccountPrevBalance, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                if (NotifySettings.DostepneSrodki)
                {
                    e.Graphics.DrawString("Dostępne środki: " + this._a.AccountAvailableFunds, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                if (NotifySettings.OstatnieDostepneSrodki)
                {
                    e.Graphics.DrawString("Ostatnie dostępne środki: " + this._a.AccountPrevAvailableFunds, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                    TopMarginBounds += 25;
                }

                // Transactions are removed as they are drawn, so the next page continues with the
                // items still in the queue. A null entry still takes 35 of spacing but draws
                // nothing.
                lock (queue)
                {
                    while (queue.Count > 0)
                    {
                        ITransaction.ITransaction t = queue.Dequeue();
                        TopMarginBounds += 35;
                        if (t != null)
                        {
                            // If no transaction field is enabled, each dequeued item adds only its
                            // spacing.
                            if (NotifySettings.Id || NotifySettings.RefNumber || NotifySettings.DataOperacji ||
                                NotifySettings.DataKsiegowania || NotifySettings.Kwota || NotifySettings.SaldoPoOperacji ||
                                NotifySettings.Opis)
                            {
                                if (NotifySettings.Id)
                                {
                                    e.Graphics.DrawString("Id operacji: " + t.TransactionRefNumber, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }

                                if (NotifySettings.RefNumber)
                                {
                                    e.Graphics.DrawString("Numer referencyjny: " + t.TransactionRefNumber, fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }
                                
                                if (NotifySettings.DataOperacji)
                                {
                                    e.Graphics.DrawString("Data operacji: " + t.TransactionOperationDate.ToShortDateString(), fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }

                                if (NotifySettings.DataKsiegowania)
                                {
                                    e.Graphics.DrawString("Data księgowania: " + t.TransactionBookingDate.ToShortDateString(), fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }

                                if (NotifySettings.Kwota)
                                {
                                    e.Graphics.DrawString("Kwota: " + t.TransactionAmount.ToString("C"), fontTextB, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }
                                
                                if (NotifySettings.SaldoPoOperacji)
                                {
                                    e.Graphics.DrawString("Saldo po operacji: " + t.TransactionBalance.ToString("C"), fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                }

                                if (NotifySettings.Opis)
                                {
                                    e.Graphics.DrawString(t.TransactionType.ToUpper(), fontText, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                    TopMarginBounds += 25;
                                    // A null description is treated as empty and gives one blank
                                    // line. Other descriptions are split on Environment.NewLine.
                                    string[] Description = (t.TransactionDescription ?? "").Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                                    for (int i = 0; i < Description.Length; i++)
                                    {
                                        // The width is measured with the regular font, but the
                                        // line is drawn bold. A line that is too wide is cut once
                                        // at (Length - 1) / 2: a 81-character line prints 40
                                        // characters and then the other 41. The halves are not
                                        // measured again.
                                        if (e.Graphics.MeasureString(Description[i], fontText).Width < e.MarginBounds.Width)
                                            e.Graphics.DrawString(Description[i], fontTextB, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                        else
                                        {
                                            e.Graphics.DrawString(Description[i].Substring(0, (Description[i].Length - 1) / 2), fontTextB, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                            TopMarginBounds += 25;
                                            e.Graphics.DrawString(Description[i].Substring((Description[i].Length - 1) / 2), fontTextB, Brushes.Black, LeftMarginBounds, TopMarginBounds);
                                        }
                                        TopMarginBounds += 25;
                                    }
                                }
                            }
                        }
                        // Page breaks are decided only when items remain. NotifyEach gives one
                        // transaction per page. Otherwise the absolute y is compared with the
                        // margin height: a height of 900 and a y of 700 leave 200, which is under
                        // 250, so a new page starts.
                        if (queue.Count > 0)
                        {
                            if (NotifySettings.NotifyEach)
                            {
                                e.HasMorePages = true;
                                break;
                            }
                            else if (e.MarginBounds.Height - TopMarginBounds < 250)
                            {
                                e.HasMorePages = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends drawing for this page. HasMorePages stays false unless it was
                // already set, so the job ends, and items not yet dequeued stay queued.
                base.OnExceptionOccurred(ex);
            }
        }

        #region Overrides of NotifyBase2

        /// <inheritdoc />
        public override string GateName => "Automatyczne drukowanie operacji";

        #endregion

        #region Implementation of INotify2

        /// <inheritdoc />
        public override string GateVer => "1.7";

        #endregion

        #region Implementation of INotify3

        /// <inheritdoc />
        public override string RequiredLicense => "PRO";

        #endregion

        /// <summary>
        /// Read while printing. Each flag shows or hides one line of the report.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// These explicit interface events forward subscriptions to the base class events, so
        /// handlers attached through the interface receive the base class notifications.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
    }
}
