/*
 * Logs a user into the bank's web banking over HTTP by acting as a browser, then switches to a
 * chosen user profile and logs out. Logon first loads the start page and computes a fingerprint
 * hash. It then runs a pre-login call, either by login or by a stored trusted-device token, and
 * reads a secret, the auth method and salts from the response. Next it posts a PBKDF2-hashed
 * password, then either verifies a BCrypt-hashed SMS code or polls for mobile-app approval.
 * Finally it checks the Authorization cookie and loads the user contexts. The fields carry state
 * between calls: the secret and fingerprint hash feed the headers of every /api/ request, the XSRF
 * token seeds and is refreshed from cookies, and the contexts read at logon are needed later by
 * ChangeUserProfile.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Security.Policy;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Runtime.CompilerServices;

using dorvaRel.Base.Helpers;
using dorvaRel.Crypto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
	/// <summary>
	/// Provider for the bank's web banking. The base class drives the request helpers, cookies and
	/// events, while this class supplies the logon, profile-switch and logout steps and the extra
	/// request headers.
	/// </summary>
	public class BNPParibasGoOnlineSessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
	{
		/// <summary>
		/// Starts with no secret and no fingerprint hash, so no secret header is sent until
		/// pre-login returns one. The token value here becomes the first XSRF-TOKEN cookie.
		/// </summary>
		public BNPParibasGoOnlineSessionManager()
		{
			_secret = "";
			_fingerprint_hash = "";
			_sessionToken = Guid.Empty.ToString();
		}

		private const string ORIGIN_REFERER = "https://goonline.bnpparibas.pl";
		/// <summary>
		/// Secret from the pre-login response. SetCustomHeaders sends it on /api/ requests once it
		/// is non-empty.
		/// </summary>
		protected String _secret;
		/// <summary>
		/// Lowercase hex PBKDF2 of the browser description, set during logon and sent as
		/// Fingerprint-Hash.
		/// </summary>
		protected String _fingerprint_hash;
		/// <summary>
		/// Value put into the XSRF-TOKEN cookie before pre-login. After the status call it holds
		/// the server's cookie value, and logout resets it.
		/// </summary>
		protected String _sessionToken;
		/// <summary>
		/// The "contexts" object from the context endpoint, with arrays keyed FAMILY, SOHO, OPTIMA
		/// and PROXY. It is null until logon reaches its last step.
		/// </summary>
		protected JObject _jOUserContexts;

		public override string ProviderFriendlyName { get { return "BNP Paribas (GOonline)"; } }
		public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.BnpParibas; } }
		public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

		/// <summary>
		/// Origin goes on every request. The fingerprint, process id and XSRF headers go only on
		/// URLs containing "/api/". X-XSRF-TOKEN repeats the current XSRF-TOKEN cookie value, so
		/// the cookie must exist before the first API call.
		/// </summary>
		protected override void SetCustomHeaders(HttpWebRequest req)
		{
			req.Headers.Add("Origin", ORIGIN_REFERER);			
			if (req.RequestUri.AbsoluteUri.Contains("/api/"))
			{
				req.Headers.Add("Fingerprint-Hash", _fingerprint_hash);
				req.Headers.Add("Process-Id", "92fdaf33e4f7d0ef");
				req.Headers.Add("X-XSRF-TOKEN", ReadCookieValue("XSRF-TOKEN"));
				if (!String.IsNullOrEmpty(_secret))
				{
					req.Headers.Add("secret", _secret);					
				}
			}
		}

		/// <summary>
		/// Returns the derived key as lowercase hex without separators. For example, dklen 32 gives
		/// a 64-character string.
		/// </summary>
		public static String PBKDF2Sha256String(int dklen, byte[] password, byte[] salt, int iterationCount)
		{
			return BitConverter.ToString(PBKDF2Sha256GetBytes(dklen, password, salt, iterationCount)).Replace("-", "").ToLower();
		}
		/// <summary>
		/// PBKDF2 with HMAC-SHA256 keyed by the password. Each output block is the XOR of
		/// iterationCount chained HMACs, seeded with the salt followed by a block index. The blocks
		/// are joined and cut to dklen bytes.
		/// </summary>
		public static byte[] PBKDF2Sha256GetBytes(int dklen, byte[] password, byte[] salt, int iterationCount)
		{
			using (var hmac = new System.Security.Cryptography.HMACSHA256(password))
			{
				// Bytes per HMAC output, rounded up when HashSize is not a multiple of 8. For
				// SHA-256 this is 256/8 = 32.
				int hashLength = hmac.HashSize / 8;
				if ((hmac.HashSize & 7) != 0)
					hashLength++;
				// Number of blocks is ceil(dklen / hashLength). dklen 32 gives 1 block, and dklen
				// 40 gives 2 blocks with the last 24 bytes of the second discarded.
				int keyLength = dklen / hashLength;
				if ((long)dklen > (0xFFFFFFFFL * hashLength) || dklen < 0)
					throw new ArgumentOutOfRangeException("dklen");
				if (dklen % hashLength != 0)
					keyLength++;
				// Salt plus four spare bytes for the 1-based block index, written big-endian
				// below. Block 1 ends in 00 00 00 01.
				byte[] extendedkey = new byte[salt.Length + 4];
				Buffer.BlockCopy(salt, 0, extendedkey, 0, salt.Length);
				using (var ms = new MemoryStream())
				{
					for (int i = 0; i < keyLength; i++)
					{
						extendedkey[salt.Length] = (byte)(((i + 1) >> 24) & 0xFF);
						extendedkey[salt.Length + 1] = (byte)(((i + 1) >> 16) & 0xFF);
						extendedkey[salt.Length + 2] = (byte)(((i + 1) >> 8) & 0xFF);
						extendedkey[salt.Length + 3] = (byte)(((i + 1)) & 0xFF);
						byte[] u = hmac.ComputeHash(extendedkey);
						Array.Clear(extendedkey, salt.Length, 4);
						// f begins as the same array as u. Each later ComputeHash returns a new u,
						// so XORing into f builds the running result. With iterationCount 1 the
						// loop is skipped and f is just the first HMAC.
						byte[] f = u;
						for (int j = 1; j < iterationCount; j++)
						{
							u = hmac.ComputeHash(u);
							for (int k = 0; k < f.Length; k++)
							{
								f[k] ^= u[k];
							}
						}
						ms.Write(f, 0, f.Length);
						Array.Clear(u, 0, u.Length);
						Array.Clear(f, 0, f.Length);
					}
					// Only the first dklen bytes of the joined blocks are returned.
					byte[] dk = new byte[dklen];
					ms.Position = 0;
					ms.Read(dk, 0, dklen);
					// Overwrites the buffered key material with zeros before the stream is
					// disposed.
					ms.Position = 0;
					for (long i = 0; i < ms.Length; i++)
					{
						ms.WriteByte(0);
					}
					Array.Clear(extendedkey, 0, extendedkey.Length);
					return dk;
				}
			}
		}

		/// <summary>
		/// cancellation is set true when the user cancels a code prompt, or when mobile approval
		/// times out, is cancelled or expires. Other failures throw.
		/// </summary>
		protected override void PerformLogonImplementation(out bool cancellation)
		{
			cancellation = false;
			HttpWebRequest req = null;
			JObject jo = null;
			string Response_ResultCode = "", Response_ResultJSON = "", requestData = "";

			try
			{
				// Loads the start page so the session gets its initial cookies. A 503 becomes a
				// service-unavailable error, and every other WebException is rethrown.
				Response_ResultJSON = DoGET("https://goonline.bnpparibas.pl/", out Response_ResultCode);
			}
			catch (WebException ex)
			{
				HttpStatusCode hscResponse = HttpStatusCode.OK;
				Response_ResultJSON = HandleWebException(ex, true, out hscResponse);
				if (hscResponse == HttpStatusCode.ServiceUnavailable)
				{
					ThrowServiceNotAvailable();
				}
				throw;
			}

			// The out value from the GET containing "przerwa-techniczna" is treated as a
			// maintenance break.
			if (Response_ResultCode.Contains("przerwa-techniczna"))
			{
				ThrowServiceMaintenanceBreak();
			}

			// One PBKDF2 iteration over a fixed browser description with an empty salt, giving 32
			// bytes as 64 hex chars. This value is sent as Fingerprint-Hash on every /api/ call
			// from here on.
			_fingerprint_hash = PBKDF2Sha256String(32, System.Text.Encoding.UTF8.GetBytes("Windows 10;Google Inc.~ANGLE (Intel(R) HD Graphics Direct3D11 vs_5_0 ps_5_0);768x1366;24;Chrome;pl-PL;Europe/Warsaw;Chrome PDF Plugin,Portable Document Format,application/x-google-chrome-pdf,pdf;Chrome PDF Viewer,,application/pdf,pdf;Native Client,,application/x-nacl,,application/x-pnacl,;Win32;"), System.Text.Encoding.UTF8.GetBytes(""), 1);


			//prelogin form 1
			string imgId = "";
			string jsonFingerprint = "";

			// The built-in JSON has an empty imgId, so without stored configuration the
			// login-based pre-login branch below is taken.
			imgId = JObject.Parse("{\"imgId\":\"\",\"imageType\":\"INITIALS\",\"fingerprint\":{\"os\":\"Windows 10\",\"graphics\":\"Google Inc. (Intel)~ANGLE (Intel, Intel(R) HD Graphics Direct3D11 vs_5_0 ps_5_0, D3D11)\",\"resolution\":\"768x1366\",\"colorDepth\":24,\"browser\":\"Chrome\",\"browserLanguage\":\"pl-PL\",\"timeZone\":\"Europe/Warsaw\",\"extensions\":\"PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Chrome PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Chromium PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Microsoft Edge PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;WebKit built-in PDF,Portable Document Format,application/pdf,pdf,text/pdf,pdf\",\"platform\":\"Win32\",\"osLanguage\":\"\",\"frontendAppVersion\":\"4.0.6\"},\"ownBrowserName\":\"Chrome (111.0.0.0)\"}")["imgId"].Value<string>();
			// Compact fingerprint object, embedded as raw JSON in the pre-login body.
			jsonFingerprint = JObject.Parse("{\"imgId\":\"\",\"imageType\":\"INITIALS\",\"fingerprint\":{\"os\":\"Windows 10\",\"graphics\":\"Google Inc. (Intel)~ANGLE (Intel, Intel(R) HD Graphics Direct3D11 vs_5_0 ps_5_0, D3D11)\",\"resolution\":\"768x1366\",\"colorDepth\":24,\"browser\":\"Chrome\",\"browserLanguage\":\"pl-PL\",\"timeZone\":\"Europe/Warsaw\",\"extensions\":\"PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Chrome PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Chromium PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;Microsoft Edge PDF Viewer,Portable Document Format,application/pdf,pdf,text/pdf,pdf;WebKit built-in PDF,Portable Document Format,application/pdf,pdf,text/pdf,pdf\",\"platform\":\"Win32\",\"osLanguage\":\"\",\"frontendAppVersion\":\"4.0.6\"},\"ownBrowserName\":\"Chrome (111.0.0.0)\"}")["fingerprint"].Value<JObject>().ToString(Formatting.None);

			// prelogin device recognize (+fingerprintHash)
			{
				Cookie newCookie;
				CookieCollection ccCurrent = GetSessionCookies();

				// Seeds XSRF-TOKEN so the X-XSRF-TOKEN header has a value that matches the cookie
				// before the server issues its own.
				newCookie = new Cookie("XSRF-TOKEN", _sessionToken);
				newCookie.Domain = "goonline.bnpparibas.pl";
				newCookie.Path = "/";
				ccCurrent.Add(newCookie);

				JObject joConfig = this.GetSessionManagerProviderConfiguration();
				if (joConfig != null)
				{
					string configFingerprint = "";
					string trustedDeviceCookie = "";
					if (joConfig["FingerPrint"] != null) { configFingerprint = joConfig["FingerPrint"].Value<string>() ?? ""; };
					if (joConfig["TrustedDeviceCookie"] != null) { trustedDeviceCookie = joConfig["TrustedDeviceCookie"].Value<string>() ?? ""; };

					// The stored fingerprint and the deviceId cookie are used only when both are
					// non-empty. Otherwise the built-in fingerprint and the login path apply.
					if (configFingerprint != "" && trustedDeviceCookie != "")
					{
						imgId = JObject.Parse(configFingerprint)["imgId"].Value<string>();
						jsonFingerprint = JObject.Parse(configFingerprint)["fingerprint"].Value<JObject>().ToString(Formatting.None);

						newCookie = new Cookie("deviceId", trustedDeviceCookie);
						newCookie.Domain = "goonline.bnpparibas.pl";
						newCookie.Path = "/";
						ccCurrent.Add(newCookie);
					}
				}
				// Cookies are written back before the POST so the request carries XSRF-TOKEN and
				// any deviceId.
				SetSessionCookies(ccCurrent);

				// A non-empty imgId means a trusted device, so the id goes in the URL and the body
				// is only the fingerprint. Otherwise the body names the login.
				if (!string.IsNullOrEmpty(imgId))
				{
					req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/v1/public/pre-login/tokens/" + imgId);
					requestData = jsonFingerprint;
				}
				else
				{
					req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/v1/public/pre-login");
					requestData = "{\"login\":\"" + Login + "\",\"fingerprint\":" + jsonFingerprint + "}";
				}

				try
				{
					Response_ResultJSON = DoPOST(req, requestData, out Response_ResultCode);
				}
				catch (WebException ex)
				{
					HttpStatusCode hscResponse = HttpStatusCode.OK;
					Response_ResultJSON = HandleWebException(ex, true, out hscResponse);
					// An unknown device clears the stored TrustedDeviceCookie, so the next logon
					// falls back to the login-based pre-login, and then this call throws. For
					// other errors the response body is kept and parsed below.
					if (Response_ResultJSON.Contains("error.authentication.device.not.found"))
					{
						SessionManagerConfigurationService.SetSessionManagerProviderConfigValue((int)BankInstitution, "TrustedDeviceCookie", "");
						ThrowException("Usunięto ustawienie zaufanej przeglądarki.\r\nDane:\r\n" + Response_ResultJSON);
					}
				}
			}

			jo = JObject.Parse(Response_ResultJSON);
			// From here on the secret header is added to API requests.
			_secret = jo["params"]["secret"].Value<string>();

			string auth_method = jo["params"]["authMethod"].Value<string>();
			//        PASSWORD 
			//        MASKED_PASSWORD
			//        PASSWORD_PLUS_SMS_OTP 
			//        MASKED_PASSWORD_PLUS_SMS_OTP
			//        MASKED_PASSWORD_PLUS_MOBILE_TOKEN
			//        PASSWORD_PLUS_MOBILE_TOKEN
			//        MOBILE_TOKEN
			string clientSalt = "";
			// clientSalt stays empty when absent, and that empty value is then the PBKDF2 salt.
			if (jo["params"]["clientSalt"] != null) { clientSalt = jo["params"]["clientSalt"].Value<string>(); };
			bool randomCodes = false;
			if (jo["params"]["randomCodesEnabled"] != null) { randomCodes = jo["params"]["randomCodesEnabled"].Value<bool>(); };

			// For a masked password, params.x lists 1-based password positions. For example, x =
			// [2,5] with password "abcdef" gives "be". Those characters, the positions and
			// params.y go to the helper, and its result is hashed. A position past the password
			// length throws.
			if (auth_method == "MASKED_PASSWORD" || auth_method == "MASKED_PASSWORD_PLUS_SMS_OTP" || auth_method == "MASKED_PASSWORD_PLUS_MOBILE_TOKEN")
			{
				//hasło maskowane
				//chars sequence
				JArray chars_seq = jo["params"]["x"].Value<JArray>();

				string pass_m = "";
				foreach (JToken item in chars_seq)
				{
					pass_m += Password[item.Value<int>() - 1];
				}

				var chars_sequence = chars_seq.ToObject<int[]>();
				var challenge_entries = jo["params"]["y"].Value<JArray>().ToObject<int[][]>();
				var string_chars = pass_m.ToCharArray().Select(s => s.ToString()).ToArray();
				var user_password = BNPParibasGoOnlineGoOptimaSecretHelperClass.FindSecret(chars_sequence, challenge_entries, string_chars);

				// The secret is PBKDF2-SHA256 with clientSalt and 10000 iterations, sent as 64 hex
				// chars in a form body.
				var sha512_h = PBKDF2Sha256String(32, System.Text.Encoding.UTF8.GetBytes(user_password), System.Text.Encoding.UTF8.GetBytes(clientSalt), 10000);
				requestData = "password=" + sha512_h;
			}
			else if (auth_method == "PASSWORD" || auth_method == "PASSWORD_PLUS_SMS_OTP" || auth_method == "PASSWORD_PLUS_MOBILE_TOKEN")
			{
				//hasło wprost
				var pass_cleartext = PBKDF2Sha256String(32, System.Text.Encoding.UTF8.GetBytes(Password), System.Text.Encoding.UTF8.GetBytes(clientSalt), 10000);
				requestData = "password=" + pass_cleartext;
			}
			else if (auth_method == "MOBILE_TOKEN")
			{
				//logowanie tylko za pomocą aplikacji
			}
			else
			{
				// Throws for any unlisted method, so the steps below only see the listed values.
				ThrowException("Nieznana metoda autoryzacji: " + auth_method);
			}

			// Every method except MOBILE_TOKEN posts the password hash. Any HTTP error here is
			// reported as a failed authorization.
			if (auth_method.Contains("PASSWORD"))
			{
				try
				{
					req = CreatePOST("https://goonline.bnpparibas.pl/gateway/api/auth/login");
					Response_ResultJSON = DoPOST(req, requestData, out Response_ResultCode);
				}
				catch (WebException ex)
				{
					HttpStatusCode hscResponse = HttpStatusCode.OK;
					HandleWebException(ex, true, out hscResponse);
					ThrowAuthorizedHasFailed();
				}
			}

			//dwie metody
			if (auth_method.Contains("SMS_OTP"))
			{
				// The start call returns the SMS number, an authRef and a salt. The authRef and
				// salt are needed for verification.
				req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/login/otp/start");
				requestData = "{\"username\":\"" + Login + "\",\"phoneIndex\":null}";
				Response_ResultJSON = DoPOST(req, requestData);
				jo = JObject.Parse(Response_ResultJSON);

				string sms_no = jo["otpNo"].Value<string>();
				string authRef = jo["authRef"].Value<string>();

				var e = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
				e.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
				// The code the user enters is expected to be six digits.
				e.AuthCodeValidator = @"\d{6}";
				e.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", sms_no, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
				OnAuthenticationCodeRequested(e);
				if (e.Cancel)
				{
					cancellation = true;
					return; //anuluj
				}
				string sms_code = e.AuthCode;

				var salt = jo["salt"].Value<string>();
				// Only the BCrypt hash of the code, made with the server's salt, is sent, together
				// with the authRef from the start call.
				var sms_otp_hash = Cryptography.BCrypt.HashPassword(sms_code, salt);

				try
				{
					req = CreatePOST("https://goonline.bnpparibas.pl/gateway/api/auth/login/otp/verify");
					requestData = "username=" + Login + "&otp=" + sms_otp_hash + "&authRef=" + authRef;
					Response_ResultJSON = DoPOST(req, requestData);
				}
				catch (WebException ex)
				{
					HttpStatusCode hscResponse = HttpStatusCode.OK;
					HandleWebException(ex, true, out hscResponse);
					ThrowAuthorizedHasFailed();
				}
			}
			else if (auth_method.Contains("MOBILE_TOKEN"))
			{
				// randomCodesEnabled selects the codes start endpoint instead of the plain one.
				if (randomCodes)
				{
					//wybór z dwóch haseł mtstart/MOBILE_TOKEN
					req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/login/mt/start/codes");
				}
				else
				{
					//mtstart/MOBILE_TOKEN
					req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/login/mt/start");
				}

				requestData = "{\"username\":\"" + Login + "\"}";
				Response_ResultJSON = DoPOST(req, requestData);
				jo = JObject.Parse(Response_ResultJSON);

				string auth_ref = jo["authRef"].Value<string>();
				string confirmationCode = "";
				// When the server returns a confirmation code, it is added to the prompt so the
				// user can match it in the app.
				if (jo["validConfirmationCode"] != null) { confirmationCode = jo["validConfirmationCode"].Value<string>() ?? ""; };

				var e = new Events.AuthenticationCodeRequestedEA(_accountForCurrentAction);
				e.AuthCodeType = Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
				e.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
				if (!string.IsNullOrEmpty(confirmationCode))
				{
					e.CodeNoHint = e.CodeNoHint + "\r\nKod weryfikacyjny: " + confirmationCode;
				}
				OnAuthenticationCodeRequested(e);
				if (e.Cancel)
				{
					cancellation = true;
					return; //anuluj
				}

				SlowDown(3000);

				// Polls until the status is AUTHORIZED. The timeout and CANCELLED/EXPIRED checks
				// run at the top of each pass, so a status read in one pass is acted on in the
				// next. Each poll waits 5 s, so the 4.8-minute (288 s) limit allows roughly 57
				// polls.
				DateTime logon_StartDatetime = DateTime.Now;
				string mt_status = "";
				do
				{
					if ((DateTime.Now - logon_StartDatetime).TotalMinutes > 4.8)
					{
						//timeout - wyjdź
						cancellation = true;
						return;
					}

					if (mt_status == "CANCELLED" || mt_status == "EXPIRED")
					{
						cancellation = true;
						return;
					}

					SlowDown(5000);

					req = CreateJsonPOST("https://goonline.bnpparibas.pl/gateway/api/auth/login/mt/status");
					requestData = "{\"username\":\"" + Login + "\",\"authRef\":" + auth_ref + "}";
					Response_ResultJSON = DoPOST(req, requestData);
					jo = JObject.Parse(Response_ResultJSON);
					// Appending "" turns a missing status into an empty string, which keeps the
					// loop polling.
					mt_status = jo["status"] + "";
				}
				while (mt_status != "AUTHORIZED");
			}

			// Every path must end with an Authorization cookie set. Otherwise the raw response is
			// put into the error.
			if (string.IsNullOrEmpty(ReadCookieValue("Authorization")))
			{
				ThrowException("Nie zalogowano użytkownika - brak elementu 'Authorization'.\r\nDane:\r\n" + Response_ResultJSON);
			}

			//###getStatus
			req = CreateGET("https://goonline.bnpparibas.pl/gateway/api/auth/status");
			Response_ResultJSON = DoGET(req, out Response_ResultCode);
			// The XSRF token read after the status call replaces the seeded value for later
			// requests.
			_sessionToken = ReadCookieValue("XSRF-TOKEN");
			if (string.IsNullOrEmpty(ReadCookieValue("Authorization")))
			{
				ThrowException("Nie zalogowano użytkownika - brak elementu 'XSRF-TOKEN'.\r\nDane:\r\n" + Response_ResultJSON);
			}

			//context
			req = CreateJsonGET("https://goonline.bnpparibas.pl/gateway/api/auth/context");
			Response_ResultJSON = DoGET(req);
			jo = JObject.Parse(Response_ResultJSON);

			// Stored for ChangeUserProfile. A response without "contexts" fails here.
			_jOUserContexts = jo["contexts"].Value<JObject>();
		}

		/// <summary>
		/// UserContext "I", "F", "O" or "P" (any case) picks the first entry of FAMILY, SOHO,
		/// OPTIMA or PROXY. A number n picks the nth SOHO entry. Any other text is matched as a
		/// substring of entry names. The groups are scanned in that order and a later match
		/// overwrites ctxId, so a name found in both FAMILY and PROXY yields the PROXY id.
		/// </summary>
		protected override void ChangeUserProfile()
		{
			// With an empty UserContext no profile switch is made.
			if (!string.IsNullOrEmpty(UserContext))
			{
				var userContextEquals = UserContext;
				var userContextEquals_MatchCase = false;
				// Wrapping the value in double quotes makes the name match case-sensitive, and the
				// quotes are removed before comparing.
				if (userContextEquals.StartsWith("\"") && userContextEquals.EndsWith("\""))
				{
					userContextEquals_MatchCase = true;
					userContextEquals = userContextEquals.Trim(new char[] { '"' });
				}

				//** choose profile **
				string ctxId = "";
				if (_jOUserContexts["FAMILY"] != null)
				{
					foreach (var item in _jOUserContexts["FAMILY"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "I")//user or me
						{
							ctxId = item["id"].Value<string>() + "";
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (item["name"].Value<string>().Contains(userContextEquals, userContextEquals_MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
							{
								ctxId = item["id"].Value<string>() + "";
								break;
							}
						}
					}
				}
				if (_jOUserContexts["SOHO"] != null)
				{
					int n = 0;
					foreach (var item in _jOUserContexts["SOHO"].Value<JArray>())
					{
						n++;
						if (UserContext.ToUpper() == "F")//firm
						{
							ctxId = item["id"].Value<string>() + "";
							break;
						}
						else if (UserContext == n.ToString())//numer
						{
							ctxId = item["id"].Value<string>() + "";
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (item["name"].Value<string>().Contains(userContextEquals, userContextEquals_MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
							{
								ctxId = item["id"].Value<string>() + "";
								break;
							}
						}
					}
				}
				if (_jOUserContexts["OPTIMA"] != null)
				{
					foreach (var item in _jOUserContexts["OPTIMA"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "O")//optima
						{
							ctxId = item["id"].Value<string>() + "";
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (item["name"].Value<string>().Contains(userContextEquals, userContextEquals_MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
							{
								ctxId = item["id"].Value<string>() + "";
								break;
							}
						}
					}
				}
				if (_jOUserContexts["PROXY"] != null)
				{
					foreach (var item in _jOUserContexts["PROXY"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "P")//proxy
						{
							ctxId = item["id"].Value<string>() + "";
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (item["name"].Value<string>().Contains(userContextEquals, userContextEquals_MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
							{
								ctxId = item["id"].Value<string>() + "";
								break;
							}
						}
					}
				}

				// Throws when nothing matched and includes the indented contexts to show which
				// names exist.
				if (String.IsNullOrEmpty(ctxId))
				{
					ThrowException("Podany kontekst użytkownika '" + UserContext + "' ('" + userContextEquals + "') nie został znaleziony.\r\nDane:\r\n" + _jOUserContexts.ToString(Formatting.Indented));
				}

				// Posts the chosen context id as a form field to switch the session's profile.
				string req_body = "contextId=" + ctxId;
				DoPOST("https://goonline.bnpparibas.pl/gateway/api/auth/context", req_body);
			}
		}

		/// <summary>
		/// Errors from the logout call are passed to HandleWebException with false instead of
		/// ending the method. The token is always reset, so the next logon seeds the initial value
		/// again.
		/// </summary>
		protected override void PerformLogoutImplementation()
		{
			HttpStatusCode hscResponse = HttpStatusCode.OK;
			try
			{
				DoGET("https://goonline.bnpparibas.pl/gateway/api/auth/logout");
			}
			catch (WebException ex)
			{
				hscResponse = HttpStatusCode.OK;
				HandleWebException(ex, false, out hscResponse);
			}
			_sessionToken = Guid.Empty.ToString();
		}
	}
}
