/*
 * Pairs a NotifySettings object with a Ksiegowosc360AutoOrderBooking backend and runs the base
 * class's booking loop over them. Init hands the backend the logger, account, rules and mail
 * delegate, applies the API credentials, and then starts a background thread. Configure reapplies
 * credentials after the settings dialog and sets _areHaveWorkToDo.
 */
using IAccount;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using INotify;
using INotify.Events;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;

namespace dorvaRel
{
	public class Notify360Ksiegowosc : InvoiceBookingNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
	{
		public Notify360Ksiegowosc()
		{
			NotifySettings = new NotifySettings();
			_iAutoOrderBooking = new Ksiegowosc360AutoOrderBooking();
		}

		public override string GateName
		{
			get { return "Rozliczanie faktur w 360ksiegowosc.pl"; }
		}

		public override string GateVer
		{
			get { return "1.9"; }
		}

		public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
		{
			base.Init(a, smtpClient);

			// These must be set before the thread starts, since PerformSendNotify works on the
			// same backend instance.
			_iAutoOrderBooking.Logger = this;
			_iAutoOrderBooking.Account = a;
			_iAutoOrderBooking.BookingRules = NotifySettings;
			_iAutoOrderBooking.SendMailMethod = new SendMailDelegate(SendMail);

			SetConnecivity();

			LoggingEnabled = NotifySettings.LogDebug;

			var thread = new Thread(new ThreadStart(PerformSendNotify));
			// A background thread, so it does not keep the process alive on exit.
			thread.IsBackground = true;
			thread.Start();
		}

		public override void Configure(object o)
		{
			using (FormNotifySettings frm = new FormNotifySettings(this))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					SetConnecivity();

					LoggingEnabled = NotifySettings.LogDebug;

					// Runs only after OK; a cancelled dialog leaves credentials and logging
					// untouched.
					_areHaveWorkToDo.Set();
				}
			}
		}

		public NotifySettings NotifySettings { get; set; }

		public override void SetConnecivity()
		{
			_iAutoOrderBooking.SetAuth(NotifySettings.Auth.Login, NotifySettings.Auth.Password);
			// APIID and APIKey become the identity and secret that the backend's CreateRequest
			// uses to sign every call.
			_iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, NotifySettings.ApiSettings.APIID, NotifySettings.ApiSettings.APIKey, NotifySettings.ApiSettings.APIEmployeeID, "", 1000);
		}

		public List<Section> GetOrderStates()
		{
			return new List<Section>();
		}

		private void PerformSendNotify()
		{
			PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
		}

		/// <summary>
		/// These explicit interface events forward subscriptions to the base class events, so
		/// handlers attached either way receive the same raised events.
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
	}
}
