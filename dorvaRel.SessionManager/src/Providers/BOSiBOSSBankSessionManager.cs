/*
 * Logs a user into the bank's corporate web site and selects the company context the session works
 * in. PerformLogonImplementation checks for an outage and posts the credentials. It then polls
 * until the login is confirmed in the mobile app, follows any redirect, and records the selectable
 * contexts with GetContextList. ChangeUserProfile reads that stored list afterwards, so it depends
 * on a logon having filled it.
 */
using System;
using System.Text;

using System.Net;

using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using System.Text.RegularExpressions;

using ITransaction;
using IAccount;

using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;

using Newtonsoft.Json.Linq;


namespace dorvaRel.SessionManager.Providers
{
	public class BOSiBOSSBankSessionManager : SessionManagerProviderBase
	{
		protected string _lIndex = "";
		protected string _sessionToken = "";

		/// <summary>
		/// Trimmed context display name to its numeric identifier. It stays empty when the start
		/// page offers no context choice.
		/// </summary>
		private Dictionary<string, string> _contextList = new Dictionary<string, string>();

		public BOSiBOSSBankSessionManager() : base()
		{
		}

		public override string ProviderFriendlyName { get { return "BOŚ Bank (iBOSS24)"; } }
		public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biBOSiBOSS; } }
		/// <summary>
		/// Pages are decoded as ISO-8859-2 so that accented Polish text matches the literals
		/// searched for below.
		/// </summary>
		public override Encoding SessionManagerEncodingResponse { get { return Encoding.GetEncoding("iso-8859-2"); } }

		/// <summary>
		/// Keeps the last seen value of each hidden field. A field is picked up only when the tag
		/// has exactly this attribute order and the value has no whitespace; otherwise the old
		/// value stays.
		/// </summary>
		protected void TrackHiddenFields(string htmlString)
		{
			Match m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"lindex\" value=\"(?<value>\\S+)\" />", RegexOptions.IgnoreCase);
			if (m.Success) { _lIndex = m.Groups["value"].Value; }

			m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"org\\.apache\\.struts\\.taglib\\.html\\.TOKEN\" value=\"(?<value>\\S+)\" ", RegexOptions.IgnoreCase);
			if (m.Success) { _sessionToken = m.Groups["value"].Value; }
		}

		protected override void PerformLogonImplementation(out bool cancellation)
		{
			cancellation = false;
			string responseStringPath = "";

			string responseString = DoGET(@"https://iboss24.pl/", out responseStringPath);
			if (responseString.Contains("niedostępn") || responseString.Contains("prace techniczne"))
			{
				ThrowServiceMaintenanceBreak();
			}

			// The login form must show its identifier field, or the service counts as unavailable.
			responseString = DoGET(@"https://iboss24.pl/corpo_web/auth/login.jsp");
			if (!responseString.Contains("Identyfikator"))
			{
				ThrowServiceNotAvailable();
			}

			if (string.IsNullOrEmpty(_password) && string.IsNullOrEmpty(_token))
			{
				ThrowException("Podaj login i hasło lub login i token mobilny.");
			}

			// Starts the mobile-app authorization. The reply may redirect, and a relative path is
			// prefixed with the site root.
			string requestPostData = "loginMethod=maa&user=" + Login + "&password=" + this.UrlEncodeExt(Password) + "&step=startAuthorization";
			responseString = DoPOST(@"https://iboss24.pl/corpo_web/j_spring_security_check", requestPostData, out responseStringPath);

			if (!string.IsNullOrEmpty(responseStringPath))
			{
				responseString = DoGET(responseStringPath.StartsWith("http") ? responseStringPath : @"https://iboss24.pl/" + responseStringPath, out responseStringPath);
			}

			if (responseString.Contains("Nieprawidłowy Identyfikator lub Klucz"))
			{
				ThrowAuthorizedHasFailed();
			}

			// A page that still shows the login heading but not the mobile-app prompt means the
			// credentials were rejected.
			if (responseString.Contains("Logowanie") && !responseString.Contains("Logowanie za pomocą aplikacji mobilnej"))
			{
				ThrowAuthorizedHasFailed();
			}

			string signature = "";
			// If a handler sets Cancel, logon ends as cancelled rather than with an error.
			var o_Event = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
			o_Event.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
			o_Event.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
			OnAuthenticationCodeRequested(o_Event);

			if (o_Event.Cancel)
			{
				cancellation = true;
				return;
			}

			SlowDown(3000);

			DateTime now = DateTime.Now;

			// Polls every 5 s until the status reads OK. The 1.8-minute (108 s) limit is checked
			// before each wait, so with fast replies about 22 polls run, at 5, 10 … 110 s, before
			// logon ends as cancelled. An ERROR status also cancels on the next pass. A non-JSON
			// reply makes JObject.Parse throw.
			do
			{
				if ((DateTime.Now - now).TotalMinutes > 1.8 || signature == "ERROR")
				{
					cancellation = true;
					return;
				}

				SlowDown(5 * 1000);
				HttpWebRequest webrequest = CreatePOST(@"https://iboss24.pl/corpo_web/j_spring_security_check");
				responseString = DoPOST(webrequest, @"loginMethod=maa&step=checkAuthorization");
				signature = JObject.Parse(responseString)["STATUS"].Value<string>();
			} while (signature != "OK");

			responseString = DoGET(@"https://iboss24.pl/corpo_web/start.do?action=logowanie&start=true", out responseStringPath);

			if (responseString.Contains("Nastąpiło logowanie wycofywaną metodą autoryzacji"))
			{
				ThrowException("Nastąpiło logowanie wycofywaną metodą autoryzacji (token sprzętowy / mobilny).");
			}

			// An offered migration setup is skipped so that the normal start page follows.
			if (responseString.Contains("Rozpocznij proces konfiguracji"))
			{
				responseString = DoGET(@"https://iboss24.pl/corpo_web/migrate_to_maa/start.do?action=skip", out responseStringPath);
			}

			if (!string.IsNullOrEmpty(responseStringPath))
			{
				responseString = DoGET(responseStringPath.StartsWith("http") ? responseStringPath : @"https://iboss24.pl/" + responseStringPath, out responseStringPath);
			}

			GetContextList(responseString);

			if (!responseString.Contains("wylogowanie.do"))
			{
				ThrowException("Błąd logowania do bankowości internetowej (1).");
			}

			responseString = "";
		}

		/// <summary>
		/// Rebuilds the list from the final start page. The wanted context, with its quotes
		/// removed, must appear somewhere on the page. Only a multi-user page yields entries, and
		/// two links with the same trimmed name make Add throw.
		/// </summary>
		private void GetContextList(string responseString)
		{
			_contextList.Clear();

			string responsesString = responseString;
			if (!responsesString.Contains(UserContext.Trim(new char[] { '"' })))
			{
				ThrowException("Podany kontekst użytkownika '" + UserContext + "' nie został znaleziony.\r\nDane:\r\n" + responsesString);
			}

			if (responsesString.Contains("logowanieMultiUser"))
			{
				var ms = Regex.Matches(responsesString, @"<a href[^<>]* data-identyfikator=""(?<cif>[0-9\-]+)"">(?<name>[^<>]*)<\/a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				foreach (Match m in ms) { _contextList.Add(m.Groups["name"].Value.Trim(), m.Groups["cif"].Value); }
			}
		}

		/// <summary>
		/// A name in double quotes must equal a key exactly. Otherwise an exact match is tried
		/// first, then a key containing the name: "Alpha" finds "Alpha Trade". SingleOrDefault
		/// throws if two keys match. With no match, nothing is posted and the context stays
		/// unchanged.
		/// </summary>
		protected override void ChangeUserProfile()
		{
			if (!string.IsNullOrEmpty(UserContext))
			{
				string contextName = UserContext.Trim();
				bool enforceExactContextName = false;

				if (contextName.StartsWith(@"""") && contextName.EndsWith(@""""))
				{
					enforceExactContextName = true;
					contextName = contextName.Trim(new char[] { '"' });
				}

				string contextSelectTag = "";

				contextSelectTag = (from s in _contextList where s.Key == contextName select s.Value).SingleOrDefault() ?? "";

				if (!enforceExactContextName && string.IsNullOrEmpty(contextSelectTag))
				{
					contextSelectTag = (from s in _contextList where s.Key.Contains(contextName) select s.Value).SingleOrDefault() ?? "";
				}

				if (!string.IsNullOrEmpty(contextSelectTag))
				{
					string requestPostData = "action=logowanieMultiUser&identyfikator=" + contextSelectTag + "&start=true";
					string responseStringPath = "";

					DoPOST(@"https://iboss24.pl/corpo_web/start.do", requestPostData, out responseStringPath);
					if (!string.IsNullOrEmpty(responseStringPath))
					{
						DoGET(responseStringPath.StartsWith("http") ? responseStringPath : @"https://iboss24.pl/" + responseStringPath, out responseStringPath);
					}
				}
			}
		}

		protected override void PerformLogoutImplementation()
		{
			DoGET(@"https://iboss24.pl/corpo_web/wylogowanie.do");
		}
	}

}
