/*
 * Logs in to a business-banking web API over HTTP and keeps the session state that later requests
 * depend on. Logon runs as one fixed sequence: context init gives an XSRF cookie, a username
 * lookup picks the password form, the password is posted, a trusted-browser check may lead to an
 * SMS or mobile-app second factor, a redirect is verified, a client-footprint header is fetched,
 * and a P-384 ECDH exchange yields a shared secret. SetCustomHeaders and SetCustomPOSTHeaders read
 * the fields these steps fill, so each header appears only after its step has run.
 * ClearSessionToken empties those fields at logon start and at logout, and the context list loaded
 * after logon is what ChangeUserProfile searches.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Cryptography;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;


namespace dorvaRel.SessionManager.Providers {
	public class AliorBankBusinessSessionManager : SessionManagerProviderBase, ISessionManagerSingleSession {
		/// <summary>
		/// The server timestamp from ik/init minus local epoch time, added to local time when
		/// signing so signatures carry server time; e.g. server 1000 and local 990 give 10.
		/// </summary>
		protected long _timeOffset;
		protected string _companyId;
		protected string _userId;
		/// <summary>
		/// Contexts loaded by GetContextList after logon and after each context change;
		/// ChangeUserProfile iterates it, so it needs a completed logon first.
		/// </summary>
		protected JArray _jAContextList;

		public override string ProviderFriendlyName {
			get { return "Alior Bank (Alior Business)"; }
		}
		public override IAccount.BankInstitutions BankInstitution {
			get { return BankInstitutions.biAliorBankAliorBusiness; }
		}
		public override Encoding SessionManagerEncodingResponse {
			get { return Encoding.UTF8; }
		}

		/// <summary>
		/// An empty string means the value has not been obtained yet; the header methods test for
		/// emptiness to decide whether to add a header.
		/// </summary>
		string _xsrfToken = "";
		string _clientFootprintHeaderName = "";
		string _ccb_client_footprint = "";
		/// <summary>
		/// Empty until the key exchange at the end of logon, which keeps integrity headers off
		/// every POST before then.
		/// </summary>
		byte[] _ecdhSharedSecret = new byte[0];

		/// <summary>
		/// Origin goes on every request here, while the XSRF and footprint headers are added only
		/// once logon has stored them, so early logon requests are sent without them.
		/// </summary>
		protected override void SetCustomHeaders(HttpWebRequest req) {
			req.Headers.Add("Origin", "https://ba.aliorbank.pl");
			if (!string.IsNullOrEmpty(_xsrfToken)) {
				req.Headers.Add("X-XSRF-TOKEN", _xsrfToken);
			}
			if (!string.IsNullOrEmpty(_ccb_client_footprint)) {
				req.Headers.Add(_clientFootprintHeaderName, _ccb_client_footprint);
			}
		}
		
		protected override void SetCustomPOSTHeaders(HttpWebRequest req, ref string payload) {
			// Nothing is added until the footprint is known, and the ik/init key-exchange request
			// is never signed.
			if (!string.IsNullOrEmpty(_ccb_client_footprint) && !req.RequestUri.AbsoluteUri.Contains("api/login/ik/init")) {
				string sentHeaderH3 = "";
				string sentHeaderH2 = "";
				sentHeaderH2 = GetUUID();
				if (_ecdhSharedSecret.Length > 0) {
					// The timestamp is the local epoch time shifted by _timeOffset, so it follows
					// the server clock.
					string sentHeaderH1 = (GetEpochDate() + _timeOffset).ToString();
					// The signed input is the payload, then the UUID, then the timestamp, joined
					// with no separator; the server has to rebuild the same string to verify it.
					byte[] sentHeaderH1Bytes = Encoding.UTF8.GetBytes(payload + sentHeaderH2 + sentHeaderH1);
					// The HMAC bytes become lowercase hex with BitConverter's dashes removed;
					// payload itself is left unchanged.
					sentHeaderH3 = BitConverter.ToString(dorvaRel.Crypto.Helpers.Crypto.HmacSHA384(_ecdhSharedSecret, sentHeaderH1Bytes)).Replace("-", "").ToLower();
					req.Headers.Add("X-CA-Integrity-Key1", sentHeaderH3);
					req.Headers.Add("X-CA-Integrity-Key2", sentHeaderH2);
					req.Headers.Add("X-CA-Integrity-Key3", sentHeaderH1);
				}
			}
		}

		/// <summary>
		/// Drops the account authorization token as well as the session fields, so the next logon
		/// starts with no carried-over state.
		/// </summary>
		protected override void AuthorizedStatusClearance() {
			ClearAccountAuthorizationDataToken();
			ClearSessionToken();
		}

		protected override void ClearSessionToken() {
			_ecdhSharedSecret = new byte[0];
			_xsrfToken = "";
			_clientFootprintHeaderName = "";
			_ccb_client_footprint = "";
		}

		/// <summary>
		/// Builds a UUID-shaped string: the 4 and a stay fixed and each x becomes the first hex
		/// digit of a random 0–255 value, e.g. 200 gives "C8", which becomes "c" after lowercasing.
		/// </summary>
		private string GetUUID() {
			// https://stackoverflow.com/questions/2716350/how-to-generate-guid-in-uuid-format-in-c-sharp
			string pattern = "xxxxxxxx-xxxx-4xxx-axxx-xxxxxxxxxxxx";
			return Regex.Replace(
				pattern,
				"[xy]",
				new MatchEvaluator(m => {
					// Part 1
					var hexRepr = _randomGen.Next(0, 256).ToString("X").Substring(0, 1);
					// Part 2
					string rpl = ("x" == m.Value) ? hexRepr : m.Value;
					return rpl.ToLower();
				}));
		}

		protected override void PerformLogonImplementation(out bool cancellation) {
			cancellation = false;
			// Clears the fields first so the header methods send nothing left over from an earlier
			// session during the new logon.
			ClearSessionToken();
			try {
				HttpWebRequest req = null;
				string uri = "";
				string resp;
				resp = DoGET("https://ba.aliorbank.pl", out uri);
				// The entry page has to redirect to a URL containing /auth; anything else is
				// reported as the service being unavailable.
				if (!uri.Contains("/auth")) {
					ThrowServiceNotAvailable();
				}
				string trustedBrowserFingerprint = "";
				JObject jo;
				JArray ja;
				string req_Payload;
				//
				JObject sessionmanagerConfiguration = GetSessionManagerProviderConfiguration();
				// Optional provider settings: TrustedDeviceCookie is set as the
				// __Host-TRUSTEDBROWSERID cookie before any auth request, and FingerPrint is JSON
				// sent later as the trusted-browser payload.
				if (sessionmanagerConfiguration != null) {
					if (sessionmanagerConfiguration["TrustedDeviceCookie"] != null) {
						string tdc = sessionmanagerConfiguration["TrustedDeviceCookie"].Value<string>() ?? "";
						if (!string.IsNullOrEmpty(tdc)) {
							CookieCollection cks = GetSessionCookies();
							cks.Add(new Cookie("__Host-TRUSTEDBROWSERID", tdc, "/", "ba.aliorbank.pl"));
							SetSessionCookies(cks);
						}
					}
					if (sessionmanagerConfiguration["FingerPrint"] != null) {
						trustedBrowserFingerprint = sessionmanagerConfiguration["FingerPrint"].Value<string>() ?? "";
					}
				}
				// 1. html
				resp = DoGET("https://ba.aliorbank.pl/auth/", out uri);
				// api/context/auth-init
				req_Payload = @"{""lang"":""pl""}";
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/context/auth-init");
				resp = DoPOST(req, req_Payload);
				jo = JObject.Parse(resp);
				// must have 2 cookies assigned: "__Host-CONTEXT-TOKEN" & "__Host-XSRF-TOKEN"
				_xsrfToken = ReadCookieValue("__Host-XSRF-TOKEN");
				if (string.IsNullOrEmpty(_xsrfToken)) {
					throw new Exception("Brak __Host-XSRF-TOKEN");
				}
				// api/login/users
				req_Payload = @"{""username"":""""}";
				jo = JObject.Parse(req_Payload);
				jo["username"] = Login;
				req_Payload = jo.ToString(Newtonsoft.Json.Formatting.None);
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/users");
				resp = DoPOST(req, req_Payload);
				jo = JObject.Parse(resp);
				// Only MASKED and REGULAR are handled below; any other value, OTP included, ends
				// logon with an exception.
				string authMethod = jo["authMethod"].Value<string>();  // OTP / MASKED / REGULAR
				string passwordMask = "";
				if (jo["passwordMask"] != null) {
					passwordMask = jo["passwordMask"].Value<string>();
				}
				// api/login
				req_Payload = @"{""username"":"""",""password"":""""}";
				jo = JObject.Parse(req_Payload);
				jo["username"] = Login;
				if (authMethod == "MASKED") {
					string pwd = "";
					// A masked password keeps character i wherever the mask has '1', e.g. mask
					// "10110" with password "abcde" gives "acd"; mask positions past the
					// password's end are skipped.
					for (int i = 0; i < passwordMask.Length; i++) {
						if (i < _password.Length) {
							pwd += passwordMask.Substring(i, 1) == "1" ? _password.Substring(i, 1) : "";
						}
					}
					jo["password"] = pwd;
				} else if (authMethod == "REGULAR") {
					jo["password"] = Password;
				} else {
					ThrowException("Błąd logowania - nieznany typ hasła (" + authMethod + ").\r\nDane:\r\n" + resp);
				}
				req_Payload = jo.ToString(Newtonsoft.Json.Formatting.None);
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/login");
				// An error status here need not end logon: an auth-error body means bad
				// credentials, a trusted-browser-verify body continues to the browser check, and
				// anything else is rethrown.
				try {
					resp = DoPOST(req, req_Payload);
				} catch (WebException webEx) {
					HttpStatusCode httpSc = HttpStatusCode.OK;
					resp = HandleWebException(webEx, true, out httpSc);
					jo = JObject.Parse(resp);
					
					if (resp.Contains("auth.auth-error")) {
						ThrowAuthorizedHasFailed();
					} else if (resp.Contains("auth.trusted-browser-verify")) { // początek drogi dla niezautoryzowanej przeglądarki
					} else {
						throw;
					}
				}
				
				req = CreateJsonGET("https://ba.aliorbank.pl/api/login/browser/info");
				resp = DoGET(req);
				bool otpBrowserNotAuthorized = false;
				// With no configured fingerprint, a fixed browser description is sent instead.
				if (string.IsNullOrEmpty(trustedBrowserFingerprint)) {
					jo = JObject.Parse(@"{""browserData"":{""platform"":""Windows 10"",""browserName"":""Chrome"",""browserVersion"":""143"",""language"":""pl-PL"",""timeZone"":""Europe/Warsaw"",""timeZoneOffset"":""-60""}}");
				} else {
					jo = JObject.Parse(trustedBrowserFingerprint);
				}
				req_Payload = jo.ToString(Newtonsoft.Json.Formatting.None);
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/trusted-browser");
				// On success, the parsed response carries the redirectAction used in the
				// trusted-device branch below; an otp-required error switches to the second-factor
				// branch.
				try {
					resp = DoPOST(req, req_Payload);
					jo = JObject.Parse(resp);
				} catch (WebException webEx) {
					HttpStatusCode httpSc = HttpStatusCode.OK;
					resp = HandleWebException(webEx, true, out httpSc);
					jo = JObject.Parse(resp);
					if (resp.Contains("auth.otp-required")) {
						otpBrowserNotAuthorized = true;
					} else {
						throw;
					}
				}

				// endpoint.rest.l_login_trusted-browser - poniżej przypadek, dla przeglądarki niezaufanej (OTP)
				if (otpBrowserNotAuthorized) {
					// /api/login/config/lang/pl
					req = CreateJsonGET("https://ba.aliorbank.pl/api/login/config/lang/pl");
					resp = DoGET(req);
					// /api/login/sign/init-otp
					req_Payload = "{\"addBrowserToTrusted\":false}";
					req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/sign/init-otp");
					resp = DoPOST(req, req_Payload);
					jo = JObject.Parse(resp);

					string signMethod = "";
					// SMS and MOBILE_TOKEN are the only handled methods; any other value throws.
					signMethod = jo["signMethod"].Value<string>();
					if (signMethod == "SMS") {
						string initToken = jo["initToken"].Value<string>();
						int smsNo = jo["signCount"].Value<int>();

						// The caller supplies the SMS code through this event, and a cancel leaves
						// through the out parameter instead of throwing.
						AuthenticationCodeRequestedEA eventArgs = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
						eventArgs.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
						// The code must be exactly six digits; signCount appears in the hint so
						// the user can tell which SMS to use.
						eventArgs.AuthCodeValidator = "[0-9]{6}";
						eventArgs.CodeNoHint = $"SMS nr {smsNo} z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}";
						OnAuthenticationCodeRequested(eventArgs);
						if (eventArgs.Cancel) {
							cancellation = true;
							return;
						}
						string smsCode = eventArgs.AuthCode;
						jo = JObject.Parse("{\"code\":\"\"}");
						jo["code"] = smsCode;
						req_Payload = jo.ToString(Newtonsoft.Json.Formatting.None);
						try {
							req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/sign");
							resp = DoPOST(req, req_Payload);
						} catch (WebException webEx) {
							HttpStatusCode httpSc = HttpStatusCode.OK;
							resp = HandleWebException(webEx, true, out httpSc);
							ThrowException("Wystąpił problem z logowaniem przy użyciu autoryzacji SMS.\r\nDane:\r\n" + webEx.Message + "\r\n" + resp);
						}
						jo = JObject.Parse(resp);
						if (jo["redirectAction"] == null) {
							ThrowException("Błąd logowania po uwierzytelnianiu SMS.\r\nDane:\r\n" + resp);
						}

						ja = jo["redirectAction"]["executionUrls"].Value<JArray>();
						if (!ja[0].Value<string>().Contains("/auth/verify")) {
							ThrowException("Błąd logowania po uwierzytelnianiu SMS - brak adresu '/auth/verify'.\r\nDane:\r\n" + resp);
						}
						string redirectUrl = ja[0].Value<string>();
						req = CreateJsonGET("https://ba.aliorbank.pl/api" + redirectUrl);
						resp = DoGET(req);

					} else if (signMethod == "MOBILE_TOKEN") {
						string status="";
						
						AuthenticationCodeRequestedEA eventArgs = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
						eventArgs.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
						eventArgs.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
						OnAuthenticationCodeRequested(eventArgs);
						if (eventArgs.Cancel) {
							cancellation = true;
							return;
						}

						// Waits before the first status poll so the mobile confirmation can
						// arrive.
						SlowDown(3000);

						DateTime authLifetime = DateTime.Now;

						do {
							// Runs at the top of each pass, so the previous poll's status is
							// checked before waiting again; the loop gives up with cancellation
							// after 4.8 minutes or on FAILED or BRAK, and exits normally only on
							// CONFIRMED.
							if (((DateTime.Now - authLifetime).TotalMinutes > 4.8) || status == "FAILED" || status == "BRAK") {
								cancellation = true;
								return;
							}

							SlowDown(5000);
							
							req_Payload = "{}";
							req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/authorization/status");
							resp = DoPOST(req, req_Payload, out uri);
							jo = JObject.Parse(resp);
							status = jo["status"].Value<string>();
						} while (status != "CONFIRMED");

						// After confirmation, an empty sign request finishes the second factor and
						// returns the redirect.
						try {
							req_Payload = "{}";
							req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/sign");
							resp = DoPOST(req, req_Payload);
						} catch (WebException webEx) {
							HttpStatusCode httpSc = HttpStatusCode.OK;
							resp = HandleWebException(webEx, true, out httpSc);
							ThrowException("Wystąpił problem z logowaniem przy użyciu autoryzacji mobilnej.\r\nDane:\r\n" + webEx.Message + "\r\n" + resp);
						}
						jo = JObject.Parse(resp);
						if (jo["redirectAction"] == null) {
							ThrowException("Błąd logowania po uwierzytelnianiu w aplikacji mobilnej.\r\nDane:\r\n" + resp);
						}

						ja = jo["redirectAction"]["executionUrls"].Value<JArray>();
						if (!ja[0].Value<string>().Contains("/auth/verify")) {
							ThrowException("Błąd logowania po uwierzytelnianiu w aplikacji mobilnej - brak adresu '/auth/verify'.\r\nDane:\r\n" + resp);
						}
						string redirectUrl = ja[0].Value<string>();
						req = CreateJsonGET("https://ba.aliorbank.pl/api" + redirectUrl);
						resp = DoGET(req);

					} else {
						ThrowException("Błąd logowania: nieobsługiwana metoda autoryzacji (" + signMethod + ")\r\nDane:\r\n" + resp);
					}
				} else {
					if (jo["redirectAction"] == null) {
						ThrowException("Błąd logowania z urządzenia zaufanego.\r\nDane:\r\n"+resp);
					}
					ja = jo["redirectAction"]["executionUrls"].Value<JArray>();
					if (!ja[0].Value<string>().Contains("/auth/verify")) {
						ThrowException("Błąd logowania z urządzenia zaufanego - brak adresu '/auth/verify'.\r\nDane:\r\n" + resp);
					}
					string redirectUrl = ja[0].Value<string>();
					req = CreateJsonGET("https://ba.aliorbank.pl/api"+ redirectUrl);
					resp = DoGET(req);
					// Only the trusted-device branch drops the context-token cookie after
					// verification.
					DeleteCookie("__Host-CONTEXT-TOKEN");
				}

				

				// set language
				req = CreateJsonGET("https://ba.aliorbank.pl/api/context/lang");
				resp = DoGET(req);

				// MAIN PAGE
				resp = DoGET("https://ba.aliorbank.pl/main");

				// The main page must name the footprint header; the name is then fixed rather than
				// parsed from the page.
				if (!resp.Contains(@"clientFootprintHeaderName: 'Ccb-Client-Footprint")) {
					ThrowException("Błąd logowania: brak parametru clientFootprintHeaderName");
				}
				_clientFootprintHeaderName = @"Ccb-Client-Footprint";

				req = CreateJsonGET("https://ba.aliorbank.pl/api/client-footprint");
				resp = DoGET(req);
				//
				_ccb_client_footprint = _lastResponseHeaders[_clientFootprintHeaderName];
				if (string.IsNullOrEmpty(_ccb_client_footprint)) {
					ThrowException("Błąd logowania: brak wymaganego parametru '" + _clientFootprintHeaderName + "'");
				}


				// logon finished...
				// -----------------

				string requestForX;
				string requestForY;
				byte[] sharedSecret = new byte[0]; ;
				AsymmetricCipherKeyPair ecdhKeyPair1;
				ECPublicKeyParameters publicKey1;
				ECPrivateKeyParameters privateKey1;
				
				// Generate ECDH Keypair [1] Public x & Public y
				requestForX = "";
				requestForY = "";
				// The public point's coordinates are base64url-encoded into a JSON key
				// description, which is sent as a string inside a "data" field.
				ecdhKeyPair1 = ECDHCrypt.GenerateECKeyPair("P-384");
				publicKey1 = (ECPublicKeyParameters)ecdhKeyPair1.Public;
				privateKey1 = (ECPrivateKeyParameters)ecdhKeyPair1.Private;
				requestForX = TextExt.Base64UrlEncode(publicKey1.Q.XCoord.GetEncoded());
				requestForY = TextExt.Base64UrlEncode(publicKey1.Q.YCoord.GetEncoded());
				// sprawdzenie poprawności w tej fazie
				byte[] pkey = privateKey1.D.ToByteArrayUnsigned();

				// api/login/ik/init
				req_Payload = @"{""crv"":""P-384"",""ext"":true,""key_ops"":[],""kty"":""EC"",""x"":"""",""y"":""""}";
				jo = JObject.Parse(req_Payload);
				jo["x"] = requestForX;
				jo["y"] = requestForY;
				JObject jo2 = new JObject();
				jo2["data"]= jo.ToString(Newtonsoft.Json.Formatting.None);
				req_Payload = jo2.ToString(Newtonsoft.Json.Formatting.None);
				
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/login/ik/init");
				resp = DoPOST(req, req_Payload);
				jo2 = JObject.Parse(resp);
				// The server's reply is nested the same way, with its key as a JSON string in
				// "data" and its clock in serverTimestamp.
				jo = JObject.Parse(jo2["data"].Value<string>());
				long serverTimestamp = jo2["serverTimestamp"].Value<long>();
				_timeOffset = serverTimestamp - GetEpochDate();

				string publicKeyXb64 = jo["x"].Value<string>();
				string publicKeyYb64 = jo["y"].Value<string>();

				req = CreateJsonGET("https://ba.aliorbank.pl/api/session/config");
				resp = DoGET(req);

				ECPublicKeyParameters serverPubKey = ECDHCrypt.DecodeECPublicKey("P-384",
					TextExt.Base64UrlDecode(publicKeyXb64),
					TextExt.Base64UrlDecode(publicKeyYb64));

				// The shared secret comes from the server's public key and the local private key;
				// every later POST gets the three integrity headers.
				_ecdhSharedSecret = ECDHCrypt.GetSharedSecretValue(serverPubKey, privateKey1);

				
				req_Payload = "{\"lang\":\"pl\"}";
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/shared-data/init");
				resp = DoPOST(req, req_Payload, out uri);
				jo = JObject.Parse(resp);
				// shared-data/init is the first signed POST, and it supplies the company and user
				// identifiers for the session.
				_companyId = jo["contextData"]["companyId"].Value<string>();
				_userId = jo["contextData"]["user"]["id"].Value<string>();
			} catch (WebException webEx) {
				HttpStatusCode httpSc = HttpStatusCode.OK;
				string resp = HandleWebException(webEx, true, out httpSc);
				// A 401 is rethrown with the last URI and response body; other web errors are
				// rethrown unchanged.
				if (httpSc == HttpStatusCode.Unauthorized) {
					ThrowException("Błąd logowania - bez autoryzacji: " + webEx.Message + "\r\nDane:\r\n" + _lastUri + "\r\n" + resp);
				}
				throw;
			}

			// Runs only after logon reached the end, not after a cancelled second factor.
			GetContextList();
		}

		private void GetContextList() {
			HttpWebRequest req;
			string req_Payload;
			string resp;
			string uri;
			JObject jo, jo2;
			// something useless, but as segment in flow
			req = CreateJsonGET("https://ba.aliorbank.pl/api/context-store/v1/contexts");
			resp = DoGET(req);
			//
			jo = JObject.Parse(resp);
			_jAContextList = jo["availableContexts"].Value<JArray>();
		}


		/// <summary>
		/// Matching is case-insensitive on trimmed names; a quoted value needs an exact name match,
		/// otherwise a substring is enough, e.g. "Firma" matches "Moja Firma".
		/// </summary>
		protected override void ChangeUserProfile() {
			if (!string.IsNullOrEmpty(UserContext)) {
				string userContext = UserContext.ToLower().Trim();
				bool exactly = false;
				if (userContext.StartsWith("\"") && userContext.EndsWith("\"")) {
					exactly = true;
					userContext = userContext.Trim(new Char[] { '\"' });
				}
				string co_contextId = "";
				// The first context matching any rule wins, checking exact name, then substring,
				// then externalId.
				foreach (var context in _jAContextList) {
					string userContextName = context["name"].Value<string>().ToLower();
					string userContextExternalId = context["externalId"].Value<string>();
					if (userContextName == userContext) {
						co_contextId = context["id"].Value<string>();
						break;
					} else if (!exactly && userContextName.Contains(userContext)) {
						co_contextId = context["id"].Value<string>();
						break;
					} else if (userContextExternalId == UserContext) {
						co_contextId = context["id"].Value<string>();
						break;
					}
				}
				if (string.IsNullOrEmpty(co_contextId)) {
					ThrowException("Nie znaleziono podanego kontekstu użytkownika: " + UserContext + ".\r\nDane:\r\n" + _jAContextList.ToString(Newtonsoft.Json.Formatting.Indented));
				}
				//
				HttpWebRequest req = null;
				string req_payload = "";
				string resp = "";
				string uri;
				JObject jo;
				//
				jo = null;
				req_payload = @"{""companyId"":""""}";
				jo = JObject.Parse(req_payload);
				// The chosen context id is sent in the companyId field.
				jo["companyId"] = co_contextId;
				req_payload = jo.ToString(Newtonsoft.Json.Formatting.None);
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/context/change");
				resp = DoPOST(req, req_payload, out uri);
				jo = JObject.Parse(resp);
				// /api/shared-data/init
				req_payload = "{\"lang\":\"pl\"}";
				// Reloads the identifiers because they change with the context.
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/shared-data/init");
				resp = DoPOST(req, req_payload, out uri);
				jo = JObject.Parse(resp);
				_companyId = jo["contextData"]["companyId"].Value<string>();
				_userId = jo["contextData"]["user"]["id"].Value<string>();

				// because context has been changed, reload context list
				GetContextList();
			}
		}

		protected override void PerformLogoutImplementation() {
			try {
				HttpWebRequest req;
				// api/logout
				req = CreateJsonPOST("https://ba.aliorbank.pl/api/logout");
				// Web errors during logout are ignored, and finally clears the session fields
				// whether or not the requests succeeded.
				DoPOST(req, @"{""logoutReason"":""USER""}");
				// logout
				DoGET("https://ba.aliorbank.pl/auth/logout");
				//
			} catch (WebException _) {
			} finally {
				ClearSessionToken();
			}
		}

	}

}
