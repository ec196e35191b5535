/*
 * Sets up and starts the desktop application on its main thread. It fixes the Polish culture,
 * routes unhandled exceptions to ErrorSink and, under Mono, installs a context that passes posted
 * callbacks' errors on. It then runs the startup dialog and signs a user in, either by the logon
 * form or as the default admin when global settings turn security off. Only after that does it
 * load configuration, licence, proxy and UI settings, then run the main form. Leaving either
 * dialog with Cancel (or Abort for the startup one) exits before any configuration is loaded.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.Security;
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Set before any form or dialog exists, so every window and all formatting use Polish.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            // Both hooks are in place before the first dialog, so errors during startup and
            // sign-in also reach ErrorSink.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadException;
            // Mono's WindowsFormsSynchronizationContext posts through Control.BeginInvoke, which keeps a callback's exception
            // for EndInvoke, so an async void handler's error (the KSeF sign-in, ...) never reached Application.ThreadException
            // as it does under .NET. The UI thread's context hands it on itself.
            if (Type.GetType("Mono.Runtime") != null)
            {
                SynchronizationContext.SetSynchronizationContext(new ThreadExceptionSynchronizationContext(new WindowsFormsSynchronizationContext()));
                // Stops Windows Forms from installing its own context when a control is created,
                // which would replace the wrapper just set.
                WindowsFormsSynchronizationContext.AutoInstall = false;
            }
            AppConfiguration.Instance.ApplicationStartupPath = dorvaRelApp.GetAppPath();
            // Arguments are joined with semicolons: "a" and "b" give "a;b", and no arguments give
            // an empty string.
            dorvaRelApp.Command = string.Join(";", args);
            DevExpress.UserSkins.BonusSkins.Register();

            using (var startup = new XtraFormSystemStartup())
            {
                DialogResult result = startup.ShowDialog(null);
                if (result == DialogResult.Abort || result == DialogResult.Cancel)
                {
                    Application.Exit();
                    return;
                }
            }

            bool isAdminMode = false;
            bool disableSecurity = false;
            SecurityUser user = null;

            // Global settings are read on their own here, before LoadConfiguration, because they
            // decide whether the logon dialog is shown. A null result leaves security on.
            object globalSettings = ConfigurationManager.CreateInstance(GlobalSettings.SettingsId);
            if (globalSettings != null)
            {
                disableSecurity = ((GlobalSettings)globalSettings).DisableSecurityAndLogins;
            }

            if (disableSecurity)
            {
                // With security off, the default user signs in as admin without any dialog.
                user = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(dorvaRelRepository.Instance.DefaultSzefId);
                isAdminMode = true;
            }
            else
            {
                using (var logon = new XtraFormSecurityAppLogon())
                {
                    logon.SetAutoStartUserAndPassword(dorvaRelApp.DefaultUser, dorvaRelApp.DefaultUserPassword);
                    if (logon.ShowDialog() == DialogResult.Cancel)
                    {
                        Application.Exit();
                        return;
                    }
                    user = logon.SecurityUser;
                    isAdminMode = logon.IsAdminMode;
                }
            }

            dorvaRelRepository.SecurityUserName = user.SecurityUserName;
            // The security manager and privileges are set for the signed-in user before
            // LoadConfiguration runs.
            dorvaRelApp.SecurityManager.Init(user.SecurityUserId, isAdminMode);
            dorvaRelRepository.Instance.SecurityRep.ReadSecurityPriviliges(user.SecurityUserId, isAdminMode);

            ConfigurationManager configuration = ConfigurationManager.Instance;
            configuration.LoadConfiguration();
            dorvaRelApp.ConfigureLicense(configuration);
            dorvaRelApp.ConfigureProxy(configuration);

            dorvaRel.UI.dorvaRelUI.KeepLookChanges = ConfigurationManager.Instance.LookSettings.KeepLookChanges;
            dorvaRel.UI.dorvaRelUI.ShowAlerts = ConfigurationManager.Instance.GeneralSettings.ShowAlerts;
            AppConfiguration.Instance.MojaFirmaSettings = ConfigurationManager.Instance.MojaFirmaSettings;
            // Builds the JPK subject from the company settings so later code can read both from
            // AppConfiguration.
            AppConfiguration.Instance.PodmiotJPK = dorvaRel.ORM.Models.JPK.Podmiot.ToJPKPodmiot(ConfigurationManager.Instance.MojaFirmaSettings);

            // Blocks until the main form closes.
            Application.Run(new XtraFormMain());
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception, and then ErrorSink gets null.
            ErrorSink.Instance.CatchAndDisplayError(e.ExceptionObject as Exception, "", false);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ErrorSink.Instance.CatchAndDisplayError(e.Exception, "", false);
        }

        /// <summary>
        /// Posts through the UI thread's own context and hands a posted callback's exception to Application.ThreadException.
        /// </summary>
        private sealed class ThreadExceptionSynchronizationContext : SynchronizationContext
        {
            private readonly SynchronizationContext _uiContext;

            public ThreadExceptionSynchronizationContext(SynchronizationContext uiContext)
            {
                _uiContext = uiContext;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                // Each callback still runs through the UI context. An exception it throws is
                // raised through Application.OnThreadException, and so reaches
                // Application_ThreadException and ErrorSink.
                _uiContext.Post(s =>
                {
                    try
                    {
                        d(s);
                    }
                    catch (Exception ex)
                    {
                        Application.OnThreadException(ex);
                    }
                }, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                // Synchronous sends are passed on unwrapped, so their exceptions go back to the
                // caller of Send.
                _uiContext.Send(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                // The wrapper holds only its readonly inner context, so one shared instance serves
                // as every copy.
                return this;
            }
        }
    }
}
