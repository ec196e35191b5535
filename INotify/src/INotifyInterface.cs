/*
 * Declares the contract for notification gates, with members to initialise one with an account and
 * SMTP client, add transactions, send notifications and report exceptions and toasts through
 * events. INotify2, INotify3 and INotify4 add, in turn, a certificate and custom name, a priority,
 * and a ManualResetEvent-based SendNotify overload on top of the base.
 */
using System;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using IAccount;
using IAutoOrderBooking;
using INotify.Events;
using ITransaction;

namespace INotify
{
    interface IKeyChecker
    {
        string CorrectLicenseKey { get; }      
        bool CheckLicenseKey(string licenseId, string licenseKey);
    }

    public interface INotify
    {
        string GateName { get; }
        string GateVer { get; }
        Type GateType { get; }
        bool IsEnabled { get; set; }
        bool ForManualNotifiesOnly { get; set; }
        string RequiredLicense { get; }

        Guid PresistGuid { get; set; }

        event ExceptionOccurredEventHandler ExceptionOccurred;
        event PostToastNotificationEventHandler PostToastNotification;

        void Init(IAccount.IAccount a, SmtpClient smtpClient);
        void AddTransaction(ITransaction.ITransaction t);
        void SendNotify();

        void Configure(object o);
        void ShowNotifyWindow(object o);
    }

    public interface INotify2 : INotify
    {
        string Certificate { get; set; }
        string CustomName { get; set; }        
    }

    public interface INotify3 : INotify2, INotify
    {
        int Priority { get; set; }
    }

    public interface INotify4 : INotify3, INotify2, INotify
    {
        /// <summary>
        /// Overload that takes a ManualResetEvent and returns one, alongside the parameterless
        /// SendNotify inherited from INotify.
        /// </summary>
        ManualResetEvent SendNotify(ManualResetEvent waitForPluginAwaiter);
    }
}
