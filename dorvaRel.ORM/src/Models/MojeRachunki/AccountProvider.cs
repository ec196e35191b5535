/*
 * Pairs a provider id with its name.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountProvider
    {
        /// <summary>
        /// Has the same value as
        /// AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow.
        /// </summary>
        public const int ACCOUNT_PROVIDER_ID_NONE = 1;

        public int AccountProviderId { get; set; }
        public string AccountProviderName { get; set; }

        public AccountProvider()
        {

        }

    }

}
