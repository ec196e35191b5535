/*
 * Plugs the Magento 2 booking engine into the notification framework. The constructor creates the
 * settings and the engine. Init gives the engine its logger, account, rules and mail sender,
 * applies the connection settings and then starts the worker loop from the base class on a
 * background thread. Configure reapplies the settings after the dialog is confirmed. The explicit
 * event members route subscriptions made through the INotify interface to this class's own events.
 */
using System.Net.Mail;
using System.Threading;
using IAccount;
using INotify;
using INotify.Events;
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;


namespace dorvaRel
{
  public class NotifyMagento2 : OrderBookingNotifyBase, INotify.INotify4
  {
    public NotifyMagento2()
      : base()
    {
      NotifySettings = new NotifySettings();
      _iAutoOrderBooking = new Magento2AutoOrderBooking();
    }

    public override string GateName
    {
      get { return "Rozliczanie zamówień w Magento 2"; }
    }

    public override string GateVer
    {
      get { return "1.8"; }
    }

    public NotifySettings NotifySettings { get; set; }

    /// <summary>
    /// The engine is fully wired and connected before the worker thread starts, so the loop never
    /// sees an engine without rules or credentials. Because the thread is a background thread, it
    /// does not keep the process alive.
    /// </summary>
    public override void Init(IAccount.IAccount a, SmtpClient smtpClient)
    {
      base.Init(a, smtpClient);
      _iAutoOrderBooking.Logger = this;
      _iAutoOrderBooking.Account = a;
      _iAutoOrderBooking.BookingRules = NotifySettings;
      _iAutoOrderBooking.SendMailMethod = SendMail;

      SetConnecivity();
      LoggingEnabled = NotifySettings.LogDebug;

      Thread myNewThread = new Thread(PerformSendNotify);
      myNewThread.IsBackground = true;
      myNewThread.Start();
    }

    /// <summary>
    /// Cancelling the dialog leaves connection and logging untouched. On OK, the settings are
    /// applied first and only then is _areHaveWorkToDo signalled.
    /// </summary>
    public override void Configure(object o)
    {
      using (FormNotifySettings f = new FormNotifySettings(this))
      {
        if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          SetConnecivity();
          LoggingEnabled = NotifySettings.LogDebug;
          _areHaveWorkToDo.Set();
        }
      }
    }

    /// <summary>
    /// The URL and token go to SetConnecivity, while login and password are passed separately
    /// through SetAuth; both are re-read from NotifySettings on every call.
    /// </summary>
    public override void SetConnecivity()
    {
      _iAutoOrderBooking.SetConnecivity(NotifySettings.ApiSettings.APIUrl, "", NotifySettings.ApiSettings.APIToken, "", "", 1000);
      _iAutoOrderBooking.SetAuth(NotifySettings.ApiSettings.Login, NotifySettings.ApiSettings.Password);
    }
    private void PerformSendNotify()
    {
      PerformSendNotifyImplementation(NotifySettings, _iAutoOrderBooking);
    }

    /// <summary>
    /// Handlers attached through the INotify interface are added to this class's own
    /// ExceptionOccurred event, so they receive whatever that event raises.
    /// </summary>
    event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
    {
      add
      {
        ExceptionOccurred += value;
      }

      remove
      {
        ExceptionOccurred -= value;
      }
    }

    event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
    {
      add
      {
        PostToastNotification += value;
      }

      remove
      {
        PostToastNotification -= value;
      }
    }
  }
}
