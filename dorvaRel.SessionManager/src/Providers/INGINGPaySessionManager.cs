/*
 * Drives a screen-scraped web session against a merchant payment panel: it logs in, reads the list
 * of shops offered in the page header, switches between them and logs out.
 * PerformLogonImplementation picks one of two login flows by whether the base address is the test
 * host. Both flows must land on a page showing "Wszystkie sklepy", and both end by filling
 * _contextList from that page. Context switching reads _contextList, so a logon must run first.
 * The App-* values captured during the JSON login, and refreshed on each context switch, are added
 * to later requests by SetCustomHeaders.
 */
using System;
using System.Xml;
using System.Data;
using System.Web;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Base;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Obsługa do PBP - strona 'https://ecom.pay.ing.pl/login' z logowaniem jednoskokowym
    /// </summary>
    public class INGINGPaySessionManager : SessionManagerProviderBase, ISessionManager
    {
		public override string ProviderFriendlyName { get { return "ING Pay"; } }
		public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biINGPay; } }
        public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

		/// <summary>
		/// The provider configuration is read on every call. Only a present and true TestMode gives
		/// the test host; a missing configuration, a missing key or false gives the production
		/// host.
		/// </summary>
		protected string GetBASEURL()
		{
			JObject _spc = GetSessionManagerProviderConfiguration();
			if (_spc?["TestMode"] != null && _spc["TestMode"].Value<bool>())
				return "https://sandbox.pay.ing.pl/";
			else
				return "https://ecom.pay.ing.pl/";
		}

        /// <summary>
        /// These stay empty until the JSON login reaches its final POST, and empty values are
        /// skipped when headers are set, so earlier requests go out without them.
        /// </summary>
        protected string _appVersion = "";
        protected string _appLanguage = "";
        protected string _appNonce = "";

        /// <summary>
        /// The base headers are applied first, and then each App-* header is set only when its
        /// field is non-empty.
        /// </summary>
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            if (!String.IsNullOrEmpty(_appVersion))
            {
                req.Headers["App-Version"] = _appVersion;
            }
            if (!String.IsNullOrEmpty(_appLanguage))
            {
                req.Headers["App-Language"] = _appLanguage;
            }
            if (!String.IsNullOrEmpty(_appNonce))
            {
                req.Headers["App-Nonce"] = _appNonce;
            }
        }

		/// <summary>
		/// The choice rests on the substring "sandbox" in the base address, so it follows the
		/// TestMode setting read by GetBASEURL.
		/// </summary>
		protected override void PerformLogonImplementation(out Boolean cancellation)
		{
			if (GetBASEURL().Contains("sandbox"))
				PerformLogonImplementationOld(out cancellation);
			else
				PerformLogonImplementationNew(out cancellation);
		}

		private void PerformLogonImplementationNew(out Boolean cancellation)
		{
			cancellation = false;
			HttpWebRequest httpWebRequest;

			string responseString;
			String redirUrl;

			// One redirect is followed by hand. The final redirect target becomes url, and its
			// query string supplies the parameters copied into the login body below.
			responseString = DoGET(GetBASEURL() + "4c6527ed96171f64dc60036fcff4bbf0", out redirUrl);
			if (!String.IsNullOrEmpty(redirUrl))
				responseString = DoGET(redirUrl, out redirUrl);
			String url = redirUrl;

			responseString = DoGET(url);

			// The template fixes the field set. Browser name and platform keep their template
			// values, while every other field is overwritten below.
			JObject postData = JObject.Parse(
				@"{""user_browser_name"":""Chrome"",""user_platform"":""Win32"",""user_fingerprint_hash"":"""",""auth_app_uuid"":"""",""audience"":""id_app"",""redirect_uri"":""https://pay.ing.pl/auth/callback"",""response_type"":""code"",""scope"":""id"",""state"":"""",""username"":"""",""password"":""""}");
			postData["user_fingerprint_hash"] = "49bd3615697b3d87eca5fbf0e598fe75";
			postData["audience"] = HttpUtility.ParseQueryString(new Uri(url).Query).Get("audience");
			postData["scope"] = HttpUtility.ParseQueryString(new Uri(url).Query).Get("scope");
			// Only redirect_uri goes through UrlDecodeExt; the other parameters are used as the
			// query parser returns them.
			postData["redirect_uri"] = UrlDecodeExt(HttpUtility.ParseQueryString(new Uri(url).Query).Get("redirect_uri"));
			postData["state"] = HttpUtility.ParseQueryString(new Uri(url).Query).Get("state");
			postData["auth_app_uuid"] = HttpUtility.ParseQueryString(new Uri(url).Query).Get("auth_app_uuid");
			postData["username"] = Login;
			postData["password"] = Password;
			String postDataString = postData.ToString(Newtonsoft.Json.Formatting.None);
			// POST
			httpWebRequest = CreateJsonPOST(GetBASEURL().Replace("ecom.", "backend.login.") + "v1/auth/password/login");
			responseString = DoPOST(httpWebRequest, postDataString);

			JObject bowJson = JObject.Parse(responseString);
			// Any status other than SUCCESS, including a missing one, stops the login with the raw
			// response attached.
			if (bowJson.Value<String>("status") != "SUCCESS")
				ThrowException("Błąd logowania - etap password/login.\r\nDane:\r\n" + responseString);

			// zmieniam url na otrzymany url
			url = bowJson["data"]["redirect_uri"].Value<String>();

			// For a relative redirect_uri only its query is kept and appended to the token
			// endpoint. For example, "/cb?code=a&state=b" resolves to the query "?code=a&state=b",
			// giving ".../v1/auth/token?code=a&state=b". An absolute address is fetched as given
			// with "&lang=pl" appended.
			if (!url.StartsWith("http"))
			{
				responseString = DoGET(GetBASEURL().Replace("ecom.", "backend.") + @"v1/auth/token" + new Uri(new Uri(GetBASEURL()), url).Query);
			}
			else
			{
				responseString = DoGET(url + "&lang=pl");
			}

			// chwytam wersję
			Match match = Regex.Match(responseString, @"""rev"":""(?<value>[^""]+)""", RegexOptions.IgnoreCase);
			if (!match.Success)
				ThrowException("Brak informacji o polu rev.\r\nDane:\r\n" + responseString);
			String revVal = match.Groups["value"].Value;

			// chwytam nonce
			Match match2 = Regex.Match(responseString, @"id=""anticlickjack"" nonce=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			if (!match2.Success)
				ThrowException("Brak informacji o polu nonce.\r\nDane:\r\n" + responseString);
			String nonceVal = match2.Groups["value"].Value;

			// chwytam __ingpay_csrf
			Match match3 = Regex.Match(responseString, @"name=""__ingpay_csrf"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			if (!match3.Success)
				ThrowException("Brak informacji o polu __ingpay_csrf.\r\nDane:\r\n" + responseString);
			String ingCsrfVal = match3.Groups["value"].Value;

			// chwytam code
			Match match4 = Regex.Match(responseString, @"name=""IdAuthForm\[code\]"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			if (!match4.Success)
				ThrowException("Brak informacji o polu IdAuthForm[code].\r\nDane:\r\n" + responseString);
			String authCode = match4.Groups["value"].Value;

			// chwytam state
			Match match5 = Regex.Match(responseString, @"name=""IdAuthForm\[state\]"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			if (!match5.Success)
				ThrowException("Brak informacji o polu IdAuthForm[state].\r\nDane:\r\n" + responseString);
			String authState = match5.Groups["value"].Value;

			// POST
			JObject postData2 = JObject.Parse(@"{""__ingpay_csrf"":"""",""IdAuthForm"":{""code"":"""",""state"":""""}}");
			postData2["__ingpay_csrf"] = ingCsrfVal;
			postData2["IdAuthForm"]["code"] = authCode;
			postData2["IdAuthForm"]["state"] = authState;
			postDataString = postData2.ToString(Newtonsoft.Json.Formatting.None);

			httpWebRequest = CreateJsonPOST(GetBASEURL() + @"6e8898ecf16560dee1dc303435b1b73f951d9477700f527dd4a9f866e56532cb");
			CreateXMLHttpRequest(httpWebRequest, GetBASEURL(), false);
			// From here on, requests built with SetCustomHeaders carry the version, language and
			// nonce taken from the token page.
			_appVersion = revVal;
			_appLanguage = "pl";
			_appNonce = nonceVal;

			responseString = DoPOST(httpWebRequest, postDataString, out redirUrl);
			// The JSON path d.r.u holds a site-relative address. Its leading slash is trimmed
			// because the base address already ends with '/'. Two redirect hops are then followed.
			url = JObject.Parse(responseString)["d"]["r"]["u"].Value<String>();
			responseString = DoGET(GetBASEURL() + url.TrimStart('/'), out redirUrl);
			responseString = DoGET(redirUrl, out redirUrl);

			// The "Wszystkie sklepy" label marks a logged-in page. An account with the
			// "Zamówienia" view enabled is rejected because, as the message says, transaction
			// history is not reachable then.
			if (!responseString.Contains(">Wszystkie sklepy<"))
				ThrowException("Błąd logowania - nie zostałeś zalogowany do systemu w wersji " + revVal + ".\r\nDane:\r\n" + responseString);

			// sprawdzam czy jest widoczne odwołanie do "Zamówień"
			if (responseString.Contains(">Zamówienia<"))
				ThrowException("Wykryto aktywny widok \"Zamówień\", wyłącz go aby program miał dostęp do historii transakcji.");

			GetContextList(responseString);
		}

		private void PerformLogonImplementationOld(out Boolean cancellation)
		{
			cancellation = false;

			String responseString;
			String redirUrl;
			String url = GetBASEURL() ?? "";

			// pobranie pierwszej strony
			responseString = DoGET(url, out redirUrl);
			if (!String.IsNullOrEmpty(redirUrl))
				responseString = DoGET(redirUrl, out redirUrl);

			// sprawdzam czy jestem w panelu logowania
			if (!responseString.Contains(@"Zaloguj się"))
				ThrowServiceNotAvailable();

			Match match = Regex.Match(responseString, @"action=""(?<value>\S+)"" method=""post""", RegexOptions.IgnoreCase);
			if (!match.Success)
				ThrowException("Brak informacji o polu action.\r\nDane:\r\n" + responseString);
			String actionVal = match.Groups["value"].Value;

			// jest właściwy formularz
			match = Regex.Match(responseString, @"name=""(?<name>__imoje_csrf)"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			if (!match.Success)
			{
				match = Regex.Match(responseString, @"name=""(?<name>__ingpay_csrf)"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
			}
			if (!match.Success)
				ThrowException("Brak informacji o polu _csrf.\r\nDane:\r\n" + responseString);
			String _csrfFieldName = match.Groups["name"].Value;
			String _csrfVal = match.Groups["value"].Value;

			// The body is form-encoded. The bracketed field names are already encoded as %5B and
			// %5D, and the values go through UrlEncodeExt.
			String postData = _csrfFieldName + @"=" + UrlEncodeExt(_csrfVal) + @"&LoginForm%5Busername%5D=" + UrlEncodeExt(Login) + @"&LoginForm%5BsecPassword%5D=" + UrlEncodeExt(Password);

			// logowanie
			responseString = DoPOST(GetBASEURL() + actionVal.TrimStart('/'), postData, out redirUrl);

			if (responseString.Contains(@"Błędny login lub hasło"))
				ThrowAuthorizedHasFailed();

			// obsługa przekierowania
			if (!String.IsNullOrEmpty(redirUrl))
			{
				// At most two redirects are followed. A relative target is appended to the base
				// address without trimming a leading '/'.
				if (redirUrl.StartsWith("http"))
					responseString = DoGET(redirUrl, out redirUrl);
				else
					responseString = DoGET(GetBASEURL() + redirUrl, out redirUrl);

				if (!String.IsNullOrEmpty(redirUrl))
					if (redirUrl.StartsWith("http"))
						responseString = DoGET(redirUrl, out redirUrl);
					else
						responseString = DoGET(GetBASEURL() + redirUrl, out redirUrl);
			}


			// Password-change and logged-in checks run on the page reached after the redirects,
			// not on the POST response.
			if (responseString.Contains(@"Zmiana hasła jest wymagana"))
				ThrowPasswordChangeRequired();

			if (!responseString.Contains(">Wszystkie sklepy<"))
				ThrowException("Błąd logowania - nie zostałeś zalogowany.\r\nDane:\r\n" + responseString);

			// sprawdzam czy jest widoczne odwołanie do "Zamówień"
			if (responseString.Contains(">Zamówienia<"))
				ThrowException("Wykryto aktywny widok \"Zamówień\", wyłącz go aby program miał dostęp do historii transakcji.");

			GetContextList(responseString);
		}

		/// <summary>
		/// Maps a shop or company label to its header link. GetContextList refills it at each
		/// logon, and ChangeUserProfile and ChangeUserCompanyOrShop read it.
		/// </summary>
		private Dictionary<String, String> _contextList = new Dictionary<String, String>();
		private void GetContextList(String responseString)
		{
			_contextList.Clear();

			// The search is narrowed to the header. If either tag is missing, that side of the
			// page is left uncut.
			Int32 runfrom = responseString.IndexOf(@"<header ");
			if (runfrom != -1)
				responseString = responseString.Substring(runfrom);
			Int32 runto = responseString.IndexOf(@"</header>");
			if (runto != -1)
				responseString = responseString.Remove(runto);
			MatchCollection matchesList = System.Text.RegularExpressions.Regex.Matches(responseString, @"<option value=""\S*""( selected|) data-href=""(?<link>\S+)"">(?<shopName>[^<>]+)</option>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			// Select options carrying data-href are tried first; the navigation-link markup is
			// used only when no option matches.
			if (matchesList.Count == 0)
			{
				matchesList = System.Text.RegularExpressions.Regex.Matches(responseString, @"<a class=""nav__label (text--multiline){0,1}"" href=""(?<link>\S+)""><span>(?<shopName>[^<>]+)</span></a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}
			foreach (Match matches in matchesList)
			{
				String shopName = matches.Groups["shopName"].Value;
				String row = matches.Groups["link"].Value;
				// A repeated name with the same link is skipped, while the same name with a
				// different link throws. For example, "Sklep A"→"/a" appearing twice leaves one
				// entry.
				if (_contextList.ContainsKey(shopName))
				{
					if (_contextList[shopName] == row)	// ignoruję powtórzenie linków
						continue;
					ThrowException("Błąd przy odczycie listy firm i sklepów - zduplikowany element.\r\nDane:\r\n" + responseString);
				}
				_contextList.Add(shopName, row);
			}
			// An empty list is treated as a parse failure, so a successful logon always leaves at
			// least one context.
			if (_contextList.Count == 0)
			{
				ThrowException("Wykryto problem z dekodowaniem listy firm i sklepów.\r\nDane:\r\n" + responseString);
			}
		}

        /// <summary>
        /// UserContext is applied first. The account number of the current action is then treated
        /// as a shop name, defaulting to "Wszystkie sklepy". It switches only when it differs from
        /// UserContext and exists in _contextList, so an unknown account number silently keeps the
        /// current context.
        /// </summary>
        protected override void ChangeUserProfile()
        {
			if (!String.IsNullOrEmpty(UserContext))
			{
				// jeżeli jest zmiana uprawnień
				String contextName = UserContext.Trim();
				ChangeUserCompanyOrShop(contextName);
			}

			String nazwaSklepu = "Wszystkie sklepy";
			if (this._accountForCurrentAction != null)
			{
				nazwaSklepu = this._accountForCurrentAction.AccountNumber;
            }
			if (this.UserContext != nazwaSklepu)
			{
				if (_contextList.Where(w => w.Key == nazwaSklepu).Any())
					ChangeUserCompanyOrShop(nazwaSklepu);
            }
        }

		private void ChangeUserCompanyOrShop(String contextName)
		{
			// zmieniam kontekst

			Boolean exactMatch = false;
			// A name in double quotes requests an exact match only, and the quotes are stripped
			// before lookup.
			if (contextName.StartsWith("\"") && contextName.EndsWith("\""))
			{
				exactMatch = true;
				contextName = contextName.Trim('\"');
            }

            String nextSite = "";
            nextSite = _contextList.Where(w => w.Key == contextName).Select(s => s.Value).SingleOrDefault() ?? "";

            if ((!exactMatch) && (String.IsNullOrEmpty(nextSite)))
            {
                // The substring fallback uses SingleOrDefault, so text contained in two keys
                // throws. For example, "A" with keys "Sklep A" and "Sklep AB" throws, while "Sklep
                // A" finds its exact key first.
                nextSite = _contextList.Where(w => w.Key.Contains(contextName)).Select(s => s.Value).SingleOrDefault() ?? "";
            }
            if (!String.IsNullOrEmpty(nextSite))
			{
				String redirUrl;
				HttpWebRequest httpWebRequest;
				// zmieniam kontekst
				httpWebRequest = CreateGET(GetBASEURL() + nextSite.TrimStart('/'));
				String responseString = DoGET(httpWebRequest, out redirUrl);
				if (!String.IsNullOrEmpty(redirUrl))
					responseString = DoGET(redirUrl.StartsWith("http") ? redirUrl : GetBASEURL() + redirUrl, out redirUrl);

				// After the switch the page must still show the header label. Its nonce replaces
				// _appNonce, so later requests send the nonce of the current page.
				if (!responseString.Contains(">Wszystkie sklepy<"))
					ThrowException("Wystąpił błąd podczas zmiany kontekstu.\r\nDane:\r\n" + responseString);

				// chwytam nonce
				Match match2 = Regex.Match(responseString, @"id=""anticlickjack"" nonce=""(?<value>\S+)""", RegexOptions.IgnoreCase);
				if (!match2.Success)
					ThrowException("Brak informacji o polu nonce.\r\nDane:\r\n" + responseString);
				String nonceVal = match2.Groups["value"].Value;
				_appNonce = nonceVal;

				return;
			}
			// Reached only when nothing matched. The message lists every name=link pair so the
			// expected spelling can be checked.
			ThrowException("Podany kontekst '" + contextName + "' nie został odnaleziony.\r\nDane:\r\n" + String.Join("\r\n", _contextList.Select(s => s.Key + "=" + s.Value).ToArray()));
		}

		protected String GetUrlToMenu(String menuCaption, String responseString)
		{
			// menuCaption is inserted into the pattern unescaped, so regex characters in it act as
			// pattern syntax. The first href directly before the caption, optionally wrapped in
			// span, wins.
			Match item = Regex.Match(responseString, @"href=""(?<url>\S+)"">(<span>|)" + menuCaption + @"(</span>|)<", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!item.Success)
				ThrowException("Brak adresu do funkcji '" + menuCaption + "'.\r\nDane:\r\n" + responseString);
			return item.Groups["url"].Value;
		}

        protected override void PerformLogoutImplementation()
        {
			String redirUrl;
			String url = GetBASEURL() ?? "";

			// pobranie pierwszej strony
			String responseString = DoGET(url, out redirUrl);
			if (!String.IsNullOrEmpty(redirUrl))
				responseString = DoGET(redirUrl.StartsWith("http") ? redirUrl : GetBASEURL() + redirUrl, out redirUrl);
			if (!String.IsNullOrEmpty(redirUrl))
				responseString = DoGET(redirUrl.StartsWith("http") ? redirUrl : GetBASEURL() + redirUrl, out redirUrl);

			String menuUrl = GetUrlToMenu(@"Wyloguj", responseString);
			responseString = DoGET(GetBASEURL() + menuUrl.TrimStart('/'), out redirUrl);
        }
    }
}
