/*
 * Parses a date from the last word of LicenseID, derives LicenseValidTo from it, and answers
 * registration and license-name checks. SetUpLicenseDate must run before IsVersionForKeyDate;
 * otherwise the parsed date stays at DateTime.MinValue and the check returns false. XmlSerializer
 * skips the XmlIgnore members, so they are not kept across a save and reload.
 */
using System;
using dorvaRel.Base;
using System.Xml.Serialization;
using System.Globalization;

namespace dorvaRel.Configuration.Settings
{
    public class LicenseSettings : SettingsBase
    {
        public static readonly Guid SettingsId = new Guid("{850337E1-21B4-49a7-BACC-9EAA68BB87E3}");
        public static readonly String SettingsName = "LicenseSettings";

        public string LicenseID { get; set; } = "";

        public string LicenseKey { get; set; } = "";

        /// <summary>
        /// Written only by SetUpLicenseDate and read by IsVersionForKeyDate.
        /// </summary>
        private DateTime _dtLicenseDate = DateTime.MinValue;

        public LicenseSettings() : base()
        {
            LicenseValidTo = DateTime.MinValue;
        }

        /// <summary>
        /// Returns false for a parsed date before the first cutoff. Otherwise it sets
        /// LicenseValidTo, even when the result is false, to that date plus months chosen by a
        /// space-delimited token in licenseId; with no token it adds 12 months before the second
        /// cutoff and 6 after it. It returns false if the result falls before appRelDate.
        /// </summary>
        public bool IsVersionForKeyDate(string licenseId, DateTime appRelDate)
        {
            var dtStart = new DateTime(2009, 6, 10);

            var dtStart2 = new DateTime(2010, 6, 10);
            if (_dtLicenseDate < dtStart)
            {
                return false;
            }

            if (_dtLicenseDate >= dtStart)
            {
                LicenseValidTo = _dtLicenseDate;
                // Only the licenseId argument is checked, not the LicenseID property, and the
                // first matching token wins; the spaces around each token stop " 6M " from
                // matching inside " 36M ".
                if (licenseId.Contains(" 6M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(6);
                else if (licenseId.Contains(" 12M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(12);
                else if (licenseId.Contains(" 14M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(14);
                else if (licenseId.Contains(" 18M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(18);
                else if (licenseId.Contains(" 24M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(24);
                else if (licenseId.Contains(" 30M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(30);
                else if (licenseId.Contains(" 36M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(36);
                else if (licenseId.Contains(" 48M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(48);
                else if (licenseId.Contains(" 60M "))
                    LicenseValidTo = LicenseValidTo.AddMonths(UNREGISTERED_MAX_DOKUMENT_COUNT);
                else if (_dtLicenseDate < dtStart2)
                    LicenseValidTo = LicenseValidTo.AddMonths(12);
                else if (_dtLicenseDate >= dtStart2)
                    LicenseValidTo = LicenseValidTo.AddMonths(6);

                if (LicenseValidTo < appRelDate)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the text after the last space in LicenseID as dd.MM.yyyy in the invariant
        /// culture, and leaves the stored date unchanged when LicenseID is empty or null. An ID
        /// with no space makes Substring throw, and a last word in any other format makes
        /// ParseExact throw FormatException.
        /// </summary>
        public DateTime SetUpLicenseDate()
        {
            if (!String.IsNullOrEmpty(LicenseID))
            {
                var pos = LicenseID.LastIndexOf(" ");
                var sDate = LicenseID.Substring(pos).Trim();
                _dtLicenseDate = DateTime.ParseExact(sDate, "dd.MM.yyyy", CultureInfo.InvariantCulture);
            }

            return _dtLicenseDate;
        }

        [XmlIgnore()]
        public DateTime LicenseValidTo { get; private set; }

        [XmlIgnore()]
        public int LicenseValidToDaysLeft
        {
            get
            {
                // Counts whole days from today to the valid-to date and clamps the result at zero:
                // ten days ahead gives 10, while today, a past date or the MinValue default gives
                // 0.
                int result = (LicenseValidTo.Date.Subtract(DateTime.Today)).Days;               

                if (result <= 0)
                {
                    return 0;
                }
                else
                {
                    return result;
                }
            }
        }

        public const int UNREGISTERED_MAX_DOKUMENT_COUNT = 60;

        [XmlIgnore()]
        public bool IsRegisteredVersion { get; set; }
        public void SetUnRegistered()
        {
            IsRegisteredVersion = false;
        }

        /// <summary>
        /// Requires IsRegisteredVersion, then runs a case-insensitive substring test, so "pro"
        /// matches an ID containing "PRO"; a null licenseName throws only when the version is
        /// registered.
        /// </summary>
        public bool HasRequiredLicense(String licenseName)
        {
            return IsRegisteredVersion &&
                LicenseID.ToLower().Contains(licenseName.ToLower());
        }
        
        public bool IsTrialVersionExpired { get; set; }
        public bool IsDemoKeyExpired { get; set; }

    }
}
