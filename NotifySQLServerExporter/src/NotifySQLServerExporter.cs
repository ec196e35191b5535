/*
 * Exports bank transactions into a SQL Server table. AddTransaction filters each transaction by
 * the sign of its amount before handing it to the base queue, and SendNotify only signals a
 * background thread that Init starts. That thread wakes on the signal or once a minute, builds one
 * parameterized INSERT from the column mapping, and drains the queue under its lock. A transaction
 * is removed only once it is inserted or the user declines a retry. One NotifySettings object is
 * edited in place by the dialog and read by the thread at the start of each run.
 */
using IAccount;
using INotify;
using INotify.Events;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ITransaction;

namespace dorvaRel
{
    public class NotifySQLServerExporter : NotifyBase3, INotify3, INotify2, INotify.INotify
    {
        #region Fields

        /// <summary>
        /// Set by SendNotify and waited on by the export thread; as an AutoResetEvent it clears
        /// itself when it releases a wait.
        /// </summary>
        private readonly AutoResetEvent workToDoWaitHandle = new AutoResetEvent(false);

        #endregion Fields

        #region Properties and indexers

        public override string GateName => "Eksport operacji do bazy SQL Server";
        public override string GateVer => "1.5";
        public override string RequiredLicense => "PRO";
        /// <summary>
        /// Shared with FormNotifySettings and re-read by the export thread on each run, so dialog
        /// changes apply to the next run without restarting the thread.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        #endregion Properties and indexers

        #region Events

        /// <summary>
        /// Explicit interface events forward to the base class events, so handlers attached through
        /// INotify.INotify are stored on the base events.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

        #endregion Events

        #region Constructors

        public NotifySQLServerExporter()
            : base()
        {
            // Starts with the default mapping rows, all with empty destinations, so no column is
            // mapped until a destination is filled in.
            NotifySettings = new NotifySettings();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Starts the background thread that drains the queue, so nothing is exported until this
        /// runs. IsBackground keeps the thread from holding the process open, and each call starts
        /// one more such thread.
        /// </summary>
        public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
        {
            base.Init(a, smtpClient);

            Thread _performSendThread = new Thread(PerformSendNotify)
            {
                IsBackground = true
            };
            _performSendThread.Start();
        }

        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // A zero amount counts as incoming. For example, 0 is dropped only when incoming
            // export is off, and -25.00 is dropped when outgoing export is off.
            if (!NotifySettings.ExportIncomingPayments && t.TransactionAmount >= 0m)
            {
                return;
            }
            if (!NotifySettings.ExportOutgoingPayments && t.TransactionAmount < 0m)
            {
                return;
            }
            base.AddTransaction(t);
        }

        /// <summary>
        /// Only wakes the export thread, and the work runs there rather than on the caller's
        /// thread; without Init, nothing consumes the signal.
        /// </summary>
        public override void SendNotify()
        {
            // Start SendNotify processing
            workToDoWaitHandle.Set();
        }

        /// <summary>
        /// Blocks until the settings dialog closes, and the dialog writes into NotifySettings
        /// directly.
        /// </summary>
        public override void Configure(object o)
        {
            // configuration of exporter
            // shows window with settings like:
            // - host name
            // - port
            // - database table
            // - map columns like from account to imported
            // - which type of operation should be exported - incoming, outgoing
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        // quotes a (possibly schema-qualified) SQL Server object name
        private static string QuoteSqlName(string name)
        {
            // Null and empty names come back unchanged.
            if (string.IsNullOrEmpty(name))
                return name;

            // Splits on '.', strips existing brackets and doubles any ']' before rewrapping, so
            // "[dbo].Pay]x" gives "[dbo].[Pay]]x]". Empty parts stay empty, so "db..T" gives
            // "[db]..[T]".
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim().TrimStart('[').TrimEnd(']');
                parts[i] = part.Length == 0 ? "" : "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        // performing in separated thread - all notifies are performed one by one
        private void PerformSendNotify()
        {
            // Runs for the life of the process. The outer catch reports failures such as
            // connection errors and leaves the queue untouched, so those transactions are tried
            // again on the next signal or after a minute.
            while (true)
            {
                try
                {
                    // wait for event from SendNotify() function or 1 minute to eventually resend
                    workToDoWaitHandle.WaitOne(60000);

                    // Quick check under the lock; continue goes back to waiting without opening a
                    // connection.
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            continue;
                        }
                    }

                    SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();

                    // Uses SQL Server's comma syntax for the port, so Host "srv" with Port "1500"
                    // gives Data Source "srv,1500"; an empty Port leaves Host alone.
                    if (!string.IsNullOrEmpty(NotifySettings.Port))
                        sqlConnectionStringBuilder.DataSource = NotifySettings.Host + "," + NotifySettings.Port;
                    else
                        sqlConnectionStringBuilder.DataSource = NotifySettings.Host;

                    sqlConnectionStringBuilder.InitialCatalog = NotifySettings.Database;
                    sqlConnectionStringBuilder.UserID = NotifySettings.UserLogin;
                    sqlConnectionStringBuilder.Password = NotifySettings.UserPassword;
                    sqlConnectionStringBuilder.ConnectTimeout = 60;

                    using (SqlConnection sqlConnection = new SqlConnection(sqlConnectionStringBuilder.ConnectionString))
                    {
                        sqlConnection.Open();

                        SqlCommand command = new SqlCommand();
                        command.Connection = sqlConnection;
                        command.CommandType = CommandType.Text;
                        command.CommandTimeout = 30;

                        // Built once per run. Each mapping row with a non-blank Destination adds a
                        // quoted column and a parameter "@"+Source, so Id→TxId and Kwota→Amount
                        // give "INSERT INTO [tbl] ([TxId],[Amount])  VALUES (@Id,@Kwota) ".
                        string strCommand = "INSERT INTO " + QuoteSqlName(NotifySettings.DatabaseTable) + " ";
                        StringBuilder strInsertColumns = new StringBuilder("(");
                        StringBuilder strValues = new StringBuilder("(");

                        // Puts a comma before every entry except the first mapped one, which may
                        // come after rows skipped for a blank Destination.
                        bool firstColumn = true;

                        foreach (DataRow dataRow in NotifySettings.ColumnMapping.Rows)
                        {
                            if (!String.IsNullOrEmpty(dataRow["Destination"].ToString().Trim()))
                            {
                                if (!firstColumn)
                                {
                                    strInsertColumns.Append(",");
                                    strValues.Append(",");
                                }
                                // Source is left unquoted because it becomes the parameter name
                                // that the Contains checks below look for.
                                strValues.Append("@" + dataRow["Source"]);
                                strInsertColumns.Append(QuoteSqlName(dataRow["Destination"].ToString()));
                                firstColumn = false;
                            }
                        }

                        strInsertColumns.Append(") ");
                        strValues.Append(") ");

                        strCommand += strInsertColumns.ToString() + " VALUES " + strValues.ToString();

                        command.CommandText = strCommand;

                        // Holds the queue lock for the whole batch, so any other code that locks
                        // the queue waits until every queued transaction has been inserted or
                        // dropped.
                        lock (queue)
                        {
                            int processed = 0;

                            while (queue.Count > 0)
                            {
                                // Uses Peek, not Dequeue, so the transaction leaves the queue only
                                // after a successful insert or when the user answers No.
                                ITransaction.ITransaction currentTransaction = this.queue.Peek();

                                if (currentTransaction == null)
                                    continue;

                                // Each parameter is added only when its name appears in the
                                // command text. Contains matches substrings, so @NrRachunku is
                                // also added whenever @NrRachunkuWAplikacji is mapped.
                                if (strCommand.Contains("@Id"))
                                    command.Parameters.AddWithValue("@Id", currentTransaction.TransactionId);

                                if (strCommand.Contains("@DataKsiegowania"))
                                    command.Parameters.AddWithValue("@DataKsiegowania", currentTransaction.TransactionBookingDate);

                                if (strCommand.Contains("@DataOperacji"))
                                    command.Parameters.AddWithValue("@DataOperacji", currentTransaction.TransactionOperationDate);

                                if (strCommand.Contains("@Kwota"))
                                    command.Parameters.AddWithValue("@Kwota", currentTransaction.TransactionAmount);

                                if (strCommand.Contains("@OpisOperacji"))
                                    command.Parameters.AddWithValue("@OpisOperacji", currentTransaction.TransactionDescription);

                                if (strCommand.Contains("@RodzajOperacji"))
                                    command.Parameters.AddWithValue("@RodzajOperacji", currentTransaction.TransactionType);

                                if (strCommand.Contains("@NrRachunku"))
                                    command.Parameters.AddWithValue("@NrRachunku", currentTransaction.TransactionPartnerAccountNoVirtual);

                                // Taken from _a rather than from the transaction, so it is the
                                // same value for every row in the run.
                                if (strCommand.Contains("@NrRachunkuWAplikacji"))
                                    command.Parameters.AddWithValue("@NrRachunkuWAplikacji", this._a.AccountNumber);

                                if (strCommand.Contains("@NazwaNadawcyOdbiorcy"))
                                    command.Parameters.AddWithValue("@NazwaNadawcyOdbiorcy", currentTransaction.TransactionPartnerName);

                                if (strCommand.Contains("@Tytulem"))
                                    command.Parameters.AddWithValue("@Tytulem", currentTransaction.TransactionPaymentDetails);

                                if (strCommand.Contains("@SaldoPoOperacji"))
                                    command.Parameters.AddWithValue("@SaldoPoOperacji", currentTransaction.TransactionBalance);

                                try
                                {
                                    command.ExecuteNonQuery();

                                    // Runs only after the insert succeeds. If it throws, the catch
                                    // below handles it like a failed insert, and the transaction
                                    // stays queued unless the user answers No.
                                    UpdateTransactionGroupAndStatusAndNote(currentTransaction
                                                        , NotifySettings.AssignStatusNameAfterImport
                                                        , NotifySettings.AssignGroupNameAfterImport
                                                        , null);
                                    this.queue.Dequeue();

                                    processed += 1;
                                }
                                catch (Exception ex)
                                {
                                    // Shown on the export thread, which blocks with the queue
                                    // still locked. Yes leaves the transaction at the head so the
                                    // loop retries it at once; No drops it.
                                    if (MessageBox.Show("Operacja: " + currentTransaction.TransactionId + "nie została wyeksportowana - błąd: " + Environment.NewLine + ex.Message + Environment.NewLine +
                                                    "Czy chcesz ponowić próbę?", GateName, MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        this.queue.Dequeue();
                                    }
                                }

                                // Parameters are added again for every transaction, so they must
                                // be cleared before the next one.
                                command.Parameters.Clear();
                            }

                            // After three successful inserts this reports "Ilość zapisanych
                            // operacji: 3. W kolejce: 0."; dropped transactions are not counted as
                            // processed.
                            OnPostToastNotification(new PostToastNotificationEventArgs("", "", null){
                        Title   = GateName,
                        Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", processed, queue.Count)
                    });
                        }
                    }

                    this.ShowCompletedInfo();

                    // If nothing is left, this clears a signal that arrived during the run, so the
                    // next wait does not return at once for an empty queue.
                    lock (queue)
                    {
                        if (queue.Count == 0)
                            workToDoWaitHandle.Reset();
                    }
                }
                catch (Exception ex)
                {
                    this.OnExceptionOccurred(new Exception("Eksport operacji do bazy SQLServer zakończony błędem:" + Environment.NewLine + ex.Message, ex));
                }
            }
        }
    }

    #endregion Methods
}
