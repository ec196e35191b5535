using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using dorvaRel.Crypto;
using IAccount;
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;
using System.Web;
using dorvaRel.SessionManager;

namespace dorvaRel.SessionManager.Providers
{
	public class InteligoSessionManager : SessionManagerProviderBase, ISessionManager
	{
		protected const string ORIGIN = "https://inteligo.pl";
		protected string _payloadHiddenFields = "";

		protected string _ias_sid = "";
		protected string _dynSubRachunki = "";
		protected string _dynSubHistoria = "";

		public override string ProviderFriendlyName { get => "Inteligo"; }

		public override IAccount.BankInstitutions BankInstitution { get => IAccount.BankInstitutions.biInteligo; }

		public override System.Text.Encoding SessionManagerEncoding => base.SessionManagerEncoding;

		public override System.Text.Encoding SessionManagerEncodingResponse => Encoding.UTF8;


		protected string GetPayloadHiddenFields(string htmlString)
		{
			if (String.IsNullOrEmpty(htmlString))
			{
				if (String.IsNullOrEmpty(_payloadHiddenFields))
				{
					return String.Empty;
				}
				else
				{
					return _payloadHiddenFields;
				}
			}

			_payloadHiddenFields = String.Empty;

			Match m = null;

			m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"ias.form_protect\" value=\"(?<value>\\S+)\">", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				_payloadHiddenFields += "&ias.form_protect=" + UrlEncodeExt(m.Groups["value"].Value);
			}

			m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"back_reload_protection\" value=\"(?<value>\\S+)\">", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				_payloadHiddenFields += "&back_reload_protection=" + UrlEncodeExt(m.Groups["value"].Value);
			}

			m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"ias_sid\" value=\"(?<value>\\S+)\">", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				_payloadHiddenFields += "&ias_sid=" + UrlEncodeExt(m.Groups["value"].Value);
				_ias_sid = m.Groups["value"].Value;
			}

			m = Regex.Match(htmlString, "<input name=\"sd\" id=\"sd\" type=\"hidden\" value=\"(?<value>\\S+)\">", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				_payloadHiddenFields += "&sd=" + UrlEncodeExt(m.Groups["value"].Value);
			}

			m = Regex.Match(htmlString, "<input type=\"hidden\" class=\"ias_navi_map\" value=\"(?<value>\\S+)\" name=\"ias_navi_map\">", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				_payloadHiddenFields += "&ias_navi_map=" + UrlEncodeExt(m.Groups["value"].Value);
			}

			return _payloadHiddenFields;

		}

		protected override void PerformLogonImplementation(out bool cancellation)
		{
			cancellation = false;

			string payload = "";
			string responseUri = "";
			string responseString = "";

			try
			{
				responseString = DoGET("https://inteligo.pl/secure");
			}
			catch (WebException e)
			{
				HttpStatusCode code = HttpStatusCode.OK;
				responseString = HandleWebException(e, true, out code);

				if (responseString.Contains("prace modernizacyjne"))
				{
					ThrowServiceMaintenanceBreak();
				}

				if (code == HttpStatusCode.ServiceUnavailable)
				{
					ThrowServiceNotAvailable();
				}

				throw;
			}

			if (!responseString.Contains("Identyfikator lub login"))
			{
				ThrowServiceNotAvailable();
			}

			payload =
				"client_id_field=" + _login +
				@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/login/submit") + 
				@"&menu=" + GetPayloadHiddenFields(responseString);


			Match m = Regex.Match(responseString, "value=\"(?<value>Dalej)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Dalej':\r\n" + responseString);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


			foreach (Match m1 in Regex.Matches(responseString, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
			{
				payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
			}

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
			if (responseString.Contains(">Niepoprawny format numeru klienta lub loginu<"))
			{
				ThrowException("Niepoprawny format numeru klienta lub loginu");
			}
			else if (responseString.Contains("Dodatkowe zabezpieczenie logowania"))
			{
				ThrowException("Brak możliwości zalogowania - wyłącz dodatkowe zabezpieczenie logowania (captcha).");
			}
			else if (responseString.Contains("Błąd działania aplikacji"))
			{
				ThrowException("Błąd działania aplikacji - serwis internetowy może być niedostępny.");
			}

			if (!responseString.Contains(">Hasło:"))
			{
				ThrowException("Błąd logowania  - brak pola 'hasło':\r\n" + responseString);
			}

			payload =
				@"password_field=" + UrlEncodeExt(_password) +
				@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/login_anti_phishing/submit") +
				@"&menu=" + GetPayloadHiddenFields(responseString);

			m = Regex.Match(responseString, "value=\"(?<value>Dalej|Zaloguj)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Dalej' (2):\r\n" + responseString);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

			m = Regex.Match(responseString, "value=\"(?<value>Popraw)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Popraw':\r\n" + responseString);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


			foreach (Match m1 in Regex.Matches(responseString, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
			{
				payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
			}

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);

			if (responseString.Contains(">Niepoprawne logowanie"))
			{
				ThrowAuthorizedHasFailed();
			}
			else if (responseString.Contains("Błąd działania aplikacji"))
			{
				ThrowException("Błąd logowania do bankowości internetowej:\r\nDane:\r\n" + responseString);
			}

			if (responseString.Contains("/auth/device_fingerprint_removal/submit"))
			{
				payload =
					@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/device_fingerprint_removal/submit") +
					@"&menu=" + GetPayloadHiddenFields(responseString);

				m = Regex.Match(responseString, "value=\"(?<value>OK)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak wymaganego parametru dynsub dla 'device_fingerprint_removal':\r\n" + responseString);
				}
				payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

				responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
			}

			if (responseString.Contains("auth/trusted_device_add_1/submit"))
			{
				payload =
					@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/trusted_device_add_1/submit") +
					@"&menu=" + GetPayloadHiddenFields(responseString);

				m = Regex.Match(responseString, "value=\"(?<value>OK)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak wymaganego parametru dynsub dla 'trusted_device_add_1':\r\n" + responseString);
				}
				payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

				responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
			}

			if (responseString.Contains("mobile_auth_authorize"))
			{
				m = Regex.Match(responseString, "\"lp_id\": \"(?<lp_id>[^\"]+)\"", RegexOptions.IgnoreCase);
				if (!m.Success)
				{
					ThrowException("Brak pola lp_id.\r\nDane:\r\n" + responseString);
				}
				string lpId = m.Groups["lp_id"].Value;

				m = Regex.Match(responseString, "\"lp_key\": \"(?<lp_key>[^\"]+)\"", RegexOptions.IgnoreCase);
				if (!m.Success)
				{
					ThrowException("Brak pola lp_key.\r\nDane:\r\n" + responseString);
				}
				string lpKey = m.Groups["lp_key"].Value;

				string lpValue = "";

				AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
				e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
				e.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";

				OnAuthenticationCodeRequested(e);
				if (e.Cancel)
				{
					cancellation = true;
					return;
				}

				SlowDown(3000);

				DateTime started = DateTime.Now;
				do
				{
					if (((DateTime.Now - started).TotalMinutes > 1.8) || (lpValue == "LP_ERROR"))
					{
						cancellation = true;
						return;
					}

					SlowDown(5000);

					HttpWebRequest statusReq = CreateJsonPOST("https://inteligo.pl/secure/igo2/api/get_lp_hook_status");
					CreateXMLHttpRequest(statusReq, ORIGIN, false);

					payload =
						"{\"lp_type\":\"AUTHORIZATION_STATUS\",\"lp_id\":\"" + lpId +
						"\",\"lp_key\":\"" + lpKey +
						"\",\"lp_value\":\"PENDING\"}";

					lpValue = JObject.Parse(DoPOST(statusReq, payload))["lp_value"].ToString();
				} while (lpValue != "READY");

				payload =
					@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/mobile_auth_authorize/submit") +
					@"&menu=" + GetPayloadHiddenFields(responseString);

				responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
				if (responseString.Contains(">Logowanie"))
				{
					ThrowException("Nieudane logowanie po autoryzacji mobilnej.\r\nDane:" + responseString);
				}
			}
			else if (responseString.Contains("login_sca_authentication"))
			{
				m = Regex.Match(responseString, ">Podaj kod SMS nr (?<CodeNo>\\d+)<", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak informacji o kodzie SMS.\r\nDane:\r\n" + responseString);
				}

				AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
				e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
				e.AuthCodeValidator = @"\d{6}";
				e.CodeNoHint = $"SMS nr {m.Groups["CodeNo"].Value} z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}";

				OnAuthenticationCodeRequested(e);
				if (e.Cancel)
				{
					cancellation = true;
					return;
				}
				else
				{
					string kod = e.AuthCode;

					payload =
						@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/login_sca_authentication/submit") +
						@"&tan=" + kod +
						@"&menu=" + GetPayloadHiddenFields(responseString);

					m = Regex.Match(responseString, "value=\"(?<value>Dalej|Zaloguj)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
					if (!m.Success)
					{
						ThrowException("Brak wymaganego parametru dynsub 'Zaloguj' (SMS):\r\n" + responseString);
					}
					payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


					foreach (Match m1 in Regex.Matches(responseString, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
					{
						payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
					}

					responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
					if (responseString.Contains(">Logowanie"))
					{
						ThrowException("Nieudane logowanie po autoryzacji SMS.\r\nDane:" + responseString);
					}
				}
			}

			m = Regex.Match(responseString, "type=\"submit\" aria-hidden=\"true\" name=\"(?<value>\\S+)\">\\s*<span>\\s*Rachunki", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				ThrowException("Błąd logowania do bankowości internetowej (dynSubRachunki):\r\n" + responseString);
			}

			_dynSubRachunki = "&" + UrlEncodeExt(m.Groups["value"].Value);

			m = Regex.Match(responseString, "type=\"submit\" aria-hidden=\"true\" name=\"(?<value>\\S+)\">\\s*<span>\\s*Historia", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				ThrowException("Błąd logowania do bankowości internetowej (dynSubHistoria):\r\n" + responseString);
			}
			_dynSubHistoria = "&" + UrlEncodeExt(m.Groups["value"].Value);


			payload =
				@"__ie__bug__workaround__=&ias_post_into=/accounts/accounts/submit" +
				@"&menu=" + GetPayloadHiddenFields(responseString) +
				_dynSubRachunki;

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload, out responseUri);

			GetPayloadHiddenFields(responseString);

			responseString = String.Empty;
		}



		protected override void PerformLogoutImplementation()
		{
			string payload = 
				@"&__ie__bug__workaround__=&ias_post_into=/accounts/accounts/submit" +
				@"&menu=&dynsub_0=" + GetPayloadHiddenFields(null);

			HttpWebRequest myReq = CreatePOST("https://inteligo.pl/secure/igo2");
			myReq.AllowAutoRedirect = true;
			string s = DoPOST(myReq, payload);
		}
	}
}
