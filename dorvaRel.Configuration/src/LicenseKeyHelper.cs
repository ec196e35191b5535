/*
 * Checks license identifiers and keys using static methods with no state. It checks the
 * identifier's format, rejects listed identifiers and expired demos, and compares the key with two
 * MD5-based forms of the identifier.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Configuration
{
    public class LicenseKeyHelper
    {
        public static readonly char[] INIT_DATA = new char[] { 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' };
        public static readonly char[] INIT_DATA_2 = new char[] { 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R', '2' };

        public static bool IsLicenseIDFormatFine(string licenseID)
        {
            // A shape match alone is not enough: the date is also parsed exactly, so 31.02.2024
            // fails. The second date separator in the pattern matches any character, and the exact
            // parse then requires a dot.
            var match = Regex.Match(licenseID, @"^emSzmal.+ \S+@\S+ (?<date>\d{2}\.\d{2}.\d{4})$");

            if (!match.Success)
                return false;

            DateTime dateTime;

            if (DateTime.TryParseExact(match.Groups["date"].Value, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Returns false when the identifier has no '@' or contains any listed text, before any key
        /// is checked.
        /// </summary>
        public static bool CheckIfValidKey(string LicenseID, string LicenseKey, DateTime dtLicenseDate, DateTime dtRegisteredOn)
        {
            bool Valid = false;

            if (!LicenseID.Contains("@"))
            {
                return Valid;
            }

            if (LicenseID.Contains("support@vendor.example"))
            {
                return Valid;
            }
            if (LicenseID.Contains("user1@mail.example"))
            {
                return Valid;
            }            
            if (LicenseID.Contains("emSzmal 3 PRO 48M + Biznes user2@customer2.example 13.02.2023"))
            {
                return Valid;
            }
            if (LicenseID.Contains("info@customer3.example"))
            {
                return Valid;
            }
            if (LicenseID.Contains("emSzmal 3 PRO + Biznes office@customer4.example 21.07.2023"))
            {
                return Valid;
            }
            if (LicenseID.Contains("emSzmal 3 PRO + eCommerce + Biznes office@customer5.example 29.08.2023"))
            {
                return Valid;
            }
            if (LicenseID.Contains("emSzmal 3 PRO + eCommerce + Biznes user6@customer6.example 13.10.2025"))
            {
                return Valid;
            }

            if (LicenseID.Contains("emSzmal 3 PRO + Biznes office@customer7.example 07.04.2026"))
            {
                return Valid;
            }

            if (LicenseID.Contains("emSzmal 3 PRO 12M + Biznes 0000000000 office@customer8.example 19.02.2027"))
            {
                return Valid;
            }

            // Demo detection is case-insensitive. Registration 15 days ago gives TotalDays 15 > 14
            // and returns false, and so does a license date at or before now. A demo within both
            // limits still needs a matching key.
            if (LicenseID.ToLower().Contains("demo"))
            {
                if (DateTime.Now.Subtract(dtRegisteredOn).TotalDays > 14 || dtLicenseDate <= DateTime.Now)
                {
                    return Valid;
                }
            }

            // The comparison is ordinal and case-sensitive, and either hash form is accepted.
            if (GetKeyForLicenseID(LicenseID) == LicenseKey)
            {
                Valid = true;
            }
            else if (GetKeyForLicenseID2(LicenseID) == LicenseKey)
            {
                Valid = true;
            }

            return Valid;
        }

        public static string GetKeyForLicenseID(string licenseValue)
        {
            // Hashes the UTF-16 bytes of the identifier plus INIT_DATA. BitConverter formats the
            // result as uppercase hex pairs joined by dashes: 47 characters for 16 bytes.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.Unicode.GetBytes(licenseValue + new string(INIT_DATA))));
        }

        public static string GetKeyForLicenseID2(string licenseValue)
        {
            // Hashes UTF-8 bytes instead and drops the dashes, giving 32 hex characters.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(licenseValue + new string(INIT_DATA)))).Replace("-", string.Empty);
        }

        public static bool IsVersionForISessionManager(Assembly appAssembly, Type sessionManagerType)
        {
            var expectedInterfaceVersion = sessionManagerType.Assembly.GetName().Version;
            var appVersion = appAssembly.GetName().Version;
            if (expectedInterfaceVersion > appVersion)
            {
                return false;
            }

            return true;
        }
    }
}
