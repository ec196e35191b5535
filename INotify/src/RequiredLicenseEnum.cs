/*
 * String constants naming the license a notifier requires; ANY is empty.
 */
namespace INotify {
    public class RequiredLicenseEnum {
        public const string ANY = "";
        public const string PRO = "PRO";
        public const string ECOMMERCE = "eCOMMERCE";
        public const string BIZNES = "BIZNES";
    }
}
