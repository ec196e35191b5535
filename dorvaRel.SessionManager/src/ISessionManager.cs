/*
 * Checks a license key against a hash tied to this machine, and holds the process-wide JSON
 * configuration for account providers. ServicePoint.CheckLicenseKey builds the expected key from
 * the license id, the machine name and the OS version, and caches it for CorrectLicenseKey before
 * comparing. SessionManagerConfigurationService keeps one static JObject shaped as {"Providers":
 * {"<id>": {...}}}. Its Load, Set and Save methods replace that object, edit it in place or write
 * it out, and provider entries are keyed by the id's decimal string.
 * GetTransactionsImportOrderOnline reads the reverse-order flag through SessionManagerBase and
 * otherwise falls back to a fixed per-provider default, and ChangeImportInReverseOrderSetting
 * writes the flipped flag back here.
 */
using dorvaRel.Base.ServicePoint;
using dorvaRel.Crypto;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Providers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace dorvaRel.SessionManager
{
    /// <summary>
    /// The key check depends on the current host: a key computed on one machine matches there only
    /// while the machine name and OS version string stay unchanged.
    /// </summary>
    public class ServicePoint : IKeyChecker
    {
        private static string GetMachineName()
        {
            return System.Environment.MachineName;
        }

        private static string GetOSVersion()
        {
            return System.Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// Empty until CheckLicenseKey runs. After that it holds the last computed expected key,
        /// whether or not the check passed.
        /// </summary>
        private string correctLicenseKey = "";

        /// <summary>
        /// Returns "" unless CheckLicenseKey has been called first.
        /// </summary>
        public string CorrectLicenseKey { get { return correctLicenseKey; } }

        /// <summary>
        /// Returns true when licenseKey equals the expected hash exactly (case-sensitive, dashed
        /// uppercase hex), or when its upper-cased form equals the ABCD_1234 constant of
        /// dorvaRel.Base.ServicePoint.ServicePoint; otherwise false.
        /// </summary>
        public bool CheckLicenseKey(string licenseId, string licenseKey)
        {
            var md5 = System.Security.Cryptography.MD5.Create();
            var antyDec = new AntyDecompiler();
            // The parts are joined with no separators and encoded as UTF-16 little-endian, so the
            // same text in another encoding hashes differently. For example, id "7", machine "PC1"
            // and version "X" hash the string "7PC1XABCD".
            var data = System.Text.Encoding.Unicode.GetBytes(licenseId + GetMachineName() + GetOSVersion() + "ABCD");
            data = md5.ComputeHash(data);
            // BitConverter.ToString formats the 16-byte MD5 digest as 16 uppercase hex pairs
            // joined by dashes, 47 characters in all (e.g. "0A-1B-..."). A caller's key must match
            // this exact form.
            correctLicenseKey = System.BitConverter.ToString(data);
            // licenseKey.ToUpper() runs only when the first comparison fails, so a null key throws
            // at that point.
            if (licenseKey == correctLicenseKey || dorvaRel.Base.ServicePoint.ServicePoint.ABCD_1234 == licenseKey.ToUpper())
            {
                return true;
            }
            return false;
        }
    }

    public partial class AntyDecompiler
    {
        /// <summary>
        /// Explicit 10-byte layout: poleA covers bytes 0–3 and poleB covers bytes 5–8, so byte 4
        /// and byte 9 belong to neither field.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 10)]
        public struct NieregularnaStruktura
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public int poleA;
            [System.Runtime.InteropServices.FieldOffset(5)]
            public int poleB;
        }

        /// <summary>
        /// Runs OperacjeNaWskaznikach on a local struct, loops until poleA is nonzero, increments
        /// poleB and calls TryCatch. The constructor itself keeps none of these values.
        /// </summary>
        public AntyDecompiler()
        {
            NieregularnaStruktura obiektStruktury = new NieregularnaStruktura();
            var wypisz = "1";
            if (wypisz == "1")
            {
                OperacjeNaWskaznikach(ref obiektStruktury);
                // If poleA is still 0 after the call, the body sets it to 11 on the first pass, so
                // the loop body runs at most once.
                while (obiektStruktury.poleA == 0)
                {
                    if (obiektStruktury.poleA == 0)
                    {
                        obiektStruktury.poleA = obiektStruktury.poleA != 0 ? 0 : 11;
                    }
                }
            }
            obiektStruktury.poleB++;
            TryCatch(wypisz);
        }

        /// <summary>
        /// The finally block assigns "Błąd!" before the return statement reads s, so the method
        /// returns "Błąd!" for any input.
        /// </summary>
        string TryCatch(string s)
        {
            try
            {
                var a = (byte)0;
                switch (a)
                {
                    case 0:
                        s = "1";
                        break;
                    case 1:
                        s = "1";
                        break;
                    default:
                        break;
                }
                if (s == "TEST")
                {
                    throw new System.Exception("Błąd aplikacji.");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s = "Błąd!";
            }
            return s;
        }
    }

    /// <summary>
    /// All members are static, so every caller in the process reads and edits the same
    /// configuration.
    /// </summary>
    public class SessionManagerConfigurationService
    {
        /// <summary>
        /// The static constructor sets this to an object holding an empty Providers object, and
        /// LoadFromJsonString replaces it wholesale.
        /// </summary>
        private static JObject _sessionManagerConfiguration = null;

        public static JObject Instance
        {
            get
            {
                return _sessionManagerConfiguration;
            }
        }

        public static string UserAgentForWebBrowser { get; set; }

        /// <summary>
        /// Hands out the live dictionary, so entries one caller adds are visible to all others.
        /// </summary>
        public static Dictionary<string, string> AccountsProviderSettings { get { return _accountsProviderSettings; } }

        static Dictionary<string, string> _accountsProviderSettings = new Dictionary<string, string>();

        /// <summary>
        /// Key names used inside a provider's entry in the configuration.
        /// GetTransactionsImportOrderOnline and ChangeImportInReverseOrderSetting use
        /// IMPORT_REVERSE_ORDER.
        /// </summary>
        public class PROVIDER_PROPERTY
        {
            public const string FINGERPRINT_ID = "FingerPrintId";
            public const string FINGERPRINT = "FingerPrint";
            public const string DPS_RAW = "DPS";
            public const string TRUSTED_DEVICE_COOKIE_NAME = "TrustedDeviceCookieName";
            public const string TRUSTED_DEVICE_COOKIE = "TrustedDeviceCookie";
            public const string USER_AGENT = "UserAgent";
            public const string OTP_EXCHANGE_URL = "OTPExchangeURL";
            public const string TOKEN = "Token";
            public const string ACCOUNT_TYPE = "AccountType";
            public const string QUALIFY_TRANSACTIONS_BY_REF_NUMBER = "QualifyTransactionsByRefNumber";
            public const string DISABLE_UNIQUE_TRANSACTION_DETECTION = "DisableUniqueTransactionDetection";
            public const string SKIP_NOT_UNIQUE_TRANSACTION = "SkipNotUniqueTransaction";
            public const string IMPORT_REVERSE_ORDER = "ImportTransactionsInReverseOrder";
            public const string IMPORT_AMOUNT_KIND = "TransactionAmountImportKind";
            public const string IMPORT_AMOUNT_SIGN = "TransactionAmountImportSign";
            public const string TEST_MODE = "TestMode";
            public const string DEBUG_MODE = "DebugMode";
            public const string V2 = "V2";
            public const string BASE_URL = "BaseURL";
            public const string REQUEST_LATENCY = "RequestLatency";
            public const string REQUEST_LATENCY_RANDOM = "RequestLatencyRandom";
            public const string IMPORT_MODE = "ImportMode";
            public const string IMPORT_DATA = "ImportData";
            public const string IMPORT_ENCODING = "ImportEncoding";
            public const string IMPORT_MAX_PERIOD = "ImportMaxPeriod";
            public const string IMPORT_MAX_RANGE = "ImportMaxRange";
            public const string IMPORT_PERIOD_OFFSET = "ImportPeriodOffset";
            public const string IMPORT_CUSTOM_DATE_TO = "ImportCustomDateTo";
            /// <summary>
            /// This key contains the non-ASCII letter ń, which SaveToFile writes out as UTF-8.
            /// </summary>
            public const string IMPORT_POMIN_ZWROTY = "PomińZwroty";
        }

        /// <summary>
        /// Ensures Instance is non-null and has a Providers object before any load.
        /// </summary>
        static SessionManagerConfigurationService()
        {
            _sessionManagerConfiguration = JObject.Parse(@"{
""Providers"":{}
}");
        }

        /// <summary>
        /// Replaces the whole configuration. JObject.Parse throws on malformed JSON or a non-object
        /// root, and in that case the previous configuration stays in place.
        /// </summary>
        public static void LoadFromJsonString(string jsonString)
        {
            _sessionManagerConfiguration = JObject.Parse(jsonString);
        }

        /// <summary>
        /// Overwrites the file (append is false) with indented UTF-8 JSON. Nothing is written while
        /// the configuration is null.
        /// </summary>
        public static void SaveToFile(string filename)
        {
            if (_sessionManagerConfiguration != null)
            {
                using (var fileWriter = new StreamWriter(filename, false, System.Text.Encoding.UTF8))
                {
                    fileWriter.Write(_sessionManagerConfiguration.ToString(Newtonsoft.Json.Formatting.Indented));
                    fileWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Looks the provider up by its decimal-string id, e.g. 44 → Providers["44"]. Returns null
        /// when the configuration, Providers or that entry is missing.
        /// </summary>
        public static JObject GetSessionManagerProviderConfig(int providerId)
        {
            if (_sessionManagerConfiguration != null && _sessionManagerConfiguration["Providers"] != null)
            {
                JObject providers = _sessionManagerConfiguration["Providers"].Value<JObject>();
                if (providers[providerId.ToString()] != null)
                {
                    return providers[providerId.ToString()].Value<JObject>();
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the provider's whole entry with the parsed jsonString, so keys absent from it
        /// are dropped. Providers is created first if it is missing.
        /// </summary>
        public static void SetSessionManagerProviderConfig(int providerId, string jsonString)
        {
            if (_sessionManagerConfiguration != null)
            {
                if (_sessionManagerConfiguration["Providers"] == null)
                {
                    _sessionManagerConfiguration.Add("Providers", new JObject());
                }
                _sessionManagerConfiguration["Providers"].Value<JObject>()[providerId.ToString()] = JObject.Parse(jsonString);
            }
        }

        /// <summary>
        /// Sets one key in a provider entry, creating Providers and the entry as needed, so it also
        /// works on an empty configuration. For example, (44, "TestMode", true) yields
        /// Providers["44"]["TestMode"] = true.
        /// </summary>
        public static void SetSessionManagerProviderConfigValue(int providerId, string key, object value)
        {
            if (_sessionManagerConfiguration != null)
            {
                if (_sessionManagerConfiguration["Providers"] == null)
                {
                    _sessionManagerConfiguration.Add("Providers", new JObject());
                }
                JObject providers = _sessionManagerConfiguration["Providers"].Value<JObject>();
                if (providers[providerId.ToString()] == null)
                {
                    providers.Add(providerId.ToString(), new JObject());
                }
                JObject provider = providers[providerId.ToString()].Value<JObject>();
                // JObject.Add throws when the key already exists, which is why new keys are added
                // and existing ones are assigned.
                if (provider[key] == null)
                {
                    provider.Add(key, JToken.FromObject(value));
                }
                else
                {
                    provider[key] = JToken.FromObject(value);
                }
            }
        }

        /// <summary>
        /// Flips the reverse-order flag relative to the order currently reported: -1 (reversed) is
        /// stored as false, and 0 is stored as true. For example, provider 8 with no stored flag
        /// defaults to -1, so false is written.
        /// </summary>
        public static void ChangeImportInReverseOrderSetting(int providerId)
        {
            int importOrder = GetTransactionsImportOrderOnline(providerId);
            var reverse = (importOrder == -1 ? false : true);
            SetSessionManagerProviderConfigValue(providerId, PROVIDER_PROPERTY.IMPORT_REVERSE_ORDER, reverse);
        }

        /// <summary>
        /// Returns -1 for reversed import and 0 for normal order. A stored IMPORT_REVERSE_ORDER
        /// flag in the configuration that SessionManagerBase returns for this provider and optional
        /// account takes precedence: true gives -1, false gives 0.
        /// </summary>
        public static int GetTransactionsImportOrderOnline(int providerId, int? accountId = null)
        {
            JObject config = SessionManagerBase.GetSessionManagerProviderConfiguration(providerId.ToString(), accountId);
            if (config != null && config[PROVIDER_PROPERTY.IMPORT_REVERSE_ORDER] != null)
            {
                return !config[PROVIDER_PROPERTY.IMPORT_REVERSE_ORDER].Value<bool>() ? 0 : -1;
            }
            // With no stored flag, only the ids in the first case group default to reversed (-1).
            // Every other id gets 0, whether listed or not; for example, 44 → -1 and 4 → 0 through
            // default.
            switch (providerId) {
                case 8:
                case 15:
                case 24:
                case 25:
                case 27:
                case 29:
                case 30:
                case 32:
                case 34:
                case 37:
                case 39:
                case 41:
                case 42:
                case 44:
                case 49:
                case 51:
                case 54:
                case 59:
                case 65:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 76:
                case 77:
                case 78:
                case 79:
                case 80:
                case 81:
                case 82:
                case 83:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 93:
                case 94:
                case 95:
                case 96:
                case 98:
                case 101:
                case 103:
                case 105:
                    return -1;
                case 33:
                case 48:
                case 99:
                case 100:
                case 102:
                case 104:
                case 106:
                    return 0;
                case 0:
                    return 0;
                case 900:
                    return 0;
                default:
                    return 0;
            }
        }
    }
}
