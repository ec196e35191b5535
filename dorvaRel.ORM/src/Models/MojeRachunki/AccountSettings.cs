/*
 * Holds per-account connection and monitoring settings, plus the list of provider ids for sources
 * that are not banks. The constructor sets every string to empty, so none starts null. Flags, the
 * interval and the ids keep their defaults, so AccountSettingsMonitored is false and
 * AccountSettingsNoToken is null.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountSettings
    {
        /// <summary>
        /// Account providers that are no bank session: the plain account (1) and the payment and sales services, with ids
        /// beyond IAccount.BankInstitutions.
        /// </summary>
        public enum AccountProviders
        {
            /// <summary>
            /// Every value is explicit, so reordering the members keeps each one's number. A new
            /// member needs a number that is not yet in use.
            /// </summary>
            BrakInternetowychBankowosciowychRachunkow = 1,
            Allegro = 1001,
            SimplePOS = 1002,
            SimpleFakturaVat = 1003,
            Sorbum = 1004,
            BlueMedia = 1005,
            SimpleCRM = 1006,
            Lozaprodukt = 1007,
            Faktury = 1008,
            Smsapi = 1009,
            Smsapi2 = 1010,
            Paypal = 1011,
            PaypalKonto = 1012,
            PayPro = 1013,
            Pocztapolska = 1014,
            Flukto = 1015,
            RevolutKonto = 1016,
            NatureCart = 1017,
            ZooplusKonto = 1018,
            EmpirebankKonto = 1019,
            Sellingo = 1020,
            Comgateway = 1021,
            Tinkoff = 1022,
            Globehouse = 1023,
            SantanderDSUZBankomatem = 1024,
            SantanderPrzelewy24 = 1025,
            SantanderDSUZKartami = 1026
        }

        public AccountSettings()
        {
            this.AccountSettingsLogin = string.Empty;
            this.AccountSettingsPassword = string.Empty;
            this.AccountSettingsToken = string.Empty;
            this.AccountSettingsUserContext = string.Empty;
            this.AccountSettingsCustom = string.Empty;
        }

        public int AccountSettingsId { get; set; }
        public bool AccountSettingsMonitored { get; set; }
        public int AccountSettingsMonitoredInterval { get; set; }
        public bool AccountSettingsAutoDownloadTransactions { get; set; }
        public string AccountSettingsLogin { get; set; }
        public string AccountSettingsPassword { get; set; }
        public string AccountSettingsToken { get; set; }
        public bool? AccountSettingsNoToken { get; set; }
        public string AccountSettingsUserContext { get; set; }
        public bool AccountSettingsNotChecked { get; set; }
        /// <summary>
        /// AccountId ties the settings to an account, and SecurityUserId, when present, ties them
        /// to a user.
        /// </summary>
        public int AccountId { get; set; }
        public int? SecurityUserId { get; set; }
        public string AccountSettingsCustom { get; set; }

    }

}
