/*
 * Logs in to and out of the GOoptima banking portal over HTTP and switches the active user
 * context, building on the request, cookie and event helpers of SessionManagerProviderBase.
 * PerformLogonImplementation runs in a fixed order: it loads the home page, derives a fingerprint
 * hash, seeds the XSRF-TOKEN cookie, runs pre-login, sends a PBKDF2-hashed password, then confirms
 * by SMS code or mobile app when the method asks for it. The fields _fingerprint_hash, _secret and
 * _sessionToken set during that flow are read by SetCustomHeaders on every later "/api/" request.
 * ChangeUserProfile needs the context list stored at the end of a successful logon.
 */
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Cryptography;
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace dorvaRel.SessionManager.Providers
{
	/// <summary>
	/// Manager sesji połączenia z portalem serwisu transakcyjnego <see cref="IAccount.BankInstitutions.BNPParibasGoOptima">BNP Paribas (GOoptima)</see>.
	/// </summary>
	public class BNPParibasGoOptimaSessionManager
		: dorvaRel.SessionManager.Providers.SessionManagerProviderBase,
		dorvaRel.SessionManager.Interfaces.ISessionManager
	{
		/// <summary>
		/// Sent as the Origin header on every request, and also used as the base address of all
		/// portal URLs below.
		/// </summary>
		private const String ORIGIN_REFERER = "https://gooptima.bnpparibas.pl";

		/// <summary>
		/// Value from the pre-login response; it is sent as the "secret" header once it is
		/// non-empty.
		/// </summary>
		protected String _secret;

		/// <summary>
		/// Lowercase hex PBKDF2 digest of the fixed device description, sent as the
		/// Fingerprint-Hash header.
		/// </summary>
		protected String _fingerprint_hash;

		/// <summary>
		/// XSRF token that is seeded into the cookie before pre-login and refreshed from the cookie
		/// after login; logout resets it to the empty-GUID string.
		/// </summary>
		protected String _sessionToken;

		/// <summary>
		/// The "contexts" object returned by /auth/context, keyed by group names such as FAMILY,
		/// SOHO, OPTIMA and PROXY, each holding an array of entries with id and name.
		/// </summary>
		protected Newtonsoft.Json.Linq.JObject _jOUserContexts;


		public override String ProviderFriendlyName {
			get { return "BNP Paribas (GOoptima)"; }
		}


		public override IAccount.BankInstitutions BankInstitution {
			get { return IAccount.BankInstitutions.BNPParibasGoOptima; }
		}


		/// <summary>
		/// Responses from the portal are decoded as UTF-8.
		/// </summary>
		public override System.Text.Encoding SessionManagerEncodingResponse
		{
			get { return System.Text.Encoding.UTF8; }
		}


		/// <summary>
		/// _secret starts empty, so no secret header is sent until pre-login has returned one.
		/// </summary>
		public BNPParibasGoOptimaSessionManager()
			: base()
		{
			_secret = "";
			_fingerprint_hash = "";
			_sessionToken = Guid.Empty.ToString();
		}


		/// <summary>
		/// Origin goes on every request, while the fingerprint, process, XSRF and secret headers go
		/// only on URLs containing "/api/". X-XSRF-TOKEN mirrors whatever the XSRF-TOKEN cookie
		/// holds at the moment of sending.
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
		/// Returns the derived key as lowercase hex with no separators, so dklen 32 gives a
		/// 64-character string.
		/// </summary>
		public static String PBKDF2Sha256String(Int32 dklen, Byte[] password, Byte[] salt, Int32 iterationCount)
		{
			return BitConverter.ToString(PBKDF2Sha256GetBytes(dklen, password, salt, iterationCount)).Replace("-", "").ToLower();
		}


		/// <summary>
		/// PBKDF2 with HMAC-SHA256 keyed by the password. With dklen 32 and a 32-byte hash there is
		/// one block; a dklen of 40 would need two blocks, keeping 40 of the 64 bytes produced.
		/// </summary>
		public static Byte[] PBKDF2Sha256GetBytes(Int32 dklen, Byte[] password, Byte[] salt, Int32 iterationCount)
		{
			using (HMACSHA256 hmac = new HMACSHA256(password))
			{
				Int32 hashSizeBits = hmac.HashSize;
				Int32 hashSizeBytes = hashSizeBits / 8;
				if ((hashSizeBits & 7) != 0)
					hashSizeBytes++;
				Int32 keyLengthBlocks = dklen / hashSizeBytes;
				// A negative dklen throws ArgumentOutOfRangeException.
				if (dklen > 0xFFFFFFFFL * hashSizeBytes || dklen < 0)
					throw new ArgumentOutOfRangeException("dklen");
				if (dklen % hashSizeBytes != 0)
					keyLengthBlocks++;
				// The four extra bytes hold the 1-based block counter, appended to the salt.
				Byte[] extendedSalt = new Byte[salt.Length + 4];
				Buffer.BlockCopy(salt, 0, extendedSalt, 0, salt.Length);

				using (MemoryStream derivedKeyStream = new MemoryStream())
				{
					for (Int32 block = 0; block < keyLengthBlocks; block++)
					{
						// The counter is written big-endian, so block 0 writes 00 00 00 01.
						extendedSalt[salt.Length + 0] = (Byte)(((block + 1) >> 24) & 0xFF);
						extendedSalt[salt.Length + 1] = (Byte)(((block + 1) >> 16) & 0xFF);
						extendedSalt[salt.Length + 2] = (Byte)(((block + 1) >> 8) & 0xFF);
						extendedSalt[salt.Length + 3] = (Byte)(((block + 1) >> 0) & 0xFF);
						Byte[] u1 = hmac.ComputeHash(extendedSalt);
						Array.Clear(extendedSalt, salt.Length, 4);
						// u2 keeps the first HMAC output as the running XOR accumulator, while u1
						// takes a new array from each ComputeHash call.
						Byte[] u2 = u1;
						// An iterationCount of 1 or less skips this loop, so each block is then
						// just the first HMAC.
						for (Int32 iteration = 1; iteration < iterationCount; iteration++)
						{
							u1 = hmac.ComputeHash(u1);
							for (Int32 i = 0; i < u2.Length; i++)
								u2[i] ^= u1[i];
						}
						derivedKeyStream.Write(u2, 0, u2.Length);
						Array.Clear(u1, 0, u1.Length);
						Array.Clear(u2, 0, u2.Length);
					}

					Byte[] derivedKey = new Byte[dklen];
					derivedKeyStream.Position = 0L;
					// Only the first dklen bytes are copied out; any surplus from the last block
					// is dropped.
					derivedKeyStream.Read(derivedKey, 0, dklen);

					// The stream buffer is overwritten with zeros before it is disposed.
					derivedKeyStream.Position = 0L;
					long rlen = derivedKeyStream.Length;
					for (long i = 0; i < rlen; ++i)
					{
						derivedKeyStream.WriteByte(0);
					}

					Array.Clear(extendedSalt, 0, extendedSalt.Length);

					return derivedKey;
				}
			}
		}


		/// <summary>
		/// Implementacja procesu autoryzacji sesji łączności.
		/// </summary>
		protected override void PerformLogonImplementation(out Boolean cancellation)
		{
			cancellation = false;
			String responseUri = "";
			String html = "";
			String content = "";

			// 1. Ziarno do tokena
			try
			{
				// Loads the home page first to obtain the portal's initial cookies and final
				// redirect address.
				html = DoGET("https://gooptima.bnpparibas.pl/", out responseUri);
			}
			catch (WebException we)
			{
				// HTTP 503 is reported as service unavailable; any other failure is rethrown
				// unchanged.
				HttpStatusCode hsc = HttpStatusCode.OK;
				html = HandleWebException(we, true, out hsc);
				if (hsc == HttpStatusCode.ServiceUnavailable)
				{
					ThrowServiceNotAvailable();
				}
				throw;
			}
			// A maintenance break is detected by this marker in the redirect target (responseUri).
			if (responseUri.Contains("przerwa-techniczna"))
			{
				ThrowServiceMaintenanceBreak();
			}

			// 2. Wygenerowanie tokena
			_fingerprint_hash = PBKDF2Sha256String(32, Encoding.UTF8.GetBytes("Windows 10;Google Inc.~ANGLE (Intel(R) HD Graphics Direct3D11 vs_5_0 ps_5_0);768x1366;24;Chrome;pl-PL;Europe/Warsaw;Chrome PDF Plugin,Portable Document Format,application/x-google-chrome-pdf,pdf;Chrome PDF Viewer,,application/pdf,pdf;Native Client,,application/x-nacl,,application/x-pnacl,;Win32;"),
				Encoding.UTF8.GetBytes(""), 1);
			// Puts _sessionToken into the XSRF-TOKEN cookie so that pre-login carries a matching
			// X-XSRF-TOKEN header.
			CookieCollection cc = GetSessionCookies();
			cc.Add(new Cookie("XSRF-TOKEN", _sessionToken, "/", "gooptima.bnpparibas.pl"));
			SetSessionCookies(cc);

			// 3. Pre Login
			HttpWebRequest req = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/auth/v1/public/pre-login");
			// The fingerprint fields repeat the parts of the string hashed above.
			content = "{\"login\":\"" + Login + "\",\"fingerprint\":{\"os\":\"Windows 10\",\"graphics\":\"Google Inc.~ANGLE (Intel(R) HD Graphics Direct3D11 vs_5_0 ps_5_0)\",\"resolution\":\"768x1366\",\"colorDepth\":24,\"browser\":\"Chrome\",\"browserLanguage\":\"pl-PL\",\"timeZone\":\"Europe/Warsaw\",\"extensions\":\"Chrome PDF Plugin,Portable Document Format,application/x-google-chrome-pdf,pdf;Chrome PDF Viewer,,application/pdf,pdf;Native Client,,application/x-nacl,,application/x-pnacl,\",\"platform\":\"Win32\",\"osLanguage\":\"\"}}";
			html = DoPOST(req, content, out responseUri);
			JObject jsonob = JObject.Parse(html);
			// authMethod selects the password branch below, clientSalt salts the password hash,
			// and secret becomes a header for all later API calls.
			String authMethod = jsonob["params"]["authMethod"].Value<String>();
			String clientSalt = jsonob["params"]["clientSalt"].Value<String>();
			_secret = jsonob["params"]["secret"].Value<String>();
			// 4. Logowanie
			if (authMethod == "MASKED_PASSWORD" || authMethod == "MASKED_PASSWORD_PLUS_SMS_OTP" || authMethod == "MASKED_PASSWORD_PLUS_MOBILE_TOKEN")
			{
				// "x" lists 1-based password positions and "y" supplies the mask arrays for
				// FindSecret. For example, with password "abcdef" and x = [2,5], sbuf becomes
				// "be".
				JArray jposs = jsonob["params"]["x"].Value<JArray>();
				JArray joffs = jsonob["params"]["y"].Value<JArray>();
				String sbuf = "";
				foreach (var jv in jposs)
				{
					sbuf += Password[jv.Value<Int32>() - 1].ToString();
				}
				JArray jarr = JArray.FromObject(sbuf.ToCharArray());

				int[] offsets = ((JToken)jposs).ToObject<Int32[]>();
				int[][] masks = ((JToken)joffs).ToObject<Int32[][]>();
				string[] _pattern = sbuf.ToCharArray().Select(s => s.ToString()).ToArray();

				// Whatever string FindSecret returns is what gets hashed below, in place of the
				// full password.
				String secret = BNPParibasGoOnlineGoOptimaSecretHelperClass.FindSecret(offsets, masks, _pattern);

				// PBKDF2 uses 10000 iterations and the server's clientSalt, giving 64 hex
				// characters that are sent in key=value form.
				String preHashedPassword = PBKDF2Sha256String(32, Encoding.UTF8.GetBytes(secret), Encoding.UTF8.GetBytes(clientSalt), 10000);
				content = "password=" + preHashedPassword;
			}
			else if (authMethod == "PASSWORD" || authMethod == "PASSWORD_PLUS_SMS_OTP" || authMethod == "PASSWORD_PLUS_MOBILE_TOKEN")
			{
				String preHashedPassword = PBKDF2Sha256String(32, Encoding.UTF8.GetBytes(Password), Encoding.UTF8.GetBytes(clientSalt), 10000);
				content = "password=" + preHashedPassword;
			}
			else
			{
				// Any auth method outside the six handled values stops the logon.
				ThrowException("Nieznana metoda autoryzacji: " + authMethod);
			}
			try
			{
				req = CreatePOST("https://gooptima.bnpparibas.pl/gateway/api/auth/login");
				html = DoPOST(req, content, out responseUri);
			}
			catch (WebException we)
			{
				// Any WebException on the password step is reported as failed authorization.
				HttpStatusCode hsc = HttpStatusCode.OK;
				HandleWebException(we, true, out hsc);
				ThrowAuthorizedHasFailed();
			}
			// Methods ending in SMS_OTP or MOBILE_TOKEN need a second step; plain password methods
			// go straight to the cookie check.
			if (authMethod.Contains("SMS_OTP"))
			{
				req = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/auth/login/otp/start");
				content = "{\"username\":\"" + Login + "\",\"phoneIndex\":null}";
				html = DoPOST(req, content);
				jsonob = JObject.Parse(html);
				String otpNo = jsonob["otpNo"].Value<String>();
				String authRef = jsonob["authRef"].Value<String>();
				// Raises an event so the caller can supply the SMS code. The code must be six
				// digits, and the hint shows the SMS number and the current local time.
				var ae = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
				{
					AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS,
					AuthCodeValidator = @"\d{6}",
					CodeNoHint = String.Format("SMS nr {0} z dn. {1}", otpNo, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"))
				};
				OnAuthenticationCodeRequested(ae);
				// A cancelled prompt returns with cancellation set to true instead of throwing.
				if (ae.Cancel)
				{
					cancellation = true;
					return;
				}
				String authSms = ae.AuthCode;
				String salt1 = jsonob["salt"].Value<String>();
				// The code is bcrypt-hashed with the salt from the otp/start response, which
				// jsonob still holds here.
				String otp = BCrypt.HashPassword(authSms, salt1);
				try
				{
					req = CreatePOST("https://gooptima.bnpparibas.pl/gateway/api/auth/login/otp/verify");
					content = "username=" + Login + "&otp=" + otp + "&authRef=" + authRef;
					html = DoPOST(req, content);
				}
				catch (WebException we)
				{
					HttpStatusCode hsc = HttpStatusCode.OK;
					HandleWebException(we, true, out hsc);
					ThrowAuthorizedHasFailed();
				}
			}
			else if (authMethod.Contains("MOBILE_TOKEN"))
			{
				req = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/auth/login/mt/start");
				content = "{\"username\":\"" + Login + "\"}";
				html = DoPOST(req, content);
				jsonob = JObject.Parse(html);
				String authRef = jsonob["authRef"].Value<String>();
				AuthenticationCodeRequestedEA ae = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
				{
					AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp,
					CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej"
				};
				OnAuthenticationCodeRequested(ae);
				if (ae.Cancel)
				{
					cancellation = true;
					return;
				}
				// Waits 3 s, then polls every 5 s until the status is AUTHORIZED. Any other status
				// keeps the loop polling.
				SlowDown(3000);
				DateTime t = DateTime.Now;
				String status = "";
				do
				{
					// After 4.8 minutes, or when the status is CANCELLED or EXPIRED, the method
					// returns with cancellation set to true.
					if ((DateTime.Now - t).TotalMinutes > 4.8 || status == "CANCELLED" || status == "EXPIRED")
					{
						cancellation = true;
						return;
					}
					SlowDown(5000);
					req = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/auth/login/mt/status");
					content = "{\"username\":\"" + Login + "\",\"authRef\":" + authRef + "}";
					html = DoPOST(req, content);
					jsonob = JObject.Parse(html);
					status = jsonob["status"].ToString();
				} while (status != "AUTHORIZED");
			}
			// A successful login is recognised only by a non-empty Authorization cookie.
			if (String.IsNullOrEmpty(ReadCookieValue("Authorization")))
			{
				ThrowException("Nie zalogowano użytkownika - brak elementu 'Authorization'.\r\nDane:\r\n" + html);
			}
			// Po zalogowaniu, cookies są aktualizowane:
			// Authorization
			// XSRF-TOKEN

			req = CreateGET("https://gooptima.bnpparibas.pl/gateway/api/auth/status");
			// This status call refreshes the session cookies, and the rotated XSRF token is then
			// stored so that later API headers use it.
			html = DoGET(req, out responseUri);

			_sessionToken = ReadCookieValue("XSRF-TOKEN");
			if (String.IsNullOrEmpty(ReadCookieValue("Authorization")))
			{
				ThrowException("Nie zalogowano użytkownika - brak elementu 'XSRF-TOKEN'.\r\nDane:\r\n" + html);
			}
			// Loads the user contexts that ChangeUserProfile selects from.
			req = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/auth/context");
			html = DoGET(req);
			jsonob = JObject.Parse(html);
			// A response without "contexts" leaves nothing for profile switching.
			_jOUserContexts = jsonob["contexts"].Value<JObject>();
		}


		/// <summary>
		/// UserContext "I", "F", "O" or "P" picks the first entry of FAMILY, SOHO, OPTIMA or PROXY.
		/// A number picks that 1-based SOHO entry. Any other text matches as a substring of an
		/// entry's name, ignoring case unless the value is wrapped in double quotes.
		/// </summary>
		protected override void ChangeUserProfile()
		{
			if (!String.IsNullOrEmpty(UserContext))
			{
				String _UserContext = UserContext;
				Boolean exact = false;
				// The letter checks below compare the untrimmed UserContext, so a quoted "I" is
				// matched by name rather than taken as the FAMILY shortcut.
				if (_UserContext.StartsWith("\"") && _UserContext.EndsWith("\""))
				{
					exact = true;
					_UserContext = _UserContext.Trim('"');
				}
				String userContextID = "";
				if (_jOUserContexts["FAMILY"] != null)
				{
					foreach (var jC in _jOUserContexts["FAMILY"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "I")
						{
							userContextID = jC["id"].Value<String>().ToString();
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (jC["name"].Value<String>().Contains(_UserContext, exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
							{
								userContextID = jC["id"].Value<String>().ToString();
								break;
							}
						}
					}
				}
				// The groups are scanned in order and a match in a later group overwrites an
				// earlier one. For example, "2" selects the second SOHO entry but is replaced if
				// an OPTIMA or PROXY name contains "2".
				if (_jOUserContexts["SOHO"] != null)
				{
					Int32 n = 0;
					foreach (var jC in _jOUserContexts["SOHO"].Value<JArray>())
					{
						n++;
						if (UserContext.ToUpper() == "F")
						{
							userContextID = jC["id"].Value<String>().ToString();
							break;
						}
						else if (UserContext == n.ToString())
						{
							userContextID = jC["id"].Value<String>().ToString();
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (jC["name"].Value<String>().Contains(_UserContext, exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
							{
								userContextID = jC["id"].Value<String>().ToString();
								break;
							}
						}
					}
				}
				if (_jOUserContexts["OPTIMA"] != null)
				{
					foreach (var jC in _jOUserContexts["OPTIMA"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "O")
						{
							userContextID = jC["id"].Value<String>().ToString();
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (jC["name"].Value<String>().Contains(_UserContext, exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
							{
								userContextID = jC["id"].Value<String>().ToString();
								break;
							}
						}
					}
				}
				if (_jOUserContexts["PROXY"] != null)
				{
					foreach (var jC in _jOUserContexts["PROXY"].Value<JArray>())
					{
						if (UserContext.ToUpper() == "P")
						{
							userContextID = jC["id"].Value<String>().ToString();
							break;
						}
						else if (UserContext.ToUpper() != "I" && UserContext.ToUpper() != "F" && UserContext.ToUpper() != "O" && UserContext.ToUpper() != "P")
						{
							if (jC["name"].Value<String>().Contains(_UserContext, exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
							{
								userContextID = jC["id"].Value<String>().ToString();
								break;
							}
						}
					}
				}
				// If nothing matched, the exception text includes the whole context list.
				if (String.IsNullOrEmpty(userContextID))
				{
					ThrowException("Podany kontekst użytkownika '" + UserContext + "' ('" + _UserContext + "') nie został znaleziony.\r\nDane:\r\n" + _jOUserContexts.ToString(Newtonsoft.Json.Formatting.Indented));
				}
				// Posts the chosen id to make that context active for the session.
				String html = DoPOST("https://gooptima.bnpparibas.pl/gateway/api/auth/context", "contextId=" + userContextID);
			}
		}


		/// <summary>
		/// Implementacja procesu "wylogowania" sesji łączności.
		/// </summary>
		protected override void PerformLogoutImplementation()
		{
			try
			{
				// Failures are passed to HandleWebException with false and are not rethrown by
				// this method.
				String html = DoGET("https://gooptima.bnpparibas.pl/gateway/api/auth/logout");
			}
			catch (WebException we)
			{
				HttpStatusCode hsc = HttpStatusCode.OK;
				HandleWebException(we, false, out hsc);
			}

			// Resetting the token means the next logon seeds the cookie with the empty-GUID string
			// again.
			_sessionToken = Guid.Empty.ToString();
		}


	}
}
