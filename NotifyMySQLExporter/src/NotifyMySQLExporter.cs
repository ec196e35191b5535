/*
 * Exports queued bank transactions as rows in a MySQL table. AddTransaction filters each
 * transaction by the sign of its amount before queuing it, and SendNotify only signals an event. A
 * background thread started by Init waits on that event, opens a connection built from
 * NotifySettings, builds one INSERT from the column mapping and drains the queue through it. The
 * queue is locked whenever the worker reads or changes it. Configure opens the settings dialog on
 * this same NotifySettings object.
 */
using INotify;
using ITransaction;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace dorvaRel
{
	public class NotifyMySQLExporter : NotifyBase3, INotify3
	{
		/// <summary>
		/// SendNotify sets this event to wake the worker. The worker also wakes every minute
		/// without it.
		/// </summary>
		private AutoResetEvent _areHaveWorkToDo = new AutoResetEvent(false);

		public NotifyMySQLExporter()
			: base()
		{
			NotifySettings = new NotifySettings();
		}

		#region Properties

		public override string GateName
		{
			get
			{
				return "Eksport operacji do bazy MySQL";
			}
		}

		public override string GateVer
		{
			get
			{
				return "2.1";
			}
		}

		public override string RequiredLicense
		{
			get { return "PRO"; }
		}

		public NotifySettings NotifySettings { get; set; }

		#endregion

		public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
		{
			base.Init(a, smtpClient);
			// The worker loops for the life of the process; as a background thread it does not
			// keep the process alive. Nothing is exported until Init has run.
			new Thread(PerformSendNotify) { IsBackground = true }.Start();
		}

		/// <summary>
		/// An amount of zero or above counts as incoming and below zero as outgoing. For example,
		/// an amount of 0 with incoming export switched off is dropped before it reaches the queue.
		/// </summary>
		public override void AddTransaction(ITransaction.ITransaction t)
		{
			if (!NotifySettings.ExportIncomingPayments && t.TransactionAmount >= 0) return;
			if (!NotifySettings.ExportOutgoingPayments && t.TransactionAmount < 0) return;
			base.AddTransaction(t);
		}

		public override void SendNotify()
		{
			_areHaveWorkToDo.Set();
		}

		public override void Configure(object o)
		{
			using (var form = new FormNotifySettings(this))
			{
				form.ShowDialog();
			}
		}

		private void PerformSendNotify()
		{
			while (true)
			{
				try
				{
					// Returns on a signal or after 60 seconds, so transactions left queued by an
					// earlier failed pass are retried even without a new SendNotify.
					_areHaveWorkToDo.WaitOne(60 * 1000);
					lock (queue)
					{
						if (queue.Count == 0)
						{
							continue;
						}
					}

					var builder = new MySqlConnectionStringBuilder();
					var useSSL = false;
					// A port text that contains NOSSL, in any case, has the marker removed and
					// sets SslMode to None. For example, "3307 nossl" becomes port 3307, and an
					// empty text becomes 3306. Text that is not a number makes UInt32.Parse throw;
					// the outer catch reports it and the queue stays intact.
					var port = (NotifySettings.Port ?? string.Empty).ToUpper();
					if (port.Contains("NOSSL"))
					{
						useSSL = true;
						port = port.Replace("NOSSL", "");
					}

					port = port.Trim();

					builder.Server = NotifySettings.Host;
					builder.Port = UInt32.Parse(string.IsNullOrEmpty(port) ? "3306" : port);
					builder.Database = NotifySettings.Database;
					builder.CharacterSet = "utf8";
					builder.UserID = NotifySettings.UserLogin;
					builder.Password = NotifySettings.UserPassword;
					builder.ConnectionTimeout = 10000;
					if (useSSL)
					{
						builder.SslMode = MySqlSslMode.None;
					}

					using (var con = new MySqlConnection(builder.ConnectionString))
					{
						con.Open();
						var insertCommand = new MySqlCommand();
						insertCommand.Connection = con;
						insertCommand.CommandType = System.Data.CommandType.Text;
						insertCommand.CommandTimeout = 30000;
						var insertCommandText = "INSERT INTO " + NotifySettings.DatabaseTable + " ";
						var sbColumns = new StringBuilder("(");
						var sbParams = new StringBuilder("(");
						bool first = true;
						// Each mapping row with a non-blank Destination adds that column name and
						// a parameter named ?Source. For example, rows Id→id and Kwota→amount give
						// INSERT INTO table (id,amount) VALUES (?Id,?Kwota). The literal keys must
						// match COLUMN_MAPPINGS.
						foreach (System.Data.DataRow row in NotifySettings.ColumnMapping.Rows)
						{
							if (string.IsNullOrEmpty(row["Destination"].ToString().Trim()))
							{
								continue;
							}

							if (!first)
							{
								sbColumns.Append(",");
								sbParams.Append(",");
							}
							sbParams.Append("?" + row["Source"]);
							sbColumns.Append(row["Destination"]);
							first = false;
						}

						sbColumns.Append(") ");
						sbParams.Append(") ");

						insertCommandText += sbColumns.ToString() + " VALUES " + sbParams.ToString();
						insertCommand.CommandText = insertCommandText;

						lock (queue)
						{
							int operationsExported = 0;
							while (queue.Count > 0)
							{
								ITransaction.ITransaction t = queue.Peek();
								if (t != null)
								{
									var operationDate = new MySqlDateTime(t.TransactionOperationDate);
									var bookingDate = new MySqlDateTime(t.TransactionBookingDate);
									// A parameter is added only when its placeholder appears in
									// the command text, so unmapped fields are not bound.
									if (insertCommandText.Contains("?Id"))
									{
										insertCommand.Parameters.Add("?Id", MySqlDbType.Int32).Value = t.TransactionId;
									}

									if (insertCommandText.Contains("?DataKsiegowania"))
									{
										insertCommand.Parameters.Add("?DataKsiegowania", MySqlDbType.DateTime).Value = bookingDate;
									}

									if (insertCommandText.Contains("?DataOperacji"))
									{
										insertCommand.Parameters.Add("?DataOperacji", MySqlDbType.DateTime).Value = operationDate;
									}

									if (insertCommandText.Contains("?Kwota"))
									{
										insertCommand.Parameters.Add("?Kwota", MySqlDbType.Decimal).Value = t.TransactionAmount;
									}

									if (insertCommandText.Contains("?OpisOperacji"))
									{
										insertCommand.Parameters.Add("?OpisOperacji", MySqlDbType.VarString).Value = t.TransactionDescription;
									}

									if (insertCommandText.Contains("?RodzajOperacji"))
									{
										insertCommand.Parameters.Add("?RodzajOperacji", MySqlDbType.VarString).Value = t.TransactionType;
									}

									if (insertCommandText.Contains("?NrRachunku"))
									{
										insertCommand.Parameters.Add("?NrRachunku", MySqlDbType.VarString).Value = t.TransactionPartnerAccountNoVirtual;
									}

									if (insertCommandText.Contains("?NrRachunkuWAplikacji"))
									{
										// This value is taken from the account given to Init, not
										// from the transaction.
										insertCommand.Parameters.Add("?NrRachunkuWAplikacji", MySqlDbType.VarString).Value = _a.AccountNumber;
									}

									if (insertCommandText.Contains("?NazwaNadawcyOdbiorcy"))
									{
										insertCommand.Parameters.Add("?NazwaNadawcyOdbiorcy", MySqlDbType.VarString).Value = t.TransactionPartnerName;
									}

									if (insertCommandText.Contains("?Tytulem"))
									{
										insertCommand.Parameters.Add("?Tytulem", MySqlDbType.VarString).Value = t.TransactionPaymentDetails;
									}

									if (insertCommandText.Contains("?SaldoPoOperacji"))
									{
										insertCommand.Parameters.Add("?SaldoPoOperacji", MySqlDbType.Decimal).Value = t.TransactionBalance;
									}

									// On success the configured status and group are assigned, and
									// only then is the transaction removed. On failure the user is
									// asked what to do: No drops the transaction, while Yes leaves
									// it at the head so the loop retries it at once.
									try
									{
										insertCommand.ExecuteNonQuery();
										UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);
										queue.Dequeue();
										operationsExported++;
									}
									catch (Exception e)
									{
										if (MessageBox.Show(
											"Operacja: " + t.TransactionId + " nie została wyeksportowana - błąd: " + Environment.NewLine +
											e.Message + Environment.NewLine +
											"Czy chcesz ponowić próbę?",
											GateName,
											MessageBoxButtons.YesNo) == DialogResult.No)
										{
											queue.Dequeue();
										}
									}
									// Cleared after every attempt, success or failure, so the next
									// transaction does not add parameter names that are already
									// present.
									insertCommand.Parameters.Clear();
								}
							}
							// Sent once per pass while the queue lock is still held. It reports
							// how many rows were written and the current queue count.
							OnPostToastNotification(new INotify.Events.PostToastNotificationEventArgs(string.Empty, string.Empty, null)
							{
								Title = GateName,
								Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.",
									operationsExported,
									queue.Count)
							});
						}
					}
					ShowCompletedInfo();
					lock (queue)
					{
						// When nothing remains, this clears any signal that SendNotify set during
						// the export, so the worker waits again instead of waking for an empty
						// queue.
						if (queue.Count == 0)
						{
							_areHaveWorkToDo.Reset();
						}
					}
				}
				catch (Exception e)
				{
					// Connection, parsing and command errors end only this pass. The loop keeps
					// running and the queue is retried on the next wake.
					OnExceptionOccurred(new Exception("Eksport operacji do bazy MySQL zakończony błędem:" + Environment.NewLine + e.Message, e));
				}
			}
		}

		/// <summary>
		/// These explicit interface events forward subscriptions to the base class events, so
		/// handlers attached through INotify receive what the base raises.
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
