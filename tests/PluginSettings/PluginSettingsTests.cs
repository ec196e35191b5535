/*
 * Opens the plug-ins' Configure windows under a WinForms timer that records each modal form and
 * cancels it, and turns an exception, a missing window or a message box into an error text. One
 * test takes each plug-in type the account's plug-in list loads and configures it twice: once
 * freshly created with its events and a new guid, then again after Init with an SMTP client and,
 * for INotify2, a certificate. All failures are gathered into one assertion. The other tests check
 * that a 45-day period, and a status name, survive a window closed with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.Tests.ProgramJobs;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using Account = dorvaRel.Classes.Account;

namespace dorvaRel.Tests.PluginSettings
{
    /// <summary>
    /// The plug-ins' settings windows as the account's plug-in list (XtraUserControlAccountPlugins) opens them: every
    /// Notify*.dll beside the program listed as its Load lists them, each plug-in made and configured as "Dodaj" does behind
    /// its licence check (a new instance, its events, Configure(list), Init(account, SMTP client)), then configured again as
    /// "Konfiguruj" does with the plug-in in the account.
    /// </summary>
    public class PluginSettingsTests : IClassFixture<ProgramStarted>
    {
        private readonly ProgramStarted _program;

        public PluginSettingsTests(ProgramStarted program)
        {
            _program = program;
            // Code that reaches the static repository instance during these tests uses the
            // fixture's repository.
            dorvaRelRepository.Instance = program.Repo;
        }

        /// <summary>Configure run with its modal window closed once shown; what went wrong, or null.</summary>
        private static string Open(INotify.INotify n, object owner)
        {
            var errors = new List<Exception>();
            var shown = new List<Form>();
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened visible modal form, so a message
                // box shown over the settings window is handled before the window itself.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null) return;
                if (!shown.Contains(modal)) shown.Add(modal);
                // ticks counts only ticks where a modal form is present, so every fifth such tick
                // (about half a second at 100 ms) sets Cancel. That closes the form and lets its
                // ShowDialog return; a nested box is closed first, then the window.
                if (++ticks % 5 == 0) modal.DialogResult = DialogResult.Cancel;
            };
            // Exceptions thrown in UI event handlers while the modal loop runs go to
            // Application.ThreadException and would not reach the catch around Configure.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            timer.Start();
            try { n.Configure(owner); }
            catch (Exception e) { errors.Add(e); }
            finally { timer.Stop(); timer.Dispose(); Application.ThreadException -= onError; }
            // Only the first error is reported, even when several were collected.
            if (errors.Count > 0) return errors[0].GetType().Name + ": " + errors[0].Message;
            if (shown.Count == 0) return "no window";
            // A recorded form for which MessageText gives text counts as a message box; any other
            // window counts as success.
            Form box = shown.FirstOrDefault(f => MessageText(f) != null);
            return box != null ? "message box: " + MessageText(box) : null;
        }

        [Fact]
        public void SettingsWindow_ClosesAndKeepsAPeriodItsListLacks()
        {
            // A period stored outside the window's list (14, 30, 60, 90) selects nothing there.
            var optima = new NotifyOptima();
            optima.NotifySettings.IdentifyMaxPeriodInDays = 45;
            Assert.Null(Open(optima, null));
            // The window was cancelled, so the stored value is expected to stay 45 rather than
            // change to one of the listed periods.
            Assert.Equal(45, optima.NotifySettings.IdentifyMaxPeriodInDays);

            var selronix = new NotifySelronixPrestizProBufor();
            selronix.NotifySettings.IdentifyMaxPeriodInDays = 45;
            Assert.Null(Open(selronix, null));
            Assert.Equal(45, selronix.NotifySettings.IdentifyMaxPeriodInDays);
        }

        [Fact]
        public void EveryPluginsSettingsWindow_Opens()
        {
            Account account = _program.NewAccount("Pluginy " + Unique());
            var list = new XtraUserControlAccountPlugins();
            list.Init(account);
            Call(list, "LoadPluginTypes");
            var available = Field<List<INotify.INotify>>(list, "_availablePlugins");
            // The lower bound of 40 keeps an empty or short plug-in list from letting the loop
            // pass with nothing checked.
            Assert.True(available.Count >= 40, "plug-ins listed: " + available.Count);

            var failed = new List<string>();
            foreach (INotify.INotify listed in available)
            {
                // A new instance of the listed type is configured rather than the listed object,
                // which needs each plug-in type to have a public parameterless constructor.
                var n = (INotify.INotify)Activator.CreateInstance(listed.GetType());
                Classes.AccountEx.AttachNotifiesEvents(n);
                n.PresistGuid = Guid.NewGuid();
                string error = Open(n, list);
                if (error != null) failed.Add(listed.GetType().Name + " (Dodaj): " + error);
                n.Init(account, ConfigurationManager.Instance.SmtpSettings.GetSmtpClientWithFakeDomain());
                if (n is INotify.INotify2 n2)
                    n2.Certificate = INotify.CodeProtection.SECRET_KEY + "plugin";
                error = Open(n, list);
                if (error != null) failed.Add(listed.GetType().Name + " (Konfiguruj): " + error);
            }
            // A single assertion lists every failing plug-in and step together, rather than
            // stopping at the first.
            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }

        [Fact]
        public void SubiektNexoSettings_KeepTheirDayCount_WhenTheListDoesNotOfferIt()
        {
            Account account = _program.NewAccount("Pluginy " + Unique());
            var list = new XtraUserControlAccountPlugins();
            list.Init(account);
            var n = new NotifySubiektNexo();
            n.NotifySettings.IdentifyMaxPeriodInDays = 45;
            n.NotifySettings.AssignStatusNameAfterImport = "Wyeksportowana";

            Assert.Null(Open(n, list));
            Assert.Equal(45, n.NotifySettings.IdentifyMaxPeriodInDays);
            Assert.Equal("Wyeksportowana", n.NotifySettings.AssignStatusNameAfterImport);
        }
    }
}
