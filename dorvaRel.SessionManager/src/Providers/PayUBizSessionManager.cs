/*
 * Logs into the PayU merchant panel by scraping its HTML login pages, following redirects by hand
 * and keeping the session token and JSF view state that later requests need. GetBaseURL picks the
 * production or sandbox host from the provider's TestMode setting, and every URL built here goes
 * through it. The logon fills in the login form in two or three steps, follows redirects, and
 * selects a shop when the panel asks for one. LookupTokenAndViewStateValue parses each page it is
 * given into _sessionToken and _viewState. Logout calls the security logout path and follows one
 * redirect.
 */
using dorvaRel.SessionManager.Interfaces;

using Newtonsoft.Json.Linq;

using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
    public class PayUBizSessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
    {

        // work data
        protected string _sessionToken = "";
        /// <summary>
        /// JSF view state from the last parsed page; it is posted as javax.faces.ViewState and also
        /// used as the execution parameter of the shop-selection URL.
        /// </summary>
        protected string _viewState = "";
        /// <summary>
        /// Written as a side effect of every GetBaseURL call, so it reflects the TestMode value
        /// read most recently.
        /// </summary>
        protected bool _sandBox = false;


        #region implementation of ISessionManagerProviderBase

        public override string ProviderFriendlyName
        {
            get { return "PayU Biz"; }
        }

        public override IAccount.BankInstitutions BankInstitution
        {
            get { return IAccount.BankInstitutions.biPayUBiz; }
        }

        public override System.Text.Encoding SessionManagerEncodingResponse
        {
            get { return System.Text.Encoding.UTF8; }
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            base.SetCustomHeaders(req);
            req.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/avif,image/webp,image/apng,*/*;q=0.8,application/signed-exchange;v=b3;q=0.9";
            req.Headers["Origin"] = "https://secure.payu.com";
            req.KeepAlive = true;
            // Decompression is enabled on the request even though the header value asks for no
            // encoding, so a gzip or deflate reply is still decoded.
            req.Headers[HttpRequestHeader.AcceptEncoding] = "none";
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        }

        protected override void DoRequestLatency()
        {
            // A custom latency handler that returns true replaces the default delay completely.
            if (DoRequestLatencyCustomSettingsHandler()) return;
            SlowDownRandom(500, 1000);
        }

        #endregion

        /// <summary>
        /// Each field is overwritten only when its pattern matches, so a page without the value
        /// leaves the earlier value in place. For example, a page containing ...?_token=abc123"
        /// sets _sessionToken to abc123.
        /// </summary>
        protected void LookupTokenAndViewStateValue(string htmlString)
        {
            Match m = Regex.Match(htmlString, "_token=(?<token>\\S+)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (m.Success)
            {
                _sessionToken = m.Groups["token"].Value;
            }
            m = Regex.Match(htmlString, "<input type=\"hidden\" name=\"javax\\.faces\\.ViewState\" id=\"javax\\.faces\\.ViewState\" value=\"(?<viewState>\\S+)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (m.Success)
            {
                _viewState = m.Groups["viewState"].Value;
            }
        }


        /// <summary>
        /// Reads TestMode on every call rather than caching it. A missing configuration or a
        /// missing key means production.
        /// </summary>
        protected string GetBaseURL()
        {
            var sandBox = false;
            var pc = GetSessionManagerProviderConfiguration();
            if (pc != null && pc["TestMode"] != null)
            {
                sandBox = (bool)pc["TestMode"];                
            }
            _sandBox = sandBox;
            if (sandBox == false)
            {
                return "https://secure.payu.com";
            }
            return "https://merch-prod.snd.payu.com";
        }


        /// <summary>
        /// Performs authentication and initializes session.
        /// </summary>
        /// <param name="cancellation">The parameter set to true indicates that the session logon was cancelled by the user.</param>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            PerformLogonImplementationNew(out cancellation);
        }

        /// <summary>
        /// Pages are fetched in a fixed order. Each DoGET or DoPOST with an out nextUrl reports the
        /// redirect target, and the code treats an empty nextUrl as meaning there is nothing
        /// further to follow. A relative target is prefixed with GetBaseURL(); a target starting
        /// with "http" is used as it is.
        /// </summary>
        private void PerformLogonImplementationNew(out bool cancellation)
        {
            cancellation = false;
            string nextUrl = "";
            string content = "";
            string reqdata = "";

            // Sprawdza czy sesja jest aktywna.
            content = DoGET(GetBaseURL() + "/user/login?lang=pl", out nextUrl);
            // The merchant-admin page decides the branch. If a password label is already present,
            // username and password go in one form; otherwise the username and the password are
            // posted to two forms in turn.
            content = DoGET(GetBaseURL() + "/auth/merchant-admin/login");

            // Przypadek hasło na drugiej stronie (2 etapy podawania ID i hasła)
            if (content.Contains(">Hasło<"))
            {
                // Logowanie 2 ekrany hasło na drugiej stronie
                Match m = Regex.Match(content, "action=\"(?<url>[^\"]+)\"");
                if (!m.Success)
                {
                    ThrowException("Brak adresu do zalogowania.\r\nDane:\r\n" + content);
                }
                // The form action is taken from HTML, so &amp; entities are turned back into &
                // before the URL is requested.
                string postUrl = m.Groups["url"].Value.Replace("&amp;", "&");


                // Only the password is encoded as UTF-8 explicitly; the login uses UrlEncodeExt's
                // default encoding.
                reqdata = string.Format("username={0}&password={1}&credentialId=", UrlEncodeExt(Login), UrlEncodeExt(Password, System.Text.Encoding.UTF8));

                content = DoPOST(postUrl, reqdata, out nextUrl);
                if (content.Contains("Błędny użytkownik/e-mail lub hasło"))
                {
                    ThrowAuthorizedHasFailed();
                }                
            }
            // Logowanie 3 ekrany ID, hasło  na drugiej stronie
            else
            {
                Match m = Regex.Match(content, "action=\"(?<url>[^\"]+)\"");
                if (!m.Success)
                {
                    ThrowException("Brak adresu do zalogowania e-mail.\r\nDane:\r\n" + content);
                }
                string postUrl = m.Groups["url"].Value.Replace("&amp;", "&");

                reqdata = string.Format("username={0}", UrlEncodeExt(Login));

                content = DoPOST(postUrl, reqdata, out nextUrl);

                // The password form's action comes from the page returned by the username post,
                // not from the first page.
                m      = Regex.Match(content, "action=\"(?<url>[^\"]+)\"");
                if (!m.Success)
                {
                    ThrowException("Brak adresu do zalogowania hasło.\r\nDane:\r\n" + content);
                }

                postUrl = m.Groups["url"].Value.Replace("&amp;", "&");

                reqdata = string.Format("password={0}&credentialId=", UrlEncodeExt(Password, System.Text.Encoding.UTF8));

                content = DoPOST(postUrl, reqdata, out nextUrl);
                if (content.Contains("Błędny użytkownik/e-mail lub hasło"))
                {
                    ThrowAuthorizedHasFailed();
                }
            }


            // Redirect
            if (nextUrl.Contains("execution=UPDATE_PASSWORD"))
            {
                // The redirect URL is checked for a forced password update before any redirect is
                // followed.
                ThrowPasswordChangeRequired();                
            }

            // Follows one redirect hop; content then holds the page the server landed on, and
            // nextUrl holds any next hop.
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }


            // "Wybierz sklep do zarążdzania" lub wprost przejdź do panelu
            if (nextUrl.Contains("/cp/firm_select"))
            {

                // Redirect
                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }

                // Up to two more hops are followed before the firm-selection page is parsed for
                // its token and view state.
                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }
                LookupTokenAndViewStateValue(content);

                // UserContext must begin with the numeric shop id followed by a colon; for
                // example, "123:My Shop" gives shopId "123". A context without a colon makes
                // Substring throw, and an id that is not numeric makes long.Parse throw.
                string shopId = UserContext.Substring(0, UserContext.IndexOf(":"));
                reqdata = string.Format("selectFirmForm=selectFirmForm&selectFirmForm%3AfirmIdRadio={0}&selectFirmForm%3Aj_idt113=Wybierz&javax.faces.ViewState={1}", long.Parse(shopId), _viewState);

                // The view state serves as both the execution query value and the posted form
                // field, along with the token read from the same page.
                content = DoPOST(GetBaseURL() + "/cp/firm_select?execution=" + _viewState + "&_token=" + _sessionToken, reqdata, out nextUrl);

                // Redirect
                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }

                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }


            }
            else
            {
                // Redirect
                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }
                if (!string.IsNullOrEmpty(nextUrl))
                {
                    content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
                }

            }

            // The greeting marker is the only check for a successful login. Its failure message
            // includes both the last redirect target and the page content.
            if (!content.Contains("Witaj,"))
            {
                ThrowException("Błąd logowania - nie zostałeś zalogowany.\r\nDane:\r\n" + nextUrl + "\r\n" + content);
            }
            // The token is read from the final landing page, so a logon that reaches the panel
            // without one is still treated as failed.
            LookupTokenAndViewStateValue(content);
            if (string.IsNullOrEmpty(_sessionToken))
            {
                ThrowException("Błąd logowania - brak identyfikatora sesji.\r\nDane:\r\n" + content);
            }
        }

        protected string GetShopName()
        {
            // Handles three cases: "123:My Shop" gives "My Shop"; a context without a leading
            // "digits:" prefix is returned whole; a null or empty context falls back to the
            // current action's account number.
            if (!string.IsNullOrEmpty(UserContext) && (Regex.Match(UserContext, "^\\d+:").Success))
            {
                return UserContext.Substring(UserContext.IndexOf(":") + 1);
            }
            if (!string.IsNullOrEmpty(UserContext))
            {
                return UserContext;
            }

            return _accountForCurrentAction.AccountNumber;
        }

        /// <summary>
        /// An alternative single-form logon that posts to /user/login/auth with a CSRF field, then
        /// follows a chain of redirects.
        /// </summary>
        private void PerformLogonImplementationOld(out bool cancellation)
        {
            cancellation = false;
            string nextUrl = "";
            string content = "";
            string reqdata = "";

            // Sprawdza czy sesja jest aktywna.
            content = DoGET(GetBaseURL() + "/user/login");

            // The CSRF field name carries a 32-character suffix of digits and lowercase letters.
            // Both the suffix and the value are posted back as csrf{suffix}={value}. Without the
            // field, the service is reported as unavailable.
            Match m = Regex.Match(content, "name=\"csrf(?<tokenName>[0-9a-z]{32})\" value=\"(?<token>\\S+)\"");
            if (!m.Success)
            {
                ThrowServiceNotAvailable();
            }

            reqdata = string.Format("viewName=login&j_username={0}&j_password={1}&csrf{2}={3}",
                UrlEncodeExt(_login),
                UrlEncodeExt(_password, System.Text.Encoding.UTF8),
                m.Groups["tokenName"].Value,
                m.Groups["token"].Value);

            content = DoPOST(GetBaseURL() + "/user/login/auth", reqdata, out nextUrl);

            // An error redirect triggers a fetch of the error page, which tells the case of an
            // undefined new password apart from a plain authentication failure.
            if (nextUrl.Contains("/login/error"))
            {
                content = DoGET(GetBaseURL() + "/user/login/error");
                if (content.Contains("nowe hasło nie zostało zdefiniowane"))
                {
                    ThrowException("Błąd logowania - ustal nowe hasło do logowania.");
                }
                ThrowAuthorizedHasFailed();
            }

            // Follows at most seven redirect hops in sequence. Each hop runs only while the
            // previous one returned a target.
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }

            // Przekierowanie
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            if (!string.IsNullOrEmpty(nextUrl))
            {
                content = DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
            }
            // Zresetowaliśmy Twoje hasło
            if (content.Contains("Zresetowaliśmy Twoje hasło"))
            {
                ThrowException("Komunikat z serwisu PayU: \"Zresetowaliśmy Twoje hasło. Aby zwiększyć bezpieczeństwo, hasła będą automatycznie resetowane co 3 miesiące. Link do ustawienia nowego hasła został wysłany na maila.\"");
            }
            // As in the other logon path, the greeting marker and a non-empty token together
            // define a successful logon.
            if (!content.Contains("Witaj,"))
            {
                ThrowException("Błąd logowania - nie zostałeś zalogowany.\r\nDane:\r\n" + content);
            }
            LookupTokenAndViewStateValue(content);
            if (string.IsNullOrEmpty(_sessionToken))
            {
                ThrowException("Błąd logowania - brak identyfikatora sesji.");
            }
        }

        /// <summary>
        /// Performs "log out" operation and closes the session.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            // If the logout request returns no redirect, nextUrl is empty. It does not start with
            // "http", so the second request goes to the base URL itself.
            string nextUrl = "";
            DoGET(GetBaseURL() + "/user/j_spring_security_logout", out nextUrl);
            DoGET((nextUrl.StartsWith("http")) ? nextUrl : GetBaseURL() + nextUrl, out nextUrl);
        }


    }
}
