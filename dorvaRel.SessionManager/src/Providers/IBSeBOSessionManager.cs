/*
 * Signs in to and out of a bank's online banking REST API, as a provider built on the session
 * manager base class. Logon first downloads a Base64 JSON configuration from the site's config.js.
 * It then walks the login/start, login/finish, optional strong-authentication and
 * task-before-login calls, storing the auth token each reply returns. Every request to a /restapi/
 * URL gets fixed device headers, a daily application ID, the current token and a SHA-512 signature
 * over method, URL, selected headers and body. The base URL comes from program configuration or
 * from part of the current account number, and must resolve before any request is built.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Cryptography;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
	/// <summary>
	/// The fields below carry state between logon steps: the configuration values decide which
	/// optional headers are sent, and _auth_token and _uniq are overwritten as logon progresses and
	/// reused by every later request.
	/// </summary>
	public class IBSeBOSessionManager : SessionManagerProviderBase, ISessionManager
	{
		// Kodowanie zapytań i odpowiedzi API
		protected readonly Encoding encryptEncoding = Encoding.GetEncoding("iso-8859-1");

		// Konfiguracja
		protected string _config_url = "";
		/// <summary>
		/// Filled from restApi.baseUrl in the downloaded configuration and sent as the Referer of
		/// API requests.
		/// </summary>
		protected string _config_baseUrl = "";
		/// <summary>
		/// Both are cleared at the start of each logon and then filled from the configuration;
		/// while empty, the Authorization and X-Application-ID headers are left out.
		/// </summary>
		protected string _restApi_authorization = "";
		protected string _restApi_secret = "";

		// Parametry
		protected string _auth_token = "";
		/// <summary>
		/// Joins the client and user ids from the token payload without a separator, e.g. 12 and
		/// 345 give "12345"; it is sent as the uniq query value, so DecodeJSONWebToken must run
		/// before any request that uses it.
		/// </summary>
		protected string _uniq = "";

		// Nazwa usługi
		public override string ProviderFriendlyName { get { return "I-BS (eBO eBank Online)"; } }

		// Typ banku
		public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biIBSeBankOnline; } }

		// Kodowanie odpowiedzi
		public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

		// Ustawianie nagłówków zapytania
		protected override void SetCustomHeaders(HttpWebRequest req)
		{
			// Dla API
			if (req.RequestUri.AbsoluteUri.Contains("/restapi/"))
			{
				// The Origin header falls back to an empty string when GetBaseURL returns null.
				req.Headers.Add("Origin", GetBaseURL() ?? "");
				req.Referer = _config_baseUrl;

				if (!string.IsNullOrEmpty(_restApi_secret))
				{
					// The application ID is the SHA-512 of the secret followed by the local date
					// as yyyy-MM-dd, so its value changes at local midnight and depends on the
					// machine's clock.
					req.Headers.Add("X-Application-ID", Crypto.Helpers.Crypto.HashSHA512(_restApi_secret + DateTime.Now.ToString("yyyy-MM-dd")));
				}

				if (!string.IsNullOrEmpty(_restApi_authorization))
				{
					req.Headers.Add("Authorization", _restApi_authorization);
				}

				if (!string.IsNullOrEmpty(_auth_token))
				{
					// The token header carries whatever the last logon step stored, so each step's
					// request uses the token returned by the step before it.
					req.Headers.Add("X-Auth-Token", _auth_token);
				}

				// The fixed device id and name, the timestamp and the user agent are among the
				// headers CalculateSignature folds into the signature.
				req.Headers.Add("X-Device-Id", "eborwd");
				req.Headers.Add("X-Device-Name", "eborwd");
				req.Headers.Add("X-Timestamp", GetEpochDateInSec(DateTime.Now).ToString());

				req.Headers.Add("X-User-Agent", GetUserAgent());
			}
		}

		// Ustawiania nagłówków zapytania GET
		protected override void SetCustomGETHeaders(HttpWebRequest req)
		{
			// Dla API
			if (req.RequestUri.AbsoluteUri.Contains("/restapi/"))
			{
				// API GETs are signed over an empty body with X-Content-Length 0; the signature is
				// set last because it reads the headers already on the request.
				req.Accept = "application/json";
				req.ContentType = "application/json";

				req.Headers["X-Content-Length"] = "0";
				req.Headers["X-Signature"] = CalculateSignature(req, "");
			}
			
			// Non-API requests skip the JSON headers and the signature and only get the base class
			// handling.
			base.SetCustomGETHeaders(req);
		}

		// Ustawiania nagłówków zapytania POST
		protected override void SetCustomPOSTHeaders(HttpWebRequest req, ref string payload)
		{
			// Dla API
			if (req.RequestUri.AbsoluteUri.Contains("/restapi/"))
			{
				req.Accept = "application/json";
				req.ContentType = "application/json";

				// X-Content-Length is the character count of the payload string, and the same
				// string is what gets signed.
				req.Headers["X-Content-Length"] = payload.Length.ToString();
				req.Headers["X-Signature"] = CalculateSignature(req, payload);
			}

			base.SetCustomPOSTHeaders(req, ref payload);
		}

		// Wyliczanie sygnautry
		private string CalculateSignature(HttpWebRequest req, string payload)
		{
			// The order of this list fixes the order in which header names and values are
			// concatenated, so reordering it changes every signature; headers not on the request
			// at signing time are skipped.
			string[] headerNames = new string[]{ "Accept", "Content-Type", "X-Content-Length", "X-User-Agent", "X-Application-ID", "X-Auth-Token", "X-Device-Id", "X-Device-Name", "X-Timestamp" };

			// Method, URL, header pairs and body are each lowercased before hashing, e.g. a GET
			// with only Accept set yields "get" + the lowercase URL + "acceptapplication/json" +
			// an empty body.
			string partA = req.Method.ToLower();
			string partB = req.RequestUri.AbsoluteUri.ToLower();
			string partC = "";
			string partD = payload.ToLower();

			foreach (string hno in headerNames)
			{
				if (req.Headers[hno] != null)
				{
					// Each name is followed directly by its value, with no separator between
					// names, values or pairs.
					partC += (hno + req.Headers[hno]).ToLower();
				}
			}

			return Crypto.Helpers.Crypto.HashSHA512(partA + partB + partC + partD);
		}

		// Podaje bazowy adres API
		protected virtual string GetBaseURL()
		{
			// A BaseURL entry in the provider configuration overrides the account-based lookup
			// below.
			JObject config = GetSessionManagerProviderConfiguration();

			// Pobieranie konfiguracji z ustawień programu
			if (config != null)
			{
				if (config["BaseURL"] != null)
				{
					return config["BaseURL"].Value<string>();
				}
			}

			// Dynamiczna konfiguracja dla BS
			if (_accountForCurrentAction != null)
			{
				// Six characters from index 2 of the account number are matched by their leading
				// digits; e.g. characters "123456" at that position match no prefix and raise the
				// unknown-bank error. An account number shorter than eight characters makes
				// Substring throw.
				string bankId = _accountForCurrentAction.AccountNumber.Substring(2, 6);

				if (bankId.StartsWith("8019"))
				{
					return "https://ebo.bshalinow.pl";
				}
				else if (bankId.StartsWith("8133"))
				{
					return "https://ebo.bsbystra.pl";
				}
				else if (bankId.StartsWith("8475") || bankId.StartsWith("8476"))
				{
					return "https://online.bsraciborz.pl";
				}
				else if (bankId.StartsWith("8621"))
				{
					return "https://ebo.bbsustrzyki.pl";
				}
				else if (bankId.StartsWith("9610"))
				{
					return "https://www.ebo.ibsbank.pl";
				}
				else
				{
					ThrowException("Nieznany numer rozrachunkowy banku " + bankId + " dla bankowości internetowej I-BS EBO eBank Online.");
				}
			}
			else
			{
				// With no configured BaseURL and no account for the current action, the bank
				// cannot be identified.
				ThrowException("Nieznana identyfikacja banku dla bankowości internetowej I-BS EBO eBank Online.");
			}

			// Default
			return null;
		}

		//
		// Proces logowania
		//
		protected override void PerformLogonImplementation(out bool cancellation)
		{
			cancellation = false;

			HttpWebRequest req = null;
			string payload = "";
			string response = "";
			string responseUri = "";
			JObject jsonReplay = null;

			// Clearing these first means the config.js requests go out without Authorization,
			// X-Application-ID or X-Auth-Token headers, even on a repeated logon.
			_restApi_authorization = "";
			_restApi_secret = "";
			_auth_token = "";

			//
			// Pobranie danych startowych z plik config
			//
			response = DoGET(GetBaseURL() + "/", out responseUri);
			// The site root is fetched first and its body discarded; config.js is then requested
			// with the current millisecond as the t query value.
			response = DoGET(string.Format("{0}/assets/config.js?t={1}", GetBaseURL(), DateTime.Now.Millisecond));

			Match m;
			// The configuration is a quoted Base64 string assigned to eboConfigBank; its decoded
			// UTF-8 JSON holds the restApi object whose fields are read below.
			m = Regex.Match(response, "eboConfigBank=\"(?<configBase64>[^\"]+)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);

			// Weryfikacja odpowiedzi
			if (!m.Success)
			{
				ThrowException("Brak konfiguracji dla bankowości internetowej.");
			}

			// Parsowanie obiektu JSON
			jsonReplay = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups["configBase64"].Value)));
			_config_url = (string)jsonReplay["restApi"]["url"];
			_config_baseUrl = (string)jsonReplay["restApi"]["baseUrl"];
			_restApi_authorization = (string)jsonReplay["restApi"]["authorization"];
			_restApi_secret = (string)jsonReplay["restApi"]["secret"];
			JArray headers = (JArray)jsonReplay["restApi"]["headers"];
			JArray headersValues = (JArray)jsonReplay["restApi"]["headersValues"];


			//
			// Wywołanie API
			//
			jsonReplay = JObject.Parse("{\"username\":\"\"}");
			jsonReplay["username"] = Login;
			payload = jsonReplay.ToString(Formatting.None);
			// login/start sends only the username; its reply supplies the RSA public key as hex
			// modulus and exponent, a random value to pair with the password, and optionally a
			// password mask.
			req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/login/start");

			try
			{
				response = DoPOST(req, payload);
			}
			catch (WebException ex)
			{
				HttpStatusCode statusCode = HttpStatusCode.OK;
				response = HandleWebException(ex, true, out statusCode);

				// A failure body that mentions authorization but has no trustedKey is reported as
				// a temporary outage; any other failure gets the generic login error.
				if (response.Contains("authorization") && !response.Contains("trustedKey"))
				{
					ThrowException("Błąd logowania do systemu - system może być chwilowo niedostępny.\r\nDane:\r\n" + ex.Message + "\r\n" + response);
				}

				ThrowException("Błąd logowania do systemu (login): " + ex.Message + ".\r\nDane:\r\n" + response);
			}

			// Interpretowanie odpowiedzi
			jsonReplay = JObject.Parse(response);
			bool? changePassword = jsonReplay["changePassword"].Value<bool?>();
			string trustedKey = jsonReplay["trustedKey"].Value<string>();
			string publicKeyExponent = jsonReplay["crypto"]["exponent"].Value<string>();
			string publicKeyModulus = jsonReplay["crypto"]["modulus"].Value<string>();
			string random = jsonReplay["crypto"]["random"].Value<string>();


			//
			// Szyfrowanie hasła
			//

			// Maskowanie hasła
			string password = "";

			// With a mask, only selected characters are sent: positions are 1-based, so mask
			// [1,3,4] on "abcdef" yields "acd", and positions past the end of the password are
			// skipped.
			if (jsonReplay["passwordMask"] != null && jsonReplay["passwordMask"].Type != JTokenType.Null)
			{
				JArray passwordMask = jsonReplay["passwordMask"].Value<JArray>();

				for (int i = 0; i < passwordMask.Count; i++)
				{
					byte p = passwordMask[i].Value<byte>();
					p--;
					if (p < Password.Length)
					{
						password += Password[p];
					}
				}
			}
			else
			{
				password = Password;
			}

			// The selected characters and the server's random value form the compact JSON text
			// that is encrypted next.
			jsonReplay = JObject.Parse("{\"data\":\"\",\"random\":\"\"}");
			jsonReplay["data"] = password;
			jsonReplay["random"] = random;
			// This text is converted from UTF-8 to ISO-8859-1 bytes (characters outside that set
			// go through the encoding's fallback) and RSA-encrypted with the login/start key; the
			// ciphertext is written as lowercase hex without dashes, passed through
			// ConvertFromStringToHex and Base64-encoded.
			string passwordEncoded = jsonReplay.ToString(Formatting.None);

			// Kluczowanie
			RSAParameters keyInfo = RSALib.CreateRSAParametersFromHexStrings(publicKeyModulus, publicKeyExponent);

			// Zaszyfrowanie
			string encPassword = Convert.ToBase64String(Crypto.Helpers.Crypto.ConvertFromStringToHex(BitConverter.ToString(RSALib.RSAEncrypt(Encoding.Convert(Encoding.UTF8, encryptEncoding, Encoding.UTF8.GetBytes(passwordEncoded)), keyInfo, false)).Replace("-", "").ToLower()));
			
			//
			// Wywołanie API
			//
			string secret = "";
			jsonReplay = JObject.Parse("{\"username\":\"\",\"password\":\"\",\"captcha\":null,\"secret\":null}");
			jsonReplay["username"] = Login;
			jsonReplay["password"] = encPassword;
			if (!string.IsNullOrEmpty(secret))
			{
				jsonReplay["secret"] = secret;
			}
			payload = jsonReplay.ToString(Formatting.None);
			// login/finish sends the encrypted password; an HTTP 401 is reported as failed
			// credentials, any other failure as a login error.
			req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/login/finish");
			
			try
			{
				response = DoPOST(req, payload);
			}
			catch (WebException ex)
			{
				HttpStatusCode statusCode = HttpStatusCode.OK;
				response = HandleWebException(ex, true, out statusCode);

				if (statusCode == HttpStatusCode.Unauthorized)
				{
					ThrowAuthorizedHasFailed();
				}

				ThrowException("Błąd logowania do systemu (password): " + ex.Message + ".\r\nDane:\r\n" + response);
			}

			// Interpretowanie odpowiedzi
			jsonReplay = JObject.Parse(response);

			if (jsonReplay["authToken"] == null)
			{
				ThrowException("Błąd logowania do systemu - brak tokena.\r\nDane:\r\n" + response);
			}
			// The token is stored before branching so the next requests carry it. If is2fa is
			// true, strong authentication starts; otherwise a non-null secret is posted to
			// trusted-devices/confirm; with neither, logon goes straight to token decoding.
			_auth_token = jsonReplay["authToken"].Value<string>();

			// Wymagane uwierzytelnienie
			if (jsonReplay["is2fa"] != null && jsonReplay["is2fa"].Value<bool>())
			{
				// Odpowiedź na żądanie
				payload = "{\"trusted\":false,\"name\":null}";

				// The device is declined as trusted; the reply carries a replacement token and the
				// sign type, and only type S (SMS) is handled here.
				req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/login/trusted-device");
				response = DoPOST(req, payload);

				// Interpretowanie odpowiedzi
				jsonReplay = JObject.Parse(response);
				_auth_token = jsonReplay["authToken"].Value<string>();
				string signType = jsonReplay["signType"].Value<string>();

				// SMS
				if (signType == "S")
				{
					// signId ties the SMS answer to this challenge, and signSmsNumber is shown so
					// the user can match the message.
					int signId = jsonReplay["signId"].Value<int>();
					int signSmsNumber = jsonReplay["signSmsNumber"].Value<int>();

					AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
					{
						AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS,
						AuthCodeValidator = "[0-9]{6}",
						CodeNoHint = string.Format("SMS nr {0} z dn. {1}", signSmsNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"))
					};
					// The handler supplies the code through ea; a cancelled prompt returns with
					// cancellation set and sends no further requests.
					OnAuthenticationCodeRequested(ea);

					if (ea.Cancel)
					{
						cancellation = true;
						return;
					}

					string authCode = ea.AuthCode;

					// Odpowiedź na żądanie
					jsonReplay = JObject.Parse("{\"signId\":null,\"response\":\"\"}");
					jsonReplay["signId"] = signId;
					jsonReplay["response"] = authCode;
					payload = jsonReplay.ToString(Formatting.None);

					// The code is posted together with signId; a 401 means the code was rejected,
					// and a successful reply without authToken is also treated as failure.
					req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/login/0/sign-and-realization");

					try
					{
						response = DoPOST(req, payload);
					}
					catch (WebException ex)
					{
						HttpStatusCode statusCode = HttpStatusCode.OK;
						response = HandleWebException(ex, true, out statusCode);

						if (statusCode == HttpStatusCode.Unauthorized)
						{
							ThrowAuthorizedHasFailed();
						}

						ThrowException("Błąd logowania do systemu: " + ex.Message + ".\r\nDane:\r\n" + response);
					}

					// Interpretowanie odpowiedzi
					jsonReplay = JObject.Parse(response);

					if (jsonReplay["authToken"] == null)
					{
						ThrowException("Błąd silnego uwierzytelnienia.\r\nDane:\r\n" + response);
					}
					_auth_token = jsonReplay["authToken"].Value<string>();
				}

				// Nieznana metoda
				else
				{
					ThrowException("Nieznana metoda silnego uwierzytelniania.\r\nDane:\r\n" + response);
				}
			}

			// Wymagane zaufanie urządzenia
			else if (jsonReplay["secret"] != null && jsonReplay["secret"].Type != JTokenType.Null)
			{
				// Odpowiedź na żądanie
				payload = "{\"secret\":\"" + jsonReplay["secret"].Value<string>() + "\"}";

				// The secret from login/finish is posted back and the reply is not read, so the
				// login/finish token stays in use.
				req = CreateJsonPOST(GetBaseURL() + "/restapi/trusted-devices/confirm");
				response = DoPOST(req, payload);
			}


			// Przetwarzanie danych tokena
			DecodeJSONWebToken();

			//
			// Wywołanie API
			//
			req = CreateJsonGET(GetBaseURL() + "/restapi/task-before-login?uniq=" + _uniq);
			// DecodeJSONWebToken has just derived _uniq from the current token, which is why it
			// runs before this request; the reply's token replaces the stored one.
			response = DoGET(req);

			// Interpretowanie odpowiedzi
			jsonReplay = JObject.Parse(response);
			_auth_token = jsonReplay["authToken"].Value<string>();

			// A task of "2fa" demands a strong-authentication round through the generic
			// authorization endpoints; other tasks are left for the second task-before-login check
			// below.
			if (jsonReplay["task"] != null && jsonReplay["task"].Value<string>() == "2fa")
			{
				// Odpowiedź na żądanie
				payload = "{\"trusted\":false,\"name\":null}";

				req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/2fa");
				response = DoPOST(req, payload);

				// Interpretowanie odpowiedzi
				jsonReplay = JObject.Parse(response);
				// The authorization type and id form the path of the start, finish and check
				// requests that follow.
				int authorizationId = jsonReplay["authorization"]["id"].Value<int>();
				int authorizationType = jsonReplay["authorization"]["type"].Value<int>();

				// When needAuthorization is false, the 2fa round ends without prompting the user.
				if (jsonReplay["authorization"]["needAuthorization"].Value<bool>())
				{
					// Odpowiedź na żądanie
					jsonReplay = JObject.Parse("{\"action\":\"sign\",\"button\":\"signAndRealization\"}");
					payload = jsonReplay.ToString(Formatting.None);

					req = CreateJsonPOST(string.Format("{0}/restapi/authorization/{1}/{2}/start", GetBaseURL(), authorizationType, authorizationId));
					response = DoPOST(req, payload);

					// Interpretowanie odpowiedzi
					jsonReplay = JObject.Parse(response);
					// S means an SMS code and M a confirmation in the mobile app; anything else
					// raises an error.
					string signType = jsonReplay["signType"].Value<string>();

					// SMS
					if (signType == "S")
					{
						int signSmsNumber = jsonReplay["signSmsNumber"].Value<int>();

						AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
						{
							AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS,
							AuthCodeValidator = "[0-9]{6}",
							CodeNoHint = string.Format("SMS nr {0} z dn. {1}", signSmsNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"))
						};
						OnAuthenticationCodeRequested(ea);

						if (ea.Cancel)
						{
							cancellation = true;
							return;
						}

						string authCode = ea.AuthCode;

						// Odpowiedź na żądanie
						jsonReplay = JObject.Parse("{\"response\":\"\"}");
						jsonReplay["response"] = authCode;

						payload = jsonReplay.ToString(Formatting.None);

						// The finish body carries only the code, because the authorization type
						// and id are in the URL.
						req = CreateJsonPOST(string.Format("{0}/restapi/authorization/{1}/{2}/finish", GetBaseURL(), authorizationType, authorizationId));

						try
						{
							response = DoPOST(req, payload);
						}
						catch (WebException ex)
						{
							HttpStatusCode statusCode = HttpStatusCode.OK;
							response = HandleWebException(ex, true, out statusCode);

							if (statusCode == HttpStatusCode.Unauthorized)
							{
								ThrowAuthorizedHasFailed();
							}

							ThrowException("Błąd logowania do systemu: " + ex.Message + ".\r\nDane:\r\n" + response);
						}

						// Interpretowanie odpowiedzi
						jsonReplay = JObject.Parse(response);

						if (jsonReplay["authToken"] != null)
						{
							_auth_token = jsonReplay["authToken"].Value<string>();
						}
						else
						{
							ThrowException("Błąd silnego uwierzytelnienia 'S'.\r\nDane:\r\n" + response);
						}
					}
					// PUSH
					else if (signType == "M")
					{
						bool? status = null;

						AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
						{
							AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp,
							CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej"
						};
						OnAuthenticationCodeRequested(ea);

						if (ea.Cancel)
						{
							cancellation = true;
							return;
						}

						// After an initial 3 s wait, the check endpoint is polled every 5 s. The
						// timer starts after that wait and is never reset, so once 4.8 minutes
						// (288 s) pass logon ends with cancellation, after at most 58 checks. A
						// status of false also ends with cancellation; null keeps polling.
						SlowDown(3000);
						DateTime lastRequest = DateTime.Now;

						do
						{
							if ((DateTime.Now - lastRequest).TotalMinutes > 4.8 || (status != null && status == false))
							{
								cancellation = true;
								return;
							}

							SlowDown(5000);
							req = CreateJsonGET(string.Format("{0}/restapi/authorization/{1}/{2}/check?uniq={3}", GetBaseURL(), authorizationType, authorizationId, _uniq));
							response = DoGET(req);

							// Interpretowanie odpowiedzi
							jsonReplay = JObject.Parse(response);

							status = jsonReplay["status"].Value<bool?>();
						} while (status == null || status == false);

						// The check reply reporting true must carry the new token.
						if (jsonReplay["authToken"] != null)
						{
							_auth_token = jsonReplay["authToken"].Value<string>();
						}
						else
						{
							ThrowException("Błąd silnego uwierzytelnienia 'M'.\r\nDane:\r\n" + response);
						}
					}
					// Nieznana metoda
					else
					{
						ThrowException("Nieznana metoda silnego uwierzytelniania.\r\nDane:\r\n" + response);
					}
				}
			}

			//
			// Wywołanie API
			//
			req = CreateJsonGET(GetBaseURL() + "/restapi/task-before-login?uniq=" + _uniq);
			// A second task-before-login runs after any 2fa round; each non-null task here (bank
			// news, a required password change or anything else) raises an error telling the user
			// what to do.
			response = DoGET(req);

			// Interpretowanie odpowiedzi
			jsonReplay = JObject.Parse(response);

			if (jsonReplay["task"] != null && jsonReplay["task"].Type != JTokenType.Null)
			{
				string task = jsonReplay["task"].Value<string>();

				if (task == "banknews")
				{
					ThrowException("Odczytaj komunikaty w serwisie transakcyjnym banku.");
				}
				else if (task == "password")
				{
					// A password task without taskType is reported the same way as an unknown
					// task.
					if (jsonReplay["taskType"] != null && jsonReplay["taskType"].Type != JTokenType.Null)
					{
						string taskType = jsonReplay["taskType"].Value<string>();
						ThrowException("Wymagana okresowa zmiana hasła w serwisie eBO Online.");
					}
					else
					{
						ThrowException("Błąd logowania: nieznana wymagana akcja (" + task + ").\r\nDane:\r\n" + response);
					}
				}
				else
				{
					ThrowException("Błąd logowania: nieznana wymagana akcja (" + task + ").\r\nDane:\r\n" + response);
				}
			}

			// With no task pending, the token from this last reply is kept for the session.
			_auth_token = jsonReplay["authToken"].Value<string>();
		}

		/// <summary>
		/// Reads the middle segment of the dot-separated token: for "aaa.bbb.ccc", text from the
		/// last dot is cut to give "aaa.bbb", then text up to the first dot to give "bbb". A token
		/// with no dot makes LastIndexOf return -1 and Remove throw.
		/// </summary>
		private void DecodeJSONWebToken()
		{
			string tokenBase64 = _auth_token.Remove(_auth_token.LastIndexOf("."));
			tokenBase64 = tokenBase64.Substring(tokenBase64.IndexOf(".") + 1);

			// The Base64 is padded to a multiple of 4. For example, a length of 10 gets "==" to
			// reach 12. Base64url characters ('-', '_') are translated to the standard
			// alphabet ('+', '/') first.
			tokenBase64 = tokenBase64.Replace('-', '+').Replace('_', '/');
			if (tokenBase64.Length % 4 != 0)
			{
				tokenBase64 = tokenBase64.PadRight(tokenBase64.Length + 4 - tokenBase64.Length % 4, '=');
			}

			string replay = "";
			try
			{
				// Decoding errors are reported with both the raw token and the padded segment.
				replay = Encoding.UTF8.GetString(Convert.FromBase64String(tokenBase64));
			}
			catch (System.Exception ex)
			{
				ThrowException("Błąd podczas przetwarzania danych logowania: " + ex.Message + ".\r\nDane:\r\nAUTH_TOKEN: " + _auth_token + "\r\nWEB_TOKEN: " + tokenBase64);
			}

			JObject json;
			// The payload must contain klient_id and uzytkownik_id, since the check below requires
			// both before _uniq is built.
			json = JObject.Parse(replay);

			// Weryfikacja
			if (json["klient_id"] == null || json["uzytkownik_id"] == null)
			{
				ThrowException("Brak danych o użytkowniku.\r\nDane:\r\n" + replay);
			}

			int klient_id = json["klient_id"].Value<int>();
			int klient_login_id = json["klient_login_id"].Value<int>();
			int uzytkownik_id = json["uzytkownik_id"].Value<int>();
			string wybrane_modulo = json["wybrane_modulo"].Value<string>();

			// Sygnatura
			_uniq = string.Format("{0}{1}", klient_id, uzytkownik_id);
		}

		//
		// Proces wylogowania
		//
		protected override void PerformLogoutImplementation()
		{
			try
			{
				// Logout posts an empty body with the current token. A WebException is swallowed
				// so logout completes either way, and the token is cleared in finally so later API
				// requests go without X-Auth-Token.
				HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/restapi/auth/logout");
				DoPOST(req, "");
			}
			catch (WebException)
			{
				// Ignorowanie wyjątków
			}
			finally
			{
				_auth_token = "";
			}
		}
	}
}
