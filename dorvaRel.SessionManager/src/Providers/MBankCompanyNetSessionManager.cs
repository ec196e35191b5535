using dorvaRel.SessionManager.Events;
using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Cookie = System.Net.Cookie;

namespace dorvaRel.SessionManager.Providers
{
    public class MBankCompanyNetSessionManager : SessionManagerProviderBase, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        public MBankCompanyNetSessionManager()
        {


        }

        public override string ProviderFriendlyName => "mBank (CompanyNet)";

        public override BankInstitutions BankInstitution => BankInstitutions.bimBankCompanyNet;
        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        public override Boolean Authorized
        {
            get //INF: Checking authentication
            {
                // Authorized reports whether credentials are present, not the _authorized field: a
                // login plus a password, token or mobile-app mode is enough.
                if (_login != "" && (_password != "" || _token != "" || _noToken))
                    return true;

                return false;
            }
            set
            {
                // Setting false wipes the stored credentials, so a later Authorized read returns
                // false until they are supplied again.
                if (!value)
                {
                    _login = "";
                    _password = "";
                    _token = "";
                }

                _authorized = value;                
            }
        }

        protected const string ORIGIN = "https://companynet.mbank.pl";

        protected override void AuthorizedStatusClearance()
        {
            // In mobile-app mode credentials are kept, so the next logon can prompt again without
            // asking for them.
            if (!_noToken)
                Authorized = false;

            ClearAccountAuthorizationDataToken();
        }

        protected String GetBASEURL()
        {
            JObject jO = GetSessionManagerProviderConfiguration();
            // TestMode in the provider configuration switches every request to the demo path
            // instead of the live one.
            if (jO != null && jO["TestMode"] != null && jO["TestMode"].Value<bool>())
            {
                return "https://companynet.mbank.pl/demo";
            }
            else
                return "https://companynet.mbank.pl/mt";
        }

        protected void TrackHiddenFields(String responseString)
        {
            // The token appears either inside a URL ending with a quote or as a hidden input
            // value; both forms are tried.
            Match matchTokenValue = Regex.Match(responseString, "html\\.TOKEN=(?<htmlToken>[a-z0-9]+)'", RegexOptions.IgnoreCase);
            if (!matchTokenValue.Success)
                matchTokenValue = Regex.Match(responseString, "html\\.TOKEN\" value=\"(?<htmlToken>[a-z0-9]+)\"", RegexOptions.IgnoreCase);

            // The bank rejects sessions opened in several browser windows; this is reported before
            // the missing-token error so the user gets the actionable message.
            if (responseString.Contains("Praca w mBank CompanyNet jest możliwa tylko przy użyciu pojedynczego okna przeglądarki."))
                ThrowException("Praca w mBank CompanyNet jest możliwa tylko przy użyciu pojedynczego okna przeglądarki. Spróbuj ponownie.\r\nDane:\r\n" + responseString);

            if (!matchTokenValue.Success)
                ThrowException("Serwer zwrócił nieoczekiwaną odpowiedź - brak pola 'html.TOKEN'.\r\nDane:\r\n" + responseString);

            _htmlToken = matchTokenValue.Groups["htmlToken"].Value;            
        }

        protected String _htmlToken = "";

        protected override void PerformLogonImplementation(out Boolean cancellation)
        {
            cancellation = false;

            HttpWebRequest webRequest = null;
            String responseString = "";
            String responseHeaders_Location = "";
            String allRestPostData = "";

            // The start page is fetched first, before the login fragment is requested.
            responseString = DoGET(GetBASEURL() + "/");
            responseString = DoGET(GetBASEURL() + "/fragments/cua/mLogin.jsp");
            // Without logonForm the login page is not the expected one, so the service is treated
            // as unavailable.
            if (!responseString.Contains("logonForm")) ThrowServiceNotAvailable();

            // _noToken selects mobile-app approval: the first authenticate call then uses
            // loginType "nam" and the reply must carry namTempId instead of requiring a second
            // credential post.
            var loginWithPassword = _noToken;

            webRequest = CreatePOST(GetBASEURL() + "/fragments/cua/json/authenticate");
            CreateXMLHttpRequest(webRequest, ORIGIN, false);
            allRestPostData = string.Format("loginType={0}&LOGIN_OR_ALIAS={1}", loginWithPassword ? "nam" : "token", UrlEncodeExt(Login));
            responseString = DoPOST(webRequest, allRestPostData, out responseHeaders_Location);

            JObject jo = JObject.Parse(responseString);
            if (jo["LOGGING_TOKEN"] == null)
                ThrowException("Błąd logowania - brak parametru 'LOGGING_TOKEN'.\r\nDane:\r\n" + responseString);

            if (!loginWithPassword)
            {
                webRequest = CreatePOST(GetBASEURL() + "/fragments/cua/json/authenticate");
                CreateXMLHttpRequest(webRequest, ORIGIN, false);
                // An empty Token means password logon, so the password is sent as RAWPASSWORD;
                // otherwise the token value goes in that same field and loginType becomes "token".
                if (string.IsNullOrEmpty(Token))                
                    allRestPostData = string.Format("loginType={0}&LOGIN_OR_ALIAS={1}&RAWPASSWORD={2}&LOGGING_TOKEN={3}", string.IsNullOrEmpty(Token) ? "password" : "token", UrlEncodeExt(Login), UrlEncodeExt(Password), jo["LOGGING_TOKEN"].Value<string>());
                else
                    allRestPostData = string.Format("loginType={0}&LOGIN_OR_ALIAS={1}&RAWPASSWORD={2}&LOGGING_TOKEN={3}", string.IsNullOrEmpty(Token) ? "password" : "token", UrlEncodeExt(Login), UrlEncodeExt(Token), jo["LOGGING_TOKEN"].Value<string>());
                try
                {
                    responseString = DoPOST(webRequest, allRestPostData, out responseHeaders_Location);
                }
                catch (WebException wEx)
                {
                    HttpStatusCode status;
                    responseString = HandleWebException(wEx, true, out status);
                    // A 401 from this step is turned into the "Unauthorized" marker so it is
                    // reported as failed authorization below; any other HTTP error is rethrown
                    // unchanged.
                    if (status == HttpStatusCode.Unauthorized) //probaly authorization exception
                        responseString = "Unauthorized";
                    else
                        throw;
                }

                if (responseString.Contains("Błędny identyfikator lub token") || responseString.Contains("Unauthorized"))
                    ThrowAuthorizedHasFailed();
            }
            else
            {
                if (jo["namTempId"] == null)
                    ThrowException("Błąd logowania - brak parametru 'namTempId'.\r\nDane:\r\n" + responseString);

                String namTempId = jo["namTempId"].Value<string>();

                AuthenticationCodeRequestedEA a = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                a.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                a.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej\r\n" + "Kod weryfikacyjny: " + namTempId;
                this.OnAuthenticationCodeRequested(a);
                if (a.Cancel)
                {
                    cancellation = true;
                    return;
                }

                SlowDown(3000);
                DateTime authCodeRequestTime = DateTime.Now;
                // Poll the mobile-app approval every 5 s after an initial 3 s wait; give up as a
                // cancellation once 1.8 minutes (108 s) have passed since the prompt, so an
                // unanswered approval never hangs the logon.
                do
                {
                    if ((DateTime.Now - authCodeRequestTime).TotalMinutes > 1.8)
                    {
                        cancellation = true;
                        return;
                    }

                    SlowDown(5000);
                    webRequest = CreatePOST(GetBASEURL() + "/fragments/cua/json/namAuthenticate");
                    CreateXMLHttpRequest(webRequest, ORIGIN, false);
                    allRestPostData = "";                    
                    responseString = DoPOST(webRequest, allRestPostData, out responseHeaders_Location);
                    jo = JObject.Parse(responseString);
                }
                while (jo["logonToken"] == null);
            }

            // Both branches leave the last authenticate reply in responseString; the mobile-app
            // loop only exits once logonToken is present, while the token/password branch may
            // still lack it, hence this check.
            jo = JObject.Parse(responseString);
            if (jo["logonToken"] == null)
                ThrowException("Błąd logowania - brak parametru 'logonToken'.\r\nDane:\r\n" + responseString);

            webRequest = CreatePOST(GetBASEURL() + "/fragments/cua/target/authenticate");
            if (string.IsNullOrEmpty(Token))
                allRestPostData = string.Format("loginType={0}&LOGIN_OR_ALIAS={1}&RAWPASSWORD={2}&LOGONTOKEN={3}",
                    loginWithPassword ? "nam" : (string.IsNullOrEmpty(Token) ? "password" : "token"), UrlEncodeExt(Login), loginWithPassword ? "null" : UrlEncodeExt(Password), jo["logonToken"].Value<string>());
            else
                allRestPostData = string.Format("loginType={0}&LOGIN_OR_ALIAS={1}&RAWPASSWORD={2}&LOGONTOKEN={3}",
                    loginWithPassword ? "nam" : (string.IsNullOrEmpty(Token) ? "password" : "token"), UrlEncodeExt(Login), loginWithPassword ? "null" : UrlEncodeExt(Token), jo["logonToken"].Value<string>());

            try
            {
                responseString = DoPOST(webRequest, allRestPostData, out responseHeaders_Location);
            }
            catch (WebException wEx)
            {
                ThrowException("Błąd logowania (2): " + wEx.Message + ".\r\nDane:\r\n" + responseString);
            }

            // The one-time token has been consumed by this final authenticate call, so it is
            // cleared even before the reply is checked.
            ClearAccountAuthorizationDataToken(); //Invalidate token

            // A reply that still points to submitContext.do means the account has no default
            // working context, so the home page cannot be reached.
            if (responseString.Contains("submitContext.do"))
                ThrowException("Ustaw domyślny kontekst pracy w mBank CompanyNet.");

            // Only a page showing the ">Pulpit<" dashboard counts as a successful logon.
            if (!responseString.Contains(">Pulpit<"))
                ThrowException("Błąd logowania do bankowości internetowej.\r\nDane:\r\n" + responseString);

            // The html.TOKEN must be captured before any later navigation, because context change
            // and logout both send it back.
            TrackHiddenFields(responseString);            
            GetContextList(responseString);
        }

        private void GetContextList(String responseString)
        {
            // The context list is only fetched when the user named a context; otherwise
            // _jAContextList stays unset and ChangeUserProfile does nothing.
            if (!String.IsNullOrEmpty(UserContext))
            {
                Match matchTokenValue = Regex.Match(responseString, "tokensMap\\['ctxRestController.ctx-getList'\\]\\s*=\\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!matchTokenValue.Success)
                    ThrowException("Brak pola 'ctxGetListToken'.\r\nDane:\r\n" + responseString);
                _ctxGetListToken = matchTokenValue.Groups["restToken"].Value;

                // The trailing _ parameter carries the current epoch time.
                HttpWebRequest webRequest = CreateJsonGET(String.Format("{0}/rest/ctx/getList?ctxRestController.ctx-getList={1}&_={2}", GetBASEURL(), _ctxGetListToken, GetEpochDate()));
                CreateXMLHttpRequest(webRequest, "", false);
                responseString = DoGET(webRequest);

                _jAContextList = JArray.Parse(responseString);
            }
        }

        protected String _ctxGetListToken;
        protected JArray _jAContextList;

        protected override void ChangeUserProfile()
        {
            if (!String.IsNullOrEmpty(UserContext))
            {
                String specifiedUserContext = UserContext.Trim(); 
                Boolean exactComparison = false;                
                // A quoted name requests an exact match: key or trimmed label must equal it, with
                // no substring search.
                if (specifiedUserContext.StartsWith("\"") && specifiedUserContext.EndsWith("\"")) //Tekst w cudzyslowie
                {
                    exactComparison = true;
                    specifiedUserContext = specifiedUserContext.Trim(new char[] { '\"' });
                }

                String context = "";
                // Entries are tried in list order and the first match wins; an unquoted name also
                // matches any label containing it, ignoring case, so "abc" matches "ABC Sp. z
                // o.o.".
                foreach (JObject jO in _jAContextList)
                {
                    String key = jO["key"].Value<string>();
                    String label = jO["label"].Value<string>().Trim();
                    if (key == specifiedUserContext)
                    {
                        context = key;
                        break;
                    }
                    else if (label == specifiedUserContext)
                    {
                        context = key;
                        break;
                    }
                    else if (!exactComparison && label.ToUpper().Contains(specifiedUserContext.ToUpper()))
                    {
                        context = key;
                        break;
                    }
                }

                if (!String.IsNullOrEmpty(context))
                {                    
                    String responseString = "";
                    try
                    {
                        responseString = DoGET(GetBASEURL() + "//main/homepage.do?command=changeContext&ctx=" + context + "&org.apache.struts.taglib.html.TOKEN=" + _htmlToken);
                        
                        // Changing context issues a new html.TOKEN and context list, so both are
                        // re-read before the next request.
                        TrackHiddenFields(responseString);                        
                        GetContextList(responseString);

                        responseString = DoGET(GetBASEURL() + "//main/navigate.do?to=homepage&org.apache.struts.taglib.html.TOKEN=" + _htmlToken);
                        TrackHiddenFields(responseString);
                    }
                    catch (WebException wEx)
                    {
                        ThrowException("Błąd zmiany kontekstu: " + wEx.Message + ".\r\nDane:\r\n" + responseString);
                    }
                }
                else
                    ThrowException("Podany kontekst '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + _jAContextList.ToString(Formatting.Indented));                
            }
        }

        protected override void PerformLogoutImplementation()
        {
            DoGET(GetBASEURL() + "/main/navigate.do?to=logout&org.apache.struts.taglib.html.TOKEN=" + _htmlToken);            
        }
    }
}
