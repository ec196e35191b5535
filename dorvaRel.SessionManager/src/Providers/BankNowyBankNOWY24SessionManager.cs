/*
 * Logs in to an online banking web application by replaying its JSON-in-form login dialogue, then
 * selects which customer context (wallet) later calls work under. PerformLogonImplementation
 * scrapes two session tokens from the start page, sends the login, then the password (full or
 * masked), then an optional SMS code, each as a step of the same form POST. After that it fetches
 * the context list and stores it with the default wallet id in two fields. ChangeUserProfile runs
 * against those fields, so it depends on a completed logon. SetCustomHeaders adds an Origin header
 * to requests sent to the bank's own host.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// The base class drives the HTTP helpers (DoGET, DoPOST, CreatePOST and similar) and calls the
    /// overridden hooks below.
    /// </summary>
    public class BankNowyBankNOWY24SessionManager : SessionManagerProviderBase, ISessionManager
    {

        /// <summary>
        /// Wallet id that later requests work under: set from the context list's own "self" value
        /// after logon and replaced by ChangeUserProfile when a user context is matched.
        /// </summary>
        protected string _portfelId = "";

        /// <summary>
        /// Array of context items, each read as having "nazwa" (name) and "id" nodes with a "self"
        /// value; it stays null if the logon response has no item array, which makes
        /// ChangeUserProfile do nothing.
        /// </summary>
        protected JArray _jAContextList = null;


        public override string ProviderFriendlyName
        {
            get
            {
                return "Bank Nowy (bankNOWY24)";
            }
        }

        public override BankInstitutions BankInstitution 
        {
            get { return BankInstitutions.biBankNowyBankNOWY24; } 
        }

        public override Encoding SessionManagerEncodingResponse
        {
            get { return Encoding.UTF8; }
        }

        protected string GetBaseURL()
        {
            return "https://www.banknowy24.pl/ebank";
        }

        // Wszelkie dodatkowe nagłówki od providera osługującego bank.
        protected override void SetCustomHeaders(HttpWebRequest req)
        {
            // Uwaga: Nie wszystkie hosty :(
            // Jeżeli kierujemy do BankNowy... ustawaiumy origin, jeżeli nie, origin zostawiamy.
            if ((req.RequestUri.AbsoluteUri ?? "").Contains(GetBaseURL() ?? ""))
            {
                // GetLeftPart(Authority) keeps only the scheme and host of the base URL and drops
                // the path, so the header carries the site origin rather than the application
                // path.
                string originDomain = new Uri(GetBaseURL()).GetLeftPart(UriPartial.Authority);
                
                req.Headers.Add("Origin", originDomain ?? "");
            }
        }

        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;

            HttpWebRequest request = null;
            string sendString = "";
            string response = "";
            JObject joResponseParsed = null;
            Match rgxMatch = null;

            // The start page supplies the appctx and pubid tokens that every later form POST must
            // echo back.
            response = DoGET(GetBaseURL() + "/start");

            // A start page without the login heading means the application is down or changed, and
            // it is reported as service unavailable rather than as a login error.
            if (!response.Contains(">Logowanie<"))
            {
                ThrowServiceNotAvailable();
            }

            // Wyszukujemy parametry: 
            // * data-appctx - identyfikator sesji, odpowiednik JSESSIONID
            // * data-pubid
            // Bez tych parametrów w sumie trudno - wystąpi błąd.
            rgxMatch = Regex.Match(response, @"data-appctx=""(?<appctx>[^""]+)""");
            if (!rgxMatch.Success)
            {
                ThrowException("Błąd logowania - brak parametru appctx.\r\nDane:\r\n" + response);
            }

            string appctx = rgxMatch.Groups["appctx"].Value;

            rgxMatch = Regex.Match(response, @"data-pubid=""(?<pagepubid>[^""]+)""");
            if (!rgxMatch.Success)
            {
                ThrowException("Błąd logowania - brak parametru pagepubid.\r\nDane:\r\n" + response);
            }

            string pagepubid = rgxMatch.Groups["pagepubid"].Value;

            // It needs to delay an interval of slow human typing
            SlowDownRandom(250, 500);

            // Template request for step 0: the first inner node holds a placeholder login that is
            // overwritten below, and the second holds the step number "0".
            joResponseParsed =
//{
//"value": {
//  "nodes": [
//    {
//      "value": {
//        "nodes": [
//          {
//            "value": {
//              "nodes": [],
//              "attrs": [],
//              "self": {
//                "type": 15,
//                "value": "Login"
//              }
//            },
//            "name": "login",
//            "type": 18
//          },
//          {
//            "value": {
//              "nodes": [],
//              "attrs": [],
//              "self": {
//                "type": 11,
//                "value": "0"
//              }
//            },
//            "name": "step",
//            "type": 18
//          }
//        ],
//        "attrs": [],
//        "self": {
//          "type": 16,
//          "value": null
//        }
//      },
//      "name": "v-view",
//      "type": 18
//    }
//  ],
//  "attrs": [],
//  "self": {
//    "type": 16,
//    "value": null
//  }
//},
//"name": "params",
//"type": 18
//}
                JObject.Parse(@"{""value"":{""nodes"":[{""value"":{""nodes"":[{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":15,""value"":""Login""}},""name"":""login"",""type"":18},{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":11,""value"":""0""}},""name"":""step"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""v-view"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""params"",""type"":18}");
            // Replaces the "Login" placeholder with the real user login, at
            // value.nodes[0].value.nodes[0].value.self.value; the other templates below use the
            // same path for their payload.
            joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[0]["value"]["self"]["value"] = Login;

            // The form fields are the same for each login step and only params changes; appctx and
            // pagepubid are appended as scraped, while the JSON is compacted and URL-encoded.
            sendString =
                "view=view" +
                 "&appctx=" + appctx +
                 "&pagepubid=" + pagepubid +
                 "&akcja=5" +
                 "&req=json" +
                 "&resp=json" +
                 "&conversation_id=null" +
                 "&params=" + UrlEncodeExt(joResponseParsed.ToString(Newtonsoft.Json.Formatting.None));
            request = CreatePOST(GetBaseURL() + "/start");
            // Marks the POST as an XMLHttpRequest-style call before it is sent.
            CreateXMLHttpRequest(request, "");

            response = DoPOST(request, sendString);

            joResponseParsed = JObject.Parse(response);
            // The server answers with the same node layout, and the first inner node's value is
            // the next step: "1" means the full password, "2" means a masked password, and any
            // other text fails the login.
            string kolejnyKrok = joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[0]["value"]["self"]["value"].Value<string>() ?? "";
            string mask = "";
            // In step 2 the fourth inner node (index 3) must be named "mask", otherwise the
            // expected layout is missing and the logon is aborted.
            if (kolejnyKrok == "2")
            {
                // Kroki logowania 2.
                // Miejsca zamaskowanego znaku hasła muszą zostać wypełnione podkreśleniem '_'

                if (joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[3]["name"].Value<string>() != "mask")
                {
                    ThrowException("Błąd logowania - brak maski dla hasła maskowanego.\r\nDane:\r\n" + response);
                }
                mask = joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[3]["value"]["self"]["value"].Value<string>();
            }
            else if (kolejnyKrok.Contains("Błąd ładowania aplikacji"))
            {
                ThrowServiceNotAvailable();
            }
            else if (kolejnyKrok != "1")
            {
                ThrowException("Błąd logowania - nieznany krok logowania '" + kolejnyKrok + "'.\r\nDane:\r\n" + response);
            }

            string password = "";
            // An empty mask (step 1, or a mask node with an empty value) sends the password
            // unchanged.
            if (string.IsNullOrEmpty(mask))
            {
                password = Password;
            }
            else
            {
                // Do hasła trafiają znaki z pozycji oznaczonych w masce podkreśleniem, pozostałe pozycje wypełniamy podkreśleniem
                for (int i = 0; i < mask.Length; i++)
                {
                    // Builds a string as long as the mask: positions where the mask has '_' take
                    // that character of the password, and every other position, or any position
                    // past the password's end, gets '_'. Example: mask "_x_x" with password "abcd"
                    // gives "a_c_".
                    if (i < Password.Length && mask[i] == '_')
                    {
                        password += Password[i];
                    }
                    else
                    {
                        password += '_';
                    }
                }
            }

            SlowDownRandom(250, 500);

                // Step template for the password: the payload node starts as the "Password"
                // placeholder and the step node as "1". Both are overwritten below, and the step
                // takes the value the server returned.
                joResponseParsed = JObject.Parse(@"{""value"":{""nodes"":[{""value"":{""nodes"":[{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":15,""value"":""Password""}},""name"":""pass"",""type"":18},{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":11,""value"":""1""}},""name"":""step"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""v-view"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""params"",""type"":18}");
                // Ustawiamy hasło

                joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[0]["value"]["self"]["value"] = password;

                // Ustawiamy krok logowania
                joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[1]["value"]["self"]["value"] = kolejnyKrok;

                // Same form fields as step 0, now carrying the password step.
                sendString =
                    "view=view" +
                     "&appctx=" + appctx +
                     "&pagepubid=" + pagepubid +
                     "&akcja=5" +
                     "&req=json" +
                     "&resp=json" +
                     "&conversation_id=null" +
                     "&params=" + UrlEncodeExt(joResponseParsed.ToString(Newtonsoft.Json.Formatting.None));
                request = CreatePOST(GetBaseURL() + "/start");
                CreateXMLHttpRequest(request, "");
                response = DoPOST(request, sendString);


                // The bad-credentials text is checked first so it is reported as a failed
                // authorization and not as a generic error.
                if (response.Contains("Niepoprawne dane logowania"))
                {
                    ThrowAuthorizedHasFailed();
                }

                // Any other err_info element in the password response stops the logon and includes
                // the whole response for diagnosis.
                if (response.Contains("err_info"))
                {
                    ThrowException("Wystąpił błąd na etapie logowania (hasło).\r\nDane:\r\n" + response);
                }
            
            // Sprawdzenie konieczności dodatkowej weryfikacji przez SMS.
            if (response.Contains(@"challenge_text"))
            {
                // Pulls the SMS sequence number from the challenge text. If it is absent the match
                // fails and the group value is an empty string, so the hint just has no number.
                rgxMatch = Regex.Match(response, @"Podaj kod SMS nr (?<smsNo>[0-9]+)", RegexOptions.IgnoreCase);
                AuthenticationCodeRequestedEA eaAuthCodeRequested = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                eaAuthCodeRequested.AuthCodeType = dorvaRel.SessionManager.Events.AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                // The validator regex asks the event handler for a six-digit code.
                eaAuthCodeRequested.AuthCodeValidator = @"\d{6}";
                // Argument {1} is the SMS number and {0} is the current local time, so the hint
                // reads like "SMS nr 3 z dn. 01.02.2024 10:15:00".
                eaAuthCodeRequested.CodeNoHint = string.Format("SMS nr {1} z dn. {0}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), rgxMatch.Groups["smsNo"].Value);
                OnAuthenticationCodeRequested(eaAuthCodeRequested);
                // A handler that cancels ends the logon quietly through the out flag instead of
                // throwing, and no further requests are sent.
                if (eaAuthCodeRequested.Cancel)
                {
                    cancellation = true;
                    return;
                }
                
                //{"value":{"nodes":[{"value":{"nodes":[{"value":{"nodes":[],"attrs":[],"self":{"type":15,"value":"123456"}},"name":"ptw_resp","type":18},{"value":{"nodes":[],"attrs":[],"self":{"type":11,"value":"3"}},"name":"step","type":18}],"attrs":[],"self":{"type":16,"value":null}},"name":"v-view","type":18}],"attrs":[],"self":{"type":16,"value":null}},"name":"params","type":18}
                string otp = eaAuthCodeRequested.AuthCode;

                SlowDownRandom(250, 500);

                // SMS step template: the "SMSCode" placeholder is replaced by the user's code, and
                // the step is fixed at "3".
                joResponseParsed = JObject.Parse(@"{""value"":{""nodes"":[{""value"":{""nodes"":[{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":15,""value"":""SMSCode""}},""name"":""ptw_resp"",""type"":18},{""value"":{""nodes"":[],""attrs"":[],""self"":{""type"":11,""value"":""3""}},""name"":""step"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""v-view"",""type"":18}],""attrs"":[],""self"":{""type"":16,""value"":null}},""name"":""params"",""type"":18}");

                joResponseParsed["value"]["nodes"].Value<JArray>()[0]["value"]["nodes"].Value<JArray>()[0]["value"]["self"]["value"] = otp;

                sendString =
                    "view=view" +
                     "&appctx=" + appctx +
                     "&pagepubid=" + pagepubid +
                     "&akcja=5" +
                     "&req=json" +
                     "&resp=json" +
                     "&conversation_id=null" +
                     "&params=" + UrlEncodeExt(joResponseParsed.ToString(Newtonsoft.Json.Formatting.None));
                request = CreatePOST(GetBaseURL() + "/start");
                CreateXMLHttpRequest(request, "");
                response = DoPOST(request, sendString);
                // Parsing here makes a non-JSON reply fail before the text checks below.
                joResponseParsed = JObject.Parse(response);
                if (response.Contains("Niepoprawne dane logowania"))
                {
                    ThrowAuthorizedHasFailed();
                }

                if (response.Contains("err_info"))
                {
                    ThrowException("Wystąpił błąd na etapie logowania (sms).\r\nDane:\r\n" + response);
                }
            }

            // Two JSON POSTs with an empty object body follow the login dialogue. Only the second
            // response is examined.
            request = CreateJsonPOST(GetBaseURL() + "/d94cdd104d30ae5ea234c2c3dd75483e69e0eff8?broker_action=1&action=1&action_name=dfba7aade0868074c2861c98e2a9a92f3178a51b");
            response = DoPOST(request, "{}");

            request = CreateJsonPOST(GetBaseURL() + "/ab7f08c7be28953392d66ff540dc0ce51600995?broker_action=1&action=1");
            response = DoPOST(request, "{}");

            // NO_ACCESS in that response means the session is not logged in even though the
            // earlier steps passed.
            if(response.Contains("NO_ACCESS"))
            {
                ThrowException("Nie zalogowano użytkownika.\r\nDane:\r\n" + response);
            }

            // The same response holds the context list, so it is parsed straight into the fields
            // that ChangeUserProfile reads.
            GetContextList(response);
        }

        /// <summary>
        /// Reads response.ack.lista from the JSON. The item array is taken only when it exists and
        /// is an array, but lista.self is read whatever happens, so a response without it fails
        /// here.
        /// </summary>
        private void GetContextList(string jsonString)
        {
            JObject joResponse = JObject.Parse(jsonString);

            if (joResponse["response"]["ack"]["lista"]["item"] != null && joResponse["response"]["ack"]["lista"]["item"].Type == JTokenType.Array)
            {
                _jAContextList = joResponse["response"]["ack"]["lista"]["item"].Value<JArray>();
            }

            _portfelId = joResponse["response"]["ack"]["lista"]["self"].Value<string>();
        }

        protected override void ChangeUserProfile()
        {
            // Without a requested context, or without a loaded list, the default wallet id from
            // logon stays in force.
            if (!string.IsNullOrEmpty(UserContext) && _jAContextList != null)
            {
                // Jako portfel identyfikacji używana jest nazwa portfela, która jest unikalna
                // i konieczne jest użycie wyszukiwania częściowego.
                string userContext = UserContext.Trim();
                bool bExactEquals = false;
                // A context in double quotes turns off partial matching. For example, "\"Firma\""
                // matches only a wallet named exactly Firma.
                if (userContext.StartsWith("\"") && userContext.EndsWith("\""))
                {
                    bExactEquals = true;
                    userContext = userContext.Trim('"');
                }

                string portfelId = "";

                // Items are checked in list order and the first hit wins. A partial match on an
                // earlier item therefore beats an exact match later on: with names "Firma ABC 2"
                // then "Firma ABC", the context Firma ABC selects the first one.
                foreach (JObject joProfileItem in _jAContextList)
                {
                    string nPName = joProfileItem["nazwa"]["self"].Value<string>();

                    // The shortcuts "I" and "F" match only the personal or business wallet name,
                    // ignoring case, and skip every other kind of comparison. If that wallet is
                    // missing, no other item is chosen.
                    if (userContext == "I" || userContext == "F") // Szybkie wejście 'I' - indywidualny, 'F' - firmowy
                    {
                        if (userContext == "I" && nPName.ToUpper() == "Portfel osobisty".ToUpper())
                        {
                            portfelId = joProfileItem["id"]["self"].Value<string>();
                            break;
                        }
                        else if (userContext == "F" && nPName.ToUpper() == "Portfel firmowy".ToUpper())
                        {
                            portfelId = joProfileItem["id"]["self"].Value<string>();
                            break;
                        }

                        continue;
                    }

                    if (userContext == nPName)
                    {
                        portfelId = joProfileItem["id"]["self"].Value<string>();
                        break;
                    }
                    else if (!bExactEquals && nPName.ToUpper().Contains(userContext.ToUpper()))
                    {
                        // The partial match is a case-insensitive substring test, so "firm" finds
                        // "Portfel firmowy".
                        portfelId = joProfileItem["id"]["self"].Value<string>();
                        break;
                    }
                }

                // Finding no match is an error that lists the available contexts, and _portfelId
                // is left unchanged.
                if (string.IsNullOrEmpty(portfelId))
                {
                    ThrowException("Nie odnaleziono kontekstu użytkownika '" + UserContext + "'.\r\nDane:\r\n" + _jAContextList.ToString(Newtonsoft.Json.Formatting.None));
                }
                else
                {
                    _portfelId = portfelId;
                }
            }
        }

        /// <summary>
        /// Logout is a single JSON POST with an empty object body, and its response is not
        /// examined.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
            HttpWebRequest request = CreateJsonPOST(GetBaseURL() + "/?broker_action=1&action=4");
            DoPOST(request, "{}");
        }
    }
}
