/*
 * Maps a numeric account provider id to a new session manager instance and to that provider's
 * website address. Both methods are plain switches over the same ids that the configuration uses
 * as Providers keys, but they cover different sets. Some ids, such as 8, have a website but no
 * session manager, while 0 and 900 have a session manager but no website.
 */
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Providers;
using System.Security.Cryptography;

namespace dorvaRel.SessionManager
{
	/// <summary>
	/// Holds no state; both methods are static.
	/// </summary>
	public class SessionManagerFactory
	{
		/// <summary>
		/// Constructs a new provider object on every call; nothing is cached here.
		/// </summary>
		public static ISessionManager GetSessionManagerForAccountProvider(int accountProviderId)
		{
			ISessionManager sessionManager = null;
			switch (accountProviderId)
			{
			// Id 0 yields FakeProvider. Like 900, it has no case in GetBankWebsite, which returns
			// "" for it.
			case 0:
				sessionManager = new FakeProvider();
				break;
			case 4:
				sessionManager = new InteligoSessionManagerProvider();
				break;
			case 106:
				sessionManager = new AliorBankBusinessSessionManagerProvider();
				break;
			case 15:
				sessionManager = new VWBankSessionManagerProvider();
				break;
			case 24:
				sessionManager = new MBankVeneziaSessionManagerProvider();
				break;
			case 25:
				sessionManager = new ToyotaBankSessionManagerProvider();
				break;
			case 29:
				sessionManager = new PKOiPKOSessionManagerProvider();
				break;
			case 30:
				sessionManager = new PekaoBiznes24SessionManagerProvider();
				break;
			case 32:
				sessionManager = new AliorBusinessProSessionManagerProvider();
				break;
			case 33:
				sessionManager = new BNPParibasGoOnlineBiznesSessionManagerProvider();
				break;
			case 39:
				sessionManager = new KompaktFinanseSessionManagerProvider();
				break;
			case 40:
				sessionManager = new BOSiBOSSBankSessionManagerProvider();
				break;
			case 41:
				sessionManager = new AliorKantorSessionManagerProvider();
				break;
			case 42:
				sessionManager = new MillenetSessionManagerProvider();
				break;
			case 44:
				sessionManager = new INGBankMojeINGSessionManagerProvider();
				break;
			case 48:
				sessionManager = new TPaySessionManagerProvider();
				break;
			case 51:
				sessionManager = new PayUBizSessionManagerProvider();
				break;
			case 69:
				sessionManager = new PKOiPKOBiznesSessionManagerProvider();
				break;
			case 54:
				sessionManager = new MillenetBiznesSessionManagerProvider();
				break;
			case 59:
				sessionManager = new MBankCompanyNetSessionManagerProvider();
				break;
			case 67:
				sessionManager = new PayPalBusinessNVPAPISessionManagerProvider();
				break;
			case 84:
				sessionManager = new PayPalBusinessRestAPISessionManagerProvider();
				break;
			case 73:
				sessionManager = new NestBankSessionManagerProvider();
				break;
			case 75:
				sessionManager = new FiobankaSessionManagerProvider();
				break;
			case 76:
				sessionManager = new BOSBank24SessionManagerProvider();
				break;
			case 79:
				sessionManager = new Pekao24SessionManagerProvider();
				break;
			case 80:
				sessionManager = new INGINGPaySessionManagerProvider();
				break;
			case 81:
				sessionManager = new PePOnlineSessionManagerProvider();
				break;
			case 83:
				sessionManager = new StripeSessionManagerProvider();
				break;
			case 86:
				sessionManager = new SGBBankSGB24SessionManagerProvider();
				break;
			case 87:
				sessionManager = new AssecoEBPSessionManagerProvider();
				break;
			// Ids 88 and 100 both create SoftNetECorpoNetSessionManagerProvider, yet
			// GetBankWebsite returns different pages for them.
			case 88:
				sessionManager = new SoftNetECorpoNetSessionManagerProvider();
				break;
			case 89:
				sessionManager = new IBSeBOSessionManagerProvider();
				break;
			case 90:
				sessionManager = new NovumInternetBankingSessionManagerProvider();
				break;
			case 91:
				sessionManager = new SantanderCBSessionManagerProvider();
				break;
			case 93:
				sessionManager = new RevolutBusinessAPISessionManagerProvider();
				break;
			case 95:
				sessionManager = new KlarnaAPISessionManagerProvider();
				break;
			case 96:
				sessionManager = new BankNowyBankNOWY24SessionManagerProvider();
				break;
			case 98:
				sessionManager = new RevolutMerchantAPISessionManagerProvider();
				break;
			case 99:
				sessionManager = new AutopayPlatnosciOnlineSessionManagerProvider();
				break;
			case 100:
				sessionManager = new SoftNetECorpoNetSessionManagerProvider();
				break;
			case 101:
				sessionManager = new GoCardlessSessionManagerProvider();
				break;
			case 102:
				sessionManager = new InPostPaySessionManagerProvider();
				break;
			case 103:
				sessionManager = new BankBPSOnlineSessionManagerProvider();
				break;
			case 104:
				sessionManager = new ErliAPISessionManagerProvider();
				break;
			case 105:
				sessionManager = new UniCreditBankSessionManagerProvider();
				break;
			case 900:
				sessionManager = new AutomatycznyImportPlikowySessionManagerProvider();
				break;
			// Any id without a case throws a plain System.Exception whose message embeds the id,
			// so callers never receive null. This includes ids that
			// GetTransactionsImportOrderOnline and GetBankWebsite handle, such as 8, 27 and 34.
			default:
				throw new System.Exception(string.Format("Brak obsługi serwisu internetowego dla podanego rachunku. (accountProviderId:{0})\r\nSkontaktuj się z pomocą techniczą.", accountProviderId));
			}
			return sessionManager;
		}

		/// <summary>
		/// Returns the provider's site address, or "" for an id with no case. Unlike the factory,
		/// it never throws for an unknown id.
		/// </summary>
		public static string GetBankWebsite(int accountProviderId)
		{
			string result = "";
			switch (accountProviderId)
			{
			// Cases grouped together share one address; e.g. 24 and 59 return the same string.
			case 24:
			case 59:
				result = "https://www.mbank.pl/";
				break;
			case 4:
				result = "https://inteligo.pl/";
				break;
			case 32:
			case 68:
			case 106:
				result = "https://www.aliorbank.pl/";
				break;
			case 29:
			case 69:
				result = "https://www.pkobp.pl/";
				break;
			// Ids 8 and 85 have an address here but no case in
			// GetSessionManagerForAccountProvider, so a website can be shown for an account that
			// the factory rejects.
			case 8:
			case 85:
				result = "https://www.santander.pl";
				break;
			case 78:
				result = "https://allegro.pl/";
				break;
			case 44:
			case 65:
				result = "https://www.ing.pl/";
				break;
			case 74:
				result = "https://www.credit-agricole.pl/";
				break;
			case 42:
			case 54:
				result = "https://www.bankmillennium.pl/";
				break;
			case 30:
			case 79:
				result = "https://www.pekao.com.pl/";
				break;
			case 15:
				result = "https://www.vwbank.pl/";
				break;
			// Some addresses use http rather than https, e.g. for 40/76 and 25; each string is
			// returned exactly as written.
			case 40:
			case 76:
				result = "http://www.bosbank.pl/";
				break;
			case 25:
				result = "http://www.toyotabank.pl/";
				break;
			case 34:
				result = "https://www.bnpparibas.pl/gooptima";
				break;
			case 33:
			case 77:
				result = "https://www.bnpparibas.pl/";
				break;
			case 27:
			case 58:
				result = "https://www.getinbank.pl/";
				break;
			case 73:
				result = "https://nestbank.pl";
				break;
			case 37:
				result = "http://www.pocztowy.pl";
				break;
			case 39:
				result = "https://kompaktfinanse.pl";
				break;
			case 41:
				result = "https://kantor.aliorbank.pl/";
				break;
			case 56:
				result = "http://www.dotpay.pl/";
				break;
			case 48:
				result = "https://tpay.com/";
				break;
			case 49:
				result = "https://www.przelewy24.pl/";
				break;
			case 67:
			case 84:
				result = "https://www.paypal.com/";
				break;
			case 51:
				result = "http://www.payu.pl/";
				break;
			case 103:
				result = "http://bankbps.pl/";
				break;
			case 96:
				result = "https://www.banknowy.pl/";
				break;
			case 70:
				result = "https://plusbank.pl/";
				break;
			case 71:
				result = "https://www.pocztowy.pl/";
				break;
			case 99:
				result = "https://autopay.pl/";
				break;
			case 72:
				result = "https://www.cashbill.pl/";
				break;
			case 104:
				result = "https://www.erli.pl/";
				break;
			case 75:
				result = "https://www.fio.cz/";
				break;
			case 80:
				result = "https://www.imoje.pl/";
				break;
			case 95:
				result = "https://www.klarna.com/pl/";
				break;
			case 81:
				result = "https://pep.pl/online/";
				break;
			case 82:
				result = "https://www.braintreepayments.com/pl";
				break;
			case 83:
				result = "https://stripe.com/en-pl";
				break;
			case 93:
			case 98:
				result = "https://business.revolut.com/";
				break;
			case 94:
				result = "https://wise.com/";
				break;
			case 86:
				result = "https://www.sgb.pl/";
				break;
			case 87:
				result = "https://ebp.asseco.com/";
				break;
			// Ids 88 and 100 point to different pages on the same site, although the factory
			// builds the same provider class for both.
			case 88:
				result = "https://www.softnet.com.pl/bankowosc-elektroniczna";
				break;
			case 100:
				result = "https://www.softnet.com.pl/bankowosc-korporacyjna";
				break;
			case 89:
				result = "https://i-bs.pl/oprogramowanie/bankowosc-elektroniczna-ebo-ebank-online/";
				break;
			case 90:
				result = "https://www.novum.pl/index.php/bankowosc-elektroniczna";
				break;
			case 91:
				result = "https://www.santanderconsumer.pl/";
				break;
			case 101:
				result = "https://gocardless.com/bank-account-data/";
				break;
			case 102:
				result = "https://inpostpay.pl/";
				break;
			case 105:
				result = "https://aion.eu/pl-pl/";
				break;
			}
			// Callers should treat "" as meaning no website is known for the id.
			return result;
		}
	}
}
