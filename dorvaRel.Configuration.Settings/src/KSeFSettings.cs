/*
 * Keeps a token and two certificate strings for each of three one-letter environment codes and
 * picks among them by AktywneSrodowisko; other members are plain defaults, and the class is keyed
 * by a fixed name string. The getters read the active code, but the setters take the code as an
 * argument, so a value can be stored for an environment that is not active.
 */
using System;

using dorvaRel.Base;
namespace dorvaRel.Configuration.Settings
{
    public class KSeFSettings : SettingsBase
    {
        public static readonly string SettingsName = "KSeFSettings";

        public KSeFSettings() : base()
        {

        }

        public Boolean WlaczObslugeKSeF { get; set; }

        public string AktywneSrodowisko { get; set; }

        public string TokenTEST { get; set; }
        public string TokenDEMO { get; set; }
        public string TokenPROD { get; set; }

        /// <summary>
        /// Maps "T", "D" and "P" to the matching token; any other code, null included, yields an
        /// empty string, while a matching code whose token was never set still returns null.
        /// </summary>
        public string GetToken()
        {
            switch (AktywneSrodowisko)
            {
                case "T": return TokenTEST;
                case "D": return TokenDEMO;
                case "P": return TokenPROD;
                default: return "";
            }
        }

        public string CertType1TEST { get; set; }
        public string CertType1DEMO { get; set; }
        public string CertType1PROD { get; set; }

        /// <summary>
        /// Uses the same mapping as GetToken, so with AktywneSrodowisko set to "D" it returns
        /// CertType1DEMO.
        /// </summary>
        public string GetCertType1()
        {
            switch (AktywneSrodowisko)
            {
                case "T": return CertType1TEST;
                case "D": return CertType1DEMO;
                case "P": return CertType1PROD;
                default: return "";
            }
        }

        /// <summary>
        /// Writes to the slot named by env whatever the active code is; an unknown or null env
        /// changes nothing and raises no error.
        /// </summary>
        public void SetCertType1(string env, string value)
        {
            switch (env)
            {
                case "T": 
                    CertType1TEST = value; 
                    break;
                case "D": 
                    CertType1DEMO = value; 
                    break;
                case "P": 
                    CertType1PROD = value; 
                    break;
                default: 
                    break;
            }
        }

        public string CertType2TEST { get; set; }
        public string CertType2DEMO { get; set; }
        public string CertType2PROD { get; set; }

        /// <summary>
        /// Mirrors GetCertType1 for the second set of slots, with the same empty-string fallback.
        /// </summary>
        public string GetCertType2()
        {
            switch (AktywneSrodowisko)
            {
                case "T": return CertType2TEST;
                case "D": return CertType2DEMO;
                case "P": return CertType2PROD;
                default: return "";
            }
        }

        /// <summary>
        /// Mirrors SetCertType1; an unknown env is silently ignored.
        /// </summary>
        public void SetCertType2(string env, string value)
        {
            switch (env)
            {
                case "T":
                    CertType2TEST = value;
                    break;
                case "D":
                    CertType2DEMO = value;
                    break;
                case "P":
                    CertType2PROD = value;
                    break;
                default:
                    break;
            }
        }


        public string FASchema { get; set; } = "FA (3)";

        public string ContextIdentifierType { get; set; } = "Nip";

        public string ContextIdentifier { get; set; } = "";

        public string AuthType { get; set; } = "T";

        /// <summary>
        /// Starts at 1000; no range is checked here.
        /// </summary>
        public int InvoiceStatusDelay { get; set; } = 1000;        
    }
}
