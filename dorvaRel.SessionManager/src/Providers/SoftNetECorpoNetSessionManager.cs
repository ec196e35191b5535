/*
 * Signs a user in to the bank's web API and keeps the session tokens that every later request must
 * carry. GetBaseURL picks the host from provider configuration or from characters of the current
 * account number. SetCustomHeaders builds the Origin, X-XSRF-TOKEN and TOKEN headers from that
 * host and from the two token fields. PerformLogonImplementation fills those fields in a fixed
 * request sequence, may prompt once for an SMS code, then loads the client list and activates one
 * client. ChangeUserProfile reuses that list to switch client, and PerformLogoutImplementation
 * ends the session and empties the tokens.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using static dorvaRel.SessionManager.Events.AuthenticationCodeRequestedEA;

namespace dorvaRel.SessionManager.Providers
{
    public class SoftNetECorpoNetSessionManager : SessionManagerProviderBase, Interfaces.ISessionManager
    {
        /// <summary>
        /// XSRF cookie value echoed back as the X-XSRF-TOKEN header; it is read at the start of
        /// logon, read again after authentication, and emptied on logout.
        /// </summary>
        protected string _x_xsrf_token = "";
        /// <summary>
        /// Session token taken from the authorization response header of the login POST and sent as
        /// the TOKEN header on each request after it.
        /// </summary>
        protected string _authorizationToken = "";
        /// <summary>
        /// Id of the selected client, set by GetContextList or ChangeUserProfile and posted to
        /// /api/clients to make that client active.
        /// </summary>
        protected string _clientId = "";
        protected JArray _jAContextList;     // w przypadku posiadania wielu kontekstów, znajdują się tam wszystkie konteksty użytkownika - ponieważ ich liczba ich może być duża i zajmować dużą ilość pamięci, jest wykorzystywane tylko statycznie do wyboru kontekstu; można usunąć z pamięci po wyborze kontekstu

        public override string ProviderFriendlyName => "SoftNet - eCorpoNet";
        public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biSoftNetECorpoNet;
        public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        /// <summary>
        /// A BaseURL in the configuration wins over the account-number lookup. Otherwise six
        /// characters from index 2 of the account number are matched on their first four. For
        /// example, characters 800912 at that position give region "800912", which starts with
        /// "8009" and selects the first host. The number needs at least 8 characters or Substring
        /// throws ArgumentOutOfRangeException. With no configuration and no current account, or
        /// with an unlisted prefix, ThrowException is called, and null is the fallback return.
        /// </summary>
        protected virtual string GetBaseURL()
        {
            JObject jOConfig = GetSessionManagerProviderConfiguration();
            if (jOConfig is not null && jOConfig["BaseURL"] is not null)
            {
                return jOConfig["BaseURL"].Value<string>();
            }
            if (_accountForCurrentAction is not null)
            {
                string region = _accountForCurrentAction.AccountNumber.Substring(2, 6);
                if (region.StartsWith("8009"))
                {
                    return "https://e-corp.lomianki.com.pl/eCorpoNet";
                }
                else if (region.StartsWith("8011"))
                {
                    return "https://corp.bsndm.pl/eCorpoNet";
                }
                else if (region.StartsWith("8015"))
                {
                    return "https://firma.wbs-bank.pl/eCorpoNet";
                }
                else if (region.StartsWith("8591"))
                {
                    return "https://kbsnet.pl/eCorpoNet";
                }
                else if (region.StartsWith("8600"))
                {
                    return "https://ec.bs-skawina.com.pl/eCorpoNet";
                }
                else if (region.StartsWith("8804"))
                {
                    return "https://c.bs.limanowa.pl/eCorpoNet";
                }
                else if (region.StartsWith("8868"))
                {
                    return "https://ecorp.bsglubczyce.pl/eCorpoNet";
                }
                else if (region.StartsWith("9334"))
                {
                    return "https://ecorpo.bsbarglow.pl/eCorpoNet";
                }
                else if (region.StartsWith("9359"))
                {
                    return "https://ebiznes.bssuwalki.pl/eCorpoNet";
                }
                else if (region.StartsWith("9574"))
                {
                    return "https://corp.bskw.pl/eCorpoNet";
                }
                else
                {
                    ThrowException("Nieznany numer rozrachunkowy banku " + region + " dla bankowości internetowej SoftNet - eCorpoNet.");
                }
            }
            ThrowException("Nieznana identyfikacja banku dla bankowości internetowej SoftNet - eCorpoNet.");
            return null;
        }

        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            if (req.RequestUri.AbsoluteUri.Contains(GetBaseURL() ?? ""))
            {
                string strDomain = new Uri(GetBaseURL()).GetLeftPart(UriPartial.Authority);
                req.Headers.Add("Origin", strDomain ?? "");
            }
            // Both token headers are set on every request, including those sent before logon fills
            // them, which then carry empty strings.
            req.Headers["X-XSRF-TOKEN"] = _x_xsrf_token;
            req.Headers["TOKEN"] = _authorizationToken;
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            // Tokens are emptied first so the opening requests of a new logon do not carry the
            // previous session's headers.
            _x_xsrf_token = "";
            _authorizationToken = "";
            HttpWebRequest req = null;
            string data = "";
            string response = "";
            JObject jOResult = null;

            // 1)      Wywołanie strony logowania, odczyt XSRF-TOKEN
            response = DoGET(GetBaseURL() + "/");
            // The login page is recognised by the <app-root> marker; any other page is reported as
            // the service being unavailable.
            if (!response.Contains("<app-root>"))
            {
                ThrowServiceNotAvailable();
            }
            // The XSRF cookie set by the login page must exist before any API call, because
            // SetCustomHeaders sends it with each of them.
            _x_xsrf_token = ReadCookieValue("XSRF-TOKEN", null);
            if (string.IsNullOrEmpty(_x_xsrf_token))
            {
                ThrowException("Błąd logowania - brak cookie XSRF-TOKEN (index)");
            }

            // 1b)    Odczyt parametrów logowania - jest to wywoływane przez zwykłą stronę, pozostawiam w razie potrzeby
            req = CreateJsonGET(GetBaseURL() + "/api/params/login-page");
            // The response is overwritten by the next step without being inspected.
            response = DoGET(req);

            // 2)      Wykonanie logowania, odczyt tokenu sesji
            data = "login=" + UrlEncodeExt(Login) + "&password=" + UrlEncodeExt(Convert.ToBase64String(Encoding.UTF8.GetBytes(Password)));
            req = CreatePOST(GetBaseURL() + "/api/authentication");
            req.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            CreateXMLHttpRequest(req, null, true);
            response = DoPOST(req, data);
            // A successful login returns an empty body, so any body is treated as an error. Status
            // UNAUTHORIZED is mapped to failed authorization, and anything else is reported with
            // the JSON.
            if (!string.IsNullOrEmpty(response))
            {
                // błąd logowania
                jOResult = JObject.Parse(response);
                if (jOResult["status"].Value<string>().ToUpper() == "UNAUTHORIZED")
                {
                    ThrowAuthorizedHasFailed();
                }
                ThrowException("Błąd logowania:\r\n" + jOResult.ToString(Formatting.None));
            }
            // odczyt tokenu sesji
            _authorizationToken = _lastResponseHeaders["authorization"];
            if (string.IsNullOrEmpty(_authorizationToken))
            {
                ThrowException("Błąd logowania - brak headera authorization token");
            }
            // The cookie is read again so that later requests carry the XSRF value that is current
            // after authentication.
            _x_xsrf_token = ReadCookieValue("XSRF-TOKEN", null);
            if (string.IsNullOrEmpty(_x_xsrf_token))
            {
                ThrowException("Błąd logowania - brak cookie XSRF-TOKEN (Authorization)");
            }

            // !!!-- uwierzytelnianie dwustopnieowe

            // 3)   Odczyt informacji czy wymagana jest autoryzacja i taka autoryzacja
            req = CreateJsonGET(GetBaseURL() + "/api/second-stage-logon/check");
            response = DoGET(req);
            // Only the exact body true starts the second stage; any other answer, including an
            // empty one, skips it.
            if (response == "true")
            {
                // wymagana autoryzacja
                // 3b)    Odczyt parametrów dla autoryzacji
                req = CreateJsonPOST(GetBaseURL() + "/api/second-stage-logon/prepare");
                response = DoPOST(req, "{}");  // mamy dwie możliwe odpowiedzi, SMS-em i oparta na jPBank. Rozpoznajemy po odpowiedzi na ten request:
                // SMS         {"authType":"SMS","messageValues":["123456"]}
                // jPBank      {"authType":"","messageValues":[]}
                if (!string.IsNullOrEmpty(response))
                {
                    jOResult = JObject.Parse(response);
                    if (jOResult["authType"] != null && jOResult["authType"].Type != JTokenType.Null)
                    {
                        string strAuthType = jOResult["authType"].Value<string>();
                        if (strAuthType == "SMS")
                        {
                            // The first messageValues entry is the SMS sequence number shown in
                            // the hint, so 123456 yields a hint starting SMS nr 123456. Value<int>
                            // throws if that entry is not an integer.
                            int smsNumber = jOResult["messageValues"].Value<JArray>()[0].Value<int>();
                            AuthenticationCodeRequestedEA args;
                            args = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                            args.AuthCodeType = AuthCodeTypeEnum.SMS;
                            // Entered codes are checked against eight characters drawn from digits
                            // and uppercase letters.
                            args.AuthCodeValidator = "[0-9A-Z]{8}";
                            args.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", smsNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                            OnAuthenticationCodeRequested(args);    // tylko raz, nie w pętli jak w innych bankach
                            // Cancelling ends logon here with cancellation set, skipping the steps
                            // that load and activate a client.
                            if (args.Cancel)
                            {
                                cancellation = true;
                                return;
                            }
                            string strCode = args.AuthCode;

                            // The code is posted as passwordDigest together with the same
                            // authType, and the response is not checked.
                            jOResult = JObject.Parse("{\"authType\":\"\",\"passwordDigest\":\"\"}");
                            jOResult["authType"] = strAuthType;
                            jOResult["passwordDigest"] = strCode;
                            req = CreateJsonPOST(GetBaseURL() + "/api/second-stage-logon/perform");
                            response = DoPOST(req, jOResult.ToString(Formatting.None));   // najprawdopodobniej nic nie zwraca
                        }
                        else
                        {
                            ThrowException("Nieznany typ autoryzacji: " + strAuthType + ".");
                        }
                    }
                }
            }
            // 4)      !!! - Odczyt listy dostępnych kont na danej polisie, blokady, opcje, czy tekst autoryzacji
            req = CreateJsonGET(GetBaseURL() + "/api/password");
            response = DoGET(req);

            // 5)      Odczyt listy dostępnych kont na danej polisie, blokady, opcje
            req = CreateJsonGET(GetBaseURL() + "/api/session-context"); // ostatnio wybrana polisa - wywoływane w javascript, potem jest resetowane tym wywołaniem: /api/clients
            response = DoGET(req);
            req = CreateJsonGET(GetBaseURL() + "/api/clients/default");
            response = DoGET(req);
            req = CreateJsonGET(GetBaseURL() + "/api/clients");
            response = DoGET(req);
            // Only the /api/clients response is parsed; it fills _jAContextList and picks the
            // _clientId that the next step posts.
            GetContextList(response);

            // 6)      Ustawienie wybranej polisy - wywołanie takie samo przy zmianie listy
            jOResult = JObject.Parse("{\"id\":\"\",\"setDefault\":false}");
            jOResult["id"] = _clientId;
            data = jOResult.ToString(Formatting.None);
            req = CreateJsonPOST(GetBaseURL() + "/api/clients");
            response = DoPOST(req, data);
            if (!response.Contains("companyName1"))
            {
                ThrowException("Błąd logowania - nie zalogowano użytkownika " + _clientId + " (api/clients).\r\nDane:" + response);
            }

            // 7)      Ustawienie sesji
            req = CreateJsonGET(GetBaseURL() + "/api/customer-profile-context");
            response = DoGET(req);
            // Logon counts as complete only when the profile context response contains
            // authorities.
            if (!response.Contains("authorities"))
            {
                ThrowException("Błąd logowania - nie zalogowano użytkownika " + _clientId + " (customer-profile-context).\r\nDane:" + response);
            }
        }

        /// <summary>
        /// Keeps the whole client list for ChangeUserProfile. A UserContext that parses as a long
        /// is used directly as the client id, without checking it against the list, and leading
        /// zeros are dropped, so 0042 becomes 42. Otherwise, including an empty UserContext, the
        /// first entry's id is used, and an empty list throws on index 0.
        /// </summary>
        private void GetContextList(string jsonString)
        {
            _jAContextList = JArray.Parse(jsonString);
            long userId;
            if (long.TryParse(UserContext, out userId))
            {   // Jeżeli kontekst użytkownia jest liczbą, to jest brany, jako identyfikator wewnętrzny klienta w systemie.
                _clientId = userId.ToString();
            }
            else
            {   // domyślnie, wczytujemy pierwszy z listy
                _clientId = _jAContextList[0].Value<JObject>()["id"].Value<string>();
            }
        }

        /// <summary>
        /// Does nothing when UserContext is empty, and needs _jAContextList from an earlier logon.
        /// The text is lower-cased and trimmed, and surrounding double quotes turn off fragment
        /// matching. Entries are scanned in list order, and the first whose id equals the text,
        /// whose name equals it or (unquoted) whose name contains it is chosen. So a fragment hit
        /// on an earlier entry beats an exact name further down.
        /// </summary>
        protected override void ChangeUserProfile()
        {
            if (!string.IsNullOrEmpty(UserContext))
            {
                _clientId = "";
                string userContextUpper = UserContext.ToLower().Trim();
                bool bExactly = false;
                if (userContextUpper.StartsWith("\"") && userContextUpper.EndsWith("\""))
                {   // wyszukanie dokładnej nazwy
                    bExactly = true;
                    userContextUpper = userContextUpper.Trim(new char[] { '"' });
                }
                foreach (JToken jTClient in _jAContextList)
                {
                    string strTempClientId = jTClient["id"].Value<string>();
                    string strTempClientNameUpper = "";
                    // name1 is preferred over name; entries with neither are skipped, even when
                    // their id would match.
                    if (jTClient["name1"] != null && jTClient["name1"].Type != JTokenType.Null)
                    {
                        strTempClientNameUpper = jTClient["name1"].Value<string>()?.ToLower();
                    }
                    else if (jTClient["name"] != null && jTClient["name"].Type != JTokenType.Null)
                    {
                        strTempClientNameUpper = jTClient["name"].Value<string>()?.ToLower();
                    }
                    if (!string.IsNullOrEmpty(strTempClientNameUpper))
                    {
                        // The id is compared with the lower-cased text, so an id containing
                        // uppercase letters can match only by name.
                        if (strTempClientId == userContextUpper)
                        {   // w pierwszej kolejności wyszukanie po ID
                            _clientId = strTempClientId;
                            break;
                        }
                        if (strTempClientNameUpper == userContextUpper)
                        {   // wyszukanie dokładnej nazwy
                            _clientId = strTempClientId;
                            break;
                        }
                        if (!bExactly && strTempClientNameUpper.Contains(userContextUpper))
                        {   // wyszukanie fragmentu
                            _clientId = strTempClientId;
                            break;
                        }
                    }
                }
                // No match leaves _clientId empty, and the error lists every known client.
                if (string.IsNullOrEmpty(_clientId))
                {
                    ThrowException("Nie znaleziono podanego kontekstu użytkownika: " + UserContext + ".\r\nDane:\r\n" + _jAContextList.ToString(Formatting.Indented));
                }
                // Same activation body as in logon; here the response is ignored.
                JObject jConfig = JObject.Parse("{\"id\":\"\",\"setDefault\":false}");
                jConfig["id"] = _clientId;
                string data = jConfig.ToString(Formatting.None);
                HttpWebRequest bankSessionReq = CreateJsonPOST(GetBaseURL() + "/api/clients");
                DoPOST(bankSessionReq, data);
            }
        }

        protected override void PerformLogoutImplementation()
        {
            // Tokens are cleared after the logout POST, so it is sent with them.
            HttpWebRequest bankSessionReq = CreateJsonPOST(GetBaseURL() + "/api/logout");
            string data = "{}";
            DoPOST(bankSessionReq, data);
            _x_xsrf_token = "";
            _authorizationToken = "";
        }
    }
}
