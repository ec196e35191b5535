/*
 * Holds process-wide constants and path helpers, reached through the static Instance.
 * ApplicationStartupPath and ApplicationStartupParams must be assigned before the path getters or
 * mode flags are read, because each one combines or searches those strings. Per-user files sit in
 * a subfolder named by APP_NAME under the roaming or local application-data folder.
 */
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.JPK;
using System;
using System.IO;

namespace dorvaRel.Configuration
{
    public class AppConfiguration
    {
        public const string APP_NAME = "emSzmal 3";
        public static readonly int MAX_DEMO_ACCOUNT_COUNT = 1;
        public static AppConfiguration Instance { get; private set; } = new AppConfiguration();

        public static readonly DateTime MAX_DATETIME = new DateTime(2100, 1, 1);
        public static readonly DateTime MIN_DATETIME = new DateTime(1900, 1, 1);

        public const decimal MAX_DECIMAL = 100000000.00m;
        public const decimal MIN_DECIMAL = -100000000.00m;


        public static bool IsBetaMode
        {
            get
            {
                // Each mode flag is a lowercase substring test on the raw parameter string, so
                // "-BETA" also matches. A null ApplicationStartupParams throws when any flag is
                // read.
                return AppConfiguration.Instance.ApplicationStartupParams.ToLower().Contains("-beta");
            }
        }

        public static bool IsCEFMode
        {
            get
            {
                return AppConfiguration.Instance.ApplicationStartupParams.ToLower().Contains("-cef");
            }
        }

        public static bool IsWebView2Mode
        {
            get
            {
                return AppConfiguration.Instance.ApplicationStartupParams.ToLower().Contains("-webview2");
            }
        }

        public static bool IsKSeFMode
        {
            get
            {
                return AppConfiguration.Instance.ApplicationStartupParams.ToLower().Contains("-ksef");
            }
        }

        public string ApplicationStartupPath { get; set; }
        public string ApplicationStartupParams { get; set; }

        public string GetAppXsltPath { get { return Path.Combine(this.ApplicationStartupPath, "Xslt"); } }

        public string GetAppConfigPath { get { return Path.Combine(this.ApplicationStartupPath, "config"); } }

        public string GetPluginsConfigPath { get { return Path.Combine(this.ApplicationStartupPath, "config", "plugins"); } }

        public string GetUserAppDataPath()
        {
            // The subfolder is only named here and is not created.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppConfiguration.APP_NAME);
        }

        public string GetUserLocalAppDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppConfiguration.APP_NAME);
        }

        public string GetSessionManagerJSONConfigFullPath()
        {
            // Builds SessionManager_<DBName>.json and then strips every character that is invalid
            // in a file name by splitting on those characters and joining with nothing, e.g. a
            // DBName of "srv/db" gives SessionManager_srvdb.json.
            return Path.Combine(AppConfiguration.Instance.GetUserAppDataPath(), string.Join("", ("SessionManager_" + dorvaRelRepository.DBName + ".json").Split(Path.GetInvalidFileNameChars())));
        }

        public string GetSessionManagerJSONConfigFullPathForSecurityUser()
        {
            // Applies the same stripping, with the security user name appended after an underscore
            // so that each user gets a separate file.
            return Path.Combine(AppConfiguration.Instance.GetUserAppDataPath(), string.Join("", ("SessionManager_" + dorvaRelRepository.DBName + "_" + dorvaRelRepository.SecurityUserName + ".json").Split(Path.GetInvalidFileNameChars())));
        }

        /// <summary>
        /// ConfigurationManager overwrites this from its MojaFirmaSettings each time it applies
        /// dependent settings. Until then this empty object is what readers see.
        /// </summary>
        public Podmiot PodmiotJPK = new Podmiot();
        public MojaFirmaSettings MojaFirmaSettings = new MojaFirmaSettings();
    }
}
