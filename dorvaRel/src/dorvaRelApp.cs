using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Imports;
using dorvaRel.ORM;
using dorvaRel.ORM.Utils;
using dorvaRel.SessionManager;

namespace dorvaRel
{
    /// <summary>
    /// Stan całej aplikacji: wersja, menedżery rachunków, bezpieczeństwo, ustawienia startowe.
    /// </summary>
    public static class dorvaRelApp
    {
        #region Wersja

        public const string APP_VER = "3.0.0.0";
        public static readonly DateTime APP_REL_DATE = new DateTime(2026, 12, 1);
        /// <summary>
        /// Do tego dnia działa niezarejestrowana (próbna) wersja programu.
        /// </summary>
        public static readonly DateTime APP_VALID_THRU = APP_REL_DATE.AddMonths(6);

        #endregion

        #region Obiekty aplikacji

        public static AccountsManager AccountsManager { get; } = new AccountsManager();
        public static AccountsMonitor AccountsMonitor { get; } = new AccountsMonitor();
        public static SecurityManager SecurityManager { get; } = new SecurityManager();
        public static SymmetricEncryption Encrypter { get; } = new SymmetricEncryption(new string(SymmetricEncryption.INIT_DATA), new string(SymmetricEncryption.INIT_DATA) + new string(SymmetricEncryption.INIT_DATA), 256, true);
        public static Form MainForm { get; set; }

        public static bool IsDesignMode => dorvaRel.Base.Classes.App.IsDesignMode;
        public static bool IsDebugMode => Debugger.IsAttached;

        /// <summary>
        /// Parametry startowe (z wiersza poleceń lub okna startowego), rozdzielane średnikiem.
        /// </summary>
        public static string Command
        {
            get { return AppConfiguration.Instance.ApplicationStartupParams ?? ""; }
            set { AppConfiguration.Instance.ApplicationStartupParams = value; }
        }

        public static string DefaultUser { get; set; }
        public static string DefaultUserPassword { get; set; }

        #endregion

        #region Ścieżki

        public static string GetAppPath()
        {
            return Path.GetDirectoryName(typeof(dorvaRelApp).Assembly.Location);
        }

        public static string GetAppParsersPath()
        {
            return Path.Combine(GetAppPath(), "Parsers");
        }

        private static string GetDatabaseDataPath(bool forInstallation)
        {
            return Path.Combine(forInstallation ? AppConfiguration.Instance.GetAppConfigPath : AppConfiguration.Instance.GetUserAppDataPath(), "DatabaseData.xml");
        }

        #endregion

        #region Baza danych

        /// <summary>
        /// Plik ustawień w folderze config programu jest chroniony (ustawiony dla instalacji); w innym
        /// wypadku czytany jest plik użytkownika.
        /// </summary>
        public static DatabaseData GetDatabaseData(out bool isProtected, out bool securityException)
        {
            isProtected = false;
            securityException = false;
            try
            {
                string path = GetDatabaseDataPath(true);
                isProtected = File.Exists(path);
                if (!isProtected)
                {
                    path = GetDatabaseDataPath(false);
                }
                if (File.Exists(path))
                {
                    using (var stream = File.OpenRead(path))
                    {
                        return (DatabaseData)new XmlSerializer(typeof(DatabaseData)).Deserialize(stream);
                    }
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException)
            {
                isProtected = false;
                securityException = true;
            }
            return new DatabaseData();
        }

        public static void SaveDatabaseData(DatabaseData databaseData)
        {
            string path = GetDatabaseDataPath(false);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(DatabaseData)).Serialize(stream, databaseData);
            }
        }

        #endregion

        #region Aktualizacje

        /// <summary>
        /// Rozpakowuje pobrany pakiet Hot Fix (dorvaRelHF[wersja].zip) do folderu programu i usuwa go.
        /// </summary>
        public static void InstallZipHotFixes()
        {
            string appPath = AppConfiguration.Instance.ApplicationStartupPath;
            string zipFile = Path.Combine(appPath, "dorvaRelHF" + APP_VER + ".zip");
            if (File.Exists(zipFile))
            {
                using (ZipArchive archive = ZipFile.OpenRead(zipFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string destination = Path.GetFullPath(Path.Combine(appPath, entry.FullName));
                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(destination);
                        }
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(destination));
                            entry.ExtractToFile(destination, true);
                        }
                    }
                }
                File.Delete(zipFile);
            }
        }

        /// <summary>
        /// Zapamiętuje uruchomioną wersję w folderze użytkownika; zwraca true, gdy poprzednio uruchomiona
        /// była inna wersja.
        /// </summary>
        public static bool IsFirstStartupAfterUpdate()
        {
            string path = Path.Combine(AppConfiguration.Instance.GetUserAppDataPath(), "AppVersion.txt");
            string lastVersion = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
            if (lastVersion == APP_VER)
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, APP_VER);
            return lastVersion != "";
        }

        #endregion

        #region Konfiguracja

        /// <summary>
        /// Stan licencji wg reguł LicenseKeyHelper i LicenseSettings; bez poprawnego klucza kopia
        /// pozostaje niezarejestrowana.
        /// </summary>
        public static void ConfigureLicense(ConfigurationManager configuration)
        {
            LicenseSettings licenseSettings = configuration.LicenseSettings;
            licenseSettings.SetUnRegistered();
            licenseSettings.IsDemoKeyExpired = false;
            if (LicenseKeyHelper.IsLicenseIDFormatFine(licenseSettings.LicenseID ?? ""))
            {
                DateTime licenseDate = licenseSettings.SetUpLicenseDate();
                DateTime registeredOn = dorvaRelRepository.Instance.SecurityRep.GetDbCreateDate() ?? DateTime.Now;
                bool validKey = LicenseKeyHelper.CheckIfValidKey(licenseSettings.LicenseID, licenseSettings.LicenseKey ?? "", licenseDate, registeredOn);
                licenseSettings.IsRegisteredVersion = validKey && licenseSettings.IsVersionForKeyDate(licenseSettings.LicenseID, APP_REL_DATE);
                licenseSettings.IsDemoKeyExpired = !validKey && licenseSettings.LicenseID.ToLower().Contains("demo");
            }
            licenseSettings.IsTrialVersionExpired = !licenseSettings.IsRegisteredVersion && DateTime.Today > APP_VALID_THRU;
        }

        public static void ConfigureProxy(ConfigurationManager configuration)
        {
            ProxySettings proxySettings = configuration.ProxySettings;
            if (string.IsNullOrEmpty(proxySettings.Host))
            {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                return;
            }
            var proxy = new WebProxy(proxySettings.Host, proxySettings.Port);
            if (proxySettings.RequireAuth)
            {
                proxy.Credentials = new NetworkCredential(proxySettings.Login, proxySettings.Password);
            }
            WebRequest.DefaultWebProxy = proxy;
        }

        #endregion

        #region Menedżer sesji

        public static void InitSessionManager()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        private static string GetSessionManagerConfigPath()
        {
            return ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings
                ? AppConfiguration.Instance.GetSessionManagerJSONConfigFullPathForSecurityUser()
                : AppConfiguration.Instance.GetSessionManagerJSONConfigFullPath();
        }

        public static void LoadSessionManagerConfig()
        {
            string path = GetSessionManagerConfigPath();
            if (File.Exists(path))
            {
                SessionManagerConfigurationService.LoadFromJsonString(File.ReadAllText(path));
            }
        }

        public static void SaveSessionManagerConfig()
        {
            string path = GetSessionManagerConfigPath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            SessionManagerConfigurationService.SaveToFile(path);
        }

        /// <summary>
        /// Przekazuje modułom importu punkt obsługi programu, który sprawdza ImportBase.
        /// </summary>
        public static void InitExternalServicePoints()
        {
            ImporterTools.MyServicePoint = dorvaRel.Base.ServicePoint.ServicePoint.ABCD_1234 + new string(dorvaRel.Base.ServicePoint.ServicePoint.SERVICE_POINT_DATA);
        }

        #endregion
    }
}
