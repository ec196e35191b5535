/*
 * Sets up the inherited provider for one bank's online service: display name, institution code,
 * UTF-8 response decoding and the host returned by GetBaseURL. Login, balance and history handling
 * are left entirely to the base class. The ParseTransaction override hands each JSON transaction
 * straight to the base parser.
 */
using System.Text;
using System.Web;

using dorvaRel.SessionManager.Interfaces;
using IAccount;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using Newtonsoft.Json.Linq;
using ITransaction;
using dorvaRel.Crypto;
using Newtonsoft.Json;


namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Klasa odpowiedzialna za obsługę połączenia z bankiem BPS (Bank Polskiej Spółdzielczości), w wersji BPS ONLINE.
    /// https://online.bankbps.pl/
    /// </summary>
    public class BankBPSOnlineSessionManagerProvider : AssecoEBPSessionManagerProvider, ISessionManager, ISessionManagerAccounts
    {
        public override string ProviderFriendlyName { get { return "Bank BPS (BPS Online)"; } }
        public override BankInstitutions BankInstitution { get { return BankInstitutions.biBankBPSOnline; } }
        public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }


        protected override string GetBaseURL()
        {
            return "https://online.bankbps.pl";
        }


        protected override TransactionBase ParseTransaction(JObject t)
        {
            return base.ParseTransaction(t);
        }
    }
}
