/*
 * Writes queued transactions to an XML file on a background thread. Init starts the worker loop.
 * SendNotify only signals the event, and the loop also wakes every 60 seconds to check the
 * inherited queue. Each pass drains the whole queue into one XmlDocument, either as a plain
 * transactions list or, for the bank statement format, as a serialized transaction list with
 * account and statement data added. The document is written to a file named by expanding the
 * template in DecodeFileName, optionally after an XSLT transform, and a toast reports the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text;

using System.Threading;

using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;

using dorvaRel.Base.Classes;

using INotify;
using INotify.Events;

using ITransaction;
using System.Globalization;

namespace dorvaRel
{
    public class NotifyFileExport : NotifyBase3, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Starts unsignaled. SendNotify sets it, WaitOne in the worker consumes it, and it is
        /// Reset when the queue is empty after a pass.
        /// </summary>
        AutoResetEvent _areHaveWorkToDo = new AutoResetEvent(false);

        public override string GateName => "Eksport operacji do pliku XML";
        public override string GateVer => "2.1";
        public override string RequiredLicense => "PRO";

        public NotifySettings NotifySettings { get; set; }

        public NotifyFileExport()
            : base()
        {
            NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// The worker thread is started only here, after base.Init. It is a background thread, so
        /// it does not keep the process alive, and it has no stop signal.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            //wątek obsługi wysyłki powiadomień
            Thread thread = new Thread(new ThreadStart(PerformSendNotify))
            {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Only wakes the worker, so callers return immediately and the export runs on the worker
        /// thread.
        /// </summary>
        public override void SendNotify()
        {
            _areHaveWorkToDo.Set();
        }

        /// <summary>
        /// The form edits NotifySettings in place. Its dialog result is not checked because OK has
        /// already written the values.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs forever. Any exception in a pass is handed to OnExceptionOccurred and the loop
        /// continues, so one failed export does not stop later ones.
        /// </summary>
        private void PerformSendNotify()
        {
            while (true)
            {
                try
                {
                    //maksymalnie 60 sekund poczekaj na wysłanie sygnału _areHaveWorkToDo. dzięki temu wątek nadal będzie aktywny
                    _areHaveWorkToDo.WaitOne(60000);

                    //jesli nie ma nic do roboty poczekaj dalej
                    lock (queue)
                    {
                        // An empty queue skips the pass, which is what happens on each 60-second
                        // timeout with no new items.
                        if (queue.Count == 0)
                        {
                            continue;
                        }
                    }

                    //jeżeli nie ustawiono ścieżki do pliku to zakończ
                    if(string.IsNullOrEmpty(NotifySettings.NazwaPliku))
                    {
                        // Thrown before anything is dequeued, so the items stay queued and the
                        // same error is reported again on each wake-up until a name is set.
                        throw new Exception($"Nie ustawiono nazwy pliku do eksportu operacji.");
                    }

                    int itemsProcessed = 0;

                    // Compared in lower case against the second combo item, so "Wyciąg bankowy"
                    // selects the statement branch. Any other value, including empty, gives the
                    // plain list.
                    bool isWBFormat = (NotifySettings.FormatZapisu ?? "").ToLower() == "wyciąg bankowy";

                    XmlDocument xd = new XmlDocument();
                    if (queue.Count > 0) //jesli jest coś na kolejce to bierz
                    {
                        if (!isWBFormat)
                        {
                            StringBuilder sb = new StringBuilder();

                            // Each transaction becomes one XML fragment plus a newline. Wrapping
                            // them in a transactions element gives LoadXml a single root.
                            do
                            {
                                ITransaction.ITransaction t = queue.Dequeue();
                                sb.Append($"{TransactionBase.GetXMLString(t)}{Environment.NewLine}");
                                itemsProcessed++;
                            }
                            while (queue.Count > 0);

                            string opsXML = string.Concat("<transactions>", sb.ToString(), "</transactions>");
                            xd.LoadXml(opsXML);
                        }
                        else //eksport operacji do formatu wyciągu bankowego
                        {
                            List<ITransaction.TransactionBase> tlist = new List<ITransaction.TransactionBase>();

                            do
                            {
                                ITransaction.ITransaction t = queue.Dequeue();
                                tlist.Add(ITransaction.TransactionBase.FromITransaction(t));
                                itemsProcessed++;
                            }
                            while (queue.Count > 0);

                            // The list serializes under a DocumentElement root with one
                            // TransactionBase element per item. The Replace calls rename those
                            // elements to TransactionList.
                            string opsXML = XMLExporter.SerializeToXmlString(tlist.GetType(), tlist, "DocumentElement", false).Replace("<TransactionBase>", "<TransactionList>").Replace("</TransactionBase>", "</TransactionList>");
                            xd.LoadXml(opsXML);

                            // These helpers receive the fields of _a and a statement named "WB "
                            // plus the current timestamp. Both period dates are set to now, along
                            // with the previous and current balances.
                            XMLTransactionListExporter.SetDocumentRoot(xd, ",");
                            XMLTransactionListExporter.PrepareAccountData(xd, _a.AccountId, _a.AccountName, _a.AccountNumber, _a.AccountCurrency, _a.AccountBalance, _a.AccountAvailableFunds, "");
                            XMLTransactionListExporter.PrepareStatementData(xd, $"WB {DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}", DateTime.Now, DateTime.Now, _a.AccountPrevBalance, _a.AccountBalance);
                        }
                    }

                    // Expanded once per pass, so a template containing {ss} can give each pass its
                    // own file.
                    string filename = DecodeFileName(NotifySettings.NazwaPliku);

                    //jeżeli wybrano transformatę XSLT to użyj jej do przetworzenia danych przed zapisem do pliku

                    if(string.IsNullOrEmpty(NotifySettings.TransformataXSLT))
                    {
                        // The append flag drives both the StreamWriter and the choice below.
                        // Overwriting writes the root element itself. Appending writes only its
                        // children, so repeated passes add fragments without a second root.
                        using (StreamWriter sw = new StreamWriter(filename, NotifySettings.DopisujOperacjeDoPliku, Encoding.UTF8))
                        {
                            if (!NotifySettings.DopisujOperacjeDoPliku)
                            {
                                sw.Write(xd.DocumentElement.OuterXml.ToString());
                            }
                            else
                            {
                                sw.Write(xd.DocumentElement.InnerXml.ToString());
                            }

                            sw.Flush();
                        }
                    }
                    else
                    {
                        XmlDocument xd_transformed = null;

                        if(!isWBFormat)
                        {
                            xd_transformed = new XmlDocument();
                            // Reparses the root element into a separate document that is fed to
                            // the transform, leaving xd unchanged.
                            xd_transformed.LoadXml(xd.DocumentElement.OuterXml.ToString());
                        }
                        else
                        {
                            xd_transformed = new XmlDocument();
                            xd_transformed.LoadXml(xd.DocumentElement.OuterXml.ToString());
                        }

                        // ConformanceLevel.Auto lets the stylesheet emit either a whole document
                        // or a fragment. The file text has no XML declaration and is indented with
                        // tabs.
                        XmlWriterSettings xws = new XmlWriterSettings
                        {
                            OmitXmlDeclaration = true,
                            Indent = true,
                            IndentChars = "\t",
                            ConformanceLevel = ConformanceLevel.Auto,
                            CloseOutput = false,
                            Encoding = Encoding.UTF8,
                        };

                        StringBuilder sb = new StringBuilder();
                        using (XmlWriter xw = XmlWriter.Create(sb, xws))
                        {
                            XslCompiledTransform t = new XslCompiledTransform();
                            // The stylesheet is loaded from disk on every pass, so edits to it
                            // apply from the next export on.
                            t.Load(NotifySettings.TransformataXSLT, XsltSettings.Default, new XmlUrlResolver());
                            t.Transform(xd_transformed, xw);
                        }

                        string text = sb.ToString();

                        // Append here follows the same setting, although the form disables
                        // appending whenever an XSLT path is entered.
                        using (StreamWriter sw = new StreamWriter(filename, NotifySettings.DopisujOperacjeDoPliku, Encoding.UTF8))
                            sw.Write(text);
                    }

                    // The queue count shown includes items that arrived while this pass was
                    // writing.
                    OnPostToastNotification(new PostToastNotificationEventArgs("", "", null)
                    {
                        Title = this.GateName,
                        Message = $"Eksport zakończony.\r\nIlość zapisanych operacji: {itemsProcessed}.\r\nW kolejce: {queue.Count}.",
                    });

                    ShowCompletedInfo();

                    // Reset happens only when nothing is left. A Set from items queued during the
                    // pass stays in effect, so the next WaitOne returns at once.
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            _areHaveWorkToDo.Reset(); //poczekaj na kolejny sygnał _areHaveWorkToDo
                        }
                    }

                }
                catch (Exception ex)
                {
                    OnExceptionOccurred(ex);
                }
            }
        }

        /// <summary>
        /// Replaces placeholders with parts of the local time, using invariant-culture digits.
        /// {MM-1} shifts the whole timestamp back one month before any replacement. Run in January,
        /// "{yyyy}_{MM-1}" gives the previous year followed by 12, and {dd}, {HH} and the rest also
        /// come from the shifted time. {Today} always uses the unshifted current date as yyyyMMdd.
        /// </summary>
        private static string DecodeFileName(string filename)
        {
            DateTime t = DateTime.Now;

            if (filename.Contains("{MM-1}"))
            {
                t = t.AddMonths(-1);
                filename = filename.Replace("{MM-1}", "{MM}");
            }

            filename = filename.Replace("{yyyy}", t.ToString("yyyy", CultureInfo.InvariantCulture));
            filename = filename.Replace("{MM}", t.ToString("MM", CultureInfo.InvariantCulture));
            filename = filename.Replace("{dd}", t.ToString("dd", CultureInfo.InvariantCulture));
            filename = filename.Replace("{HH}", t.ToString("HH", CultureInfo.InvariantCulture));
            filename = filename.Replace("{mm}", t.ToString("mm", CultureInfo.InvariantCulture));
            filename = filename.Replace("{ss}", t.ToString("ss", CultureInfo.InvariantCulture));

            filename = filename.Replace("{Today}", DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            return filename;
        }

        #region Obsługa wtyczki INotify

        /// <summary>
        /// Both explicit interface events forward to the base class events, so handlers attached
        /// through INotify receive what OnExceptionOccurred and OnPostToastNotification raise.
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

        #endregion
    }


    /// <summary>
    /// Defaults are empty strings with appending enabled. FormNotifySettings reads and writes these
    /// properties, and the worker reads them again on each pass.
    /// </summary>
    [Serializable]
    public class NotifySettings
    {
        public string FormatZapisu { get; set; } = "";
        public string NazwaPliku { get; set; } = "";
        public string TransformataXSLT { get; set; } = "";
        public bool DopisujOperacjeDoPliku { get; set; } = true;
        public bool PrzychodzaceOnly { get; set; }
    }

}
