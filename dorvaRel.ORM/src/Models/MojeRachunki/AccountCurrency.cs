/*
 * Holds one currency code, with no defaults or checks.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountCurrency
    {

        public string CurrencyCode { get; set; }

        public AccountCurrency()
        {

        }

    }
}
