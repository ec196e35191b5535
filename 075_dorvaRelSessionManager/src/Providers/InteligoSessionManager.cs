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
			string s = "";
			string tmp = "";

			try
			{
				tmp = DoGET("https://inteligo.pl/secure");
			}
			catch (WebException e)
			{
				HttpStatusCode code = HttpStatusCode.OK;
				tmp = HandleWebException(e, true, out code);

				if (tmp.Contains("prace modernizacyjne"))
				{
					ThrowServiceMaintenanceBreak();
				}

				if (code == HttpStatusCode.ServiceUnavailable)
				{
					ThrowServiceNotAvailable();
				}

				throw;
			}

			if (!tmp.Contains("Identyfikator lub login"))
			{
				ThrowServiceNotAvailable();
			}

			payload =
				"client_id_field=" + _login +
				@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/login/submit") + 
				@"&menu=" + GetPayloadHiddenFields(tmp);


			Match m = Regex.Match(tmp, "value=\"(?<value>Dalej)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Dalej':\r\n" + tmp);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


			foreach (Match m1 in Regex.Matches(tmp, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
			{
				payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
			}

			tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);
			if (tmp.Contains(">Niepoprawny format numeru klienta lub loginu<"))
			{
				ThrowException("Niepoprawny format numeru klienta lub loginu");
			}
			else if (tmp.Contains("Dodatkowe zabezpieczenie logowania"))
			{
				ThrowException("Brak możliwości zalogowania - wyłącz dodatkowe zabezpieczenie logowania (captcha).");
			}
			else if (tmp.Contains("Błąd działania aplikacji"))
			{
				ThrowException("Błąd działania aplikacji - serwis internetowy może być niedostępny.");
			}

			if (!tmp.Contains(">Hasło:"))
			{
				ThrowException("Błąd logowania  - brak pola 'hasło':\r\n" + tmp);
			}

			payload =
				@"password_field=" + UrlEncodeExt(_password) +
				@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/login_anti_phishing/submit") +
				@"&menu=" + GetPayloadHiddenFields(tmp);

			m = Regex.Match(tmp, "value=\"(?<value>Dalej|Zaloguj)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Dalej' (2):\r\n" + tmp);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

			m = Regex.Match(tmp, "value=\"(?<value>Popraw)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
			if (!m.Success)
			{
				ThrowException("Brak wymaganego parametru dynsub 'Popraw':\r\n" + tmp);
			}
			payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


			foreach (Match m1 in Regex.Matches(tmp, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
			{
				payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
			}

			tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);

			if (tmp.Contains(">Niepoprawne logowanie"))
			{
				ThrowAuthorizedHasFailed();
			}
			else if (tmp.Contains("Błąd działania aplikacji"))
			{
				ThrowException("Błąd logowania do bankowości internetowej:\r\nDane:\r\n" + tmp);
			}

			if (tmp.Contains("/auth/device_fingerprint_removal/submit"))
			{
				payload =
					@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/device_fingerprint_removal/submit") +
					@"&menu=" + GetPayloadHiddenFields(tmp);

				m = Regex.Match(tmp, "value=\"(?<value>OK)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak wymaganego parametru dynsub dla 'device_fingerprint_removal':\r\n" + tmp);
				}
				payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

				tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);
			}

			if (tmp.Contains("auth/trusted_device_add_1/submit"))
			{
				payload =
					@"&__ie__bug__workaround__=&ias_post_into=" + UrlEncodeExt(@"/auth/trusted_device_add_1/submit") +
					@"&menu=" + GetPayloadHiddenFields(tmp);

				m = Regex.Match(tmp, "value=\"(?<value>OK)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak wymaganego parametru dynsub dla 'trusted_device_add_1':\r\n" + tmp);
				}
				payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);

				tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);
			}

			if (tmp.Contains("mobile_auth_authorize"))
			{
				m = Regex.Match(tmp, "\"lp_id\": \"(?<lp_id>[^\"]+)\"", RegexOptions.IgnoreCase);
				if (!m.Success)
				{
					ThrowException("Brak pola lp_id.\r\nDane:\r\n" + tmp);
				}
				string lpId = m.Groups["lp_id"].Value;

				m = Regex.Match(tmp, "\"lp_key\": \"(?<lp_key>[^\"]+)\"", RegexOptions.IgnoreCase);
				if (!m.Success)
				{
					ThrowException("Brak pola lp_key.\r\nDane:\r\n" + tmp);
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
					@"&menu=" + GetPayloadHiddenFields(tmp);

				tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);
				if (tmp.Contains(">Logowanie"))
				{
					ThrowException("Nieudane logowanie po autoryzacji mobilnej.\r\nDane:" + tmp);
				}
			}
			else if (tmp.Contains("login_sca_authentication"))
			{
				m = Regex.Match(tmp, ">Podaj kod SMS nr (?<CodeNo>\\d+)<", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (!m.Success)
				{
					ThrowException("Brak informacji o kodzie SMS.\r\nDane:\r\n" + tmp);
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
						@"&menu=" + GetPayloadHiddenFields(tmp);

					m = Regex.Match(tmp, "value=\"(?<value>Dalej|Zaloguj)\" name=\"(?<name>dynsub_ex_[a-z0-9]+)\"", RegexOptions.Singleline);
					if (!m.Success)
					{
						ThrowException("Brak wymaganego parametru dynsub 'Zaloguj' (SMS):\r\n" + tmp);
					}
					payload += "&" + m.Groups["name"].Value + "=" + UrlEncodeExt(m.Groups["value"].Value);


					foreach (Match m1 in Regex.Matches(tmp, "class=\"decoy\" value=\"(?<value>[^\"]+)\" name=\"(?<name>(login|password)\\d+)\">", RegexOptions.Singleline))
					{
						payload += "&" + m1.Groups["name"].Value + "=" + UrlEncodeExt(m1.Groups["value"].Value);
					}

					tmp = DoPOST("https://inteligo.pl/secure/igo2", payload);
					if (tmp.Contains(">Logowanie"))
					{
						ThrowException("Nieudane logowanie po autoryzacji SMS.\r\nDane:" + tmp);
					}
				}
			}

			m = Regex.Match(tmp, "type=\"submit\" aria-hidden=\"true\" name=\"(?<value>\\S+)\">\\s*<span>\\s*Rachunki", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				ThrowException("Błąd logowania do bankowości internetowej (dynSubRachunki):\r\n" + tmp);
			}

			_dynSubRachunki = "&" + UrlEncodeExt(m.Groups["value"].Value);

			m = Regex.Match(tmp, "type=\"submit\" aria-hidden=\"true\" name=\"(?<value>\\S+)\">\\s*<span>\\s*Historia", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				ThrowException("Błąd logowania do bankowości internetowej (dynSubHistoria):\r\n" + tmp);
			}
			_dynSubHistoria = "&" + UrlEncodeExt(m.Groups["value"].Value);


			payload =
				@"__ie__bug__workaround__=&ias_post_into=/accounts/accounts/submit" +
				@"&menu=" + GetPayloadHiddenFields(tmp) +
				_dynSubRachunki;

			tmp = DoPOST("https://inteligo.pl/secure/igo2", payload, out s);

			GetPayloadHiddenFields(tmp);

			tmp = String.Empty;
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
