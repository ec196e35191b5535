/*
 * Lists accounts and downloads transaction history from a bank's JSON web API, on top of a shared
 * session manager base class. Every request is built the same way: create a JSON POST, set the
 * referer and XMLHttpRequest headers, optionally add PUT override headers, then call
 * AddSidReqHeader before DoPOST sends it. The session id kept in _sid is renewed by the refresh
 * routine and emptied by ClearSessionToken. Account and history listings are paged, and each loop
 * follows the response's navigation.pages.next value until it is null. Results are not returned;
 * they leave through the OnAccountProcessed and OnTransactionProccesed events.
 */
using IAccount;
using ITransaction;
namespace dorvaRel.SessionManager.Providers
{
    using Actions;
    using Events;
    using Interfaces;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Linq;
    using System.Net;

    public partial class PKOiPKOBiznesSessionManagerProvider : PKOiPKOBiznesSessionManager, ISessionManagerAccounts, ISessionManager
    {
        public PKOiPKOBiznesSessionManagerProvider() : base()
        {
            // The minimum history date is a fixed constant, so it does not move with the current
            // date.
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        protected override void ClearSessionToken()
        {
            // With an empty token, the refresh routine skips its session call and passes its
            // no-token message to the broken-session check instead of a server response.
            _sid = "";
        }

        /// <summary>
        /// Repeats the whole refresh attempt until IsSessionBrokenAndNeedReEstablish accepts the
        /// outcome. The delegated action in args runs only after that loop ends normally.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest
                req = null
                ;
            string
                retVal = "",
                jsonTx = "",
                responseUri = ""
                ;
            do {
                // If no session can be opened, the method returns early, and the delegated action
                // at the end is not run.
                if (OpenNewSessionIfNeeded() == false)
                {
                    return;
                }
                // After an authorization failure or a critical exception, no request is sent, and
                // the loop condition decides on the previous retVal or the no-token text.
                if (_authorizedHasFailed == false && _criticalExceptionOccured == false)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    if (String.IsNullOrEmpty(_sid) == false)
                    {
                        jsonTx = "{\"sid\":\"<sid>\",\"aid\":\"<aid>\"}";
                        req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/client/session");
                        req.Referer = ORIGIN_REFERER;
                        CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
                        // The body goes by ref, so AddSidReqHeader may rewrite it as well as set
                        // headers on req.
                        AddSidReqHeader(req, ref jsonTx);
                        try
                        {
                            retVal = DoPOST(req, jsonTx, out responseUri);
                            JObject jAccountInfo = JObject.Parse(retVal);
                            if (jAccountInfo["session"] != null && jAccountInfo["session"]["sid"] != null)
                            {
                                // The server may return a renewed sid, and it replaces the stored
                                // one for all later requests in this class.
                                _sid = jAccountInfo["session"]["sid"].ToString();
                            }
                        }
                        catch (WebException we)
                        {
                            // A web error does not propagate. Its message becomes retVal, so the
                            // loop condition can judge whether the session must be re-established.
                            retVal = we.Message;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(string.IsNullOrEmpty(_sid) ? "Brak tokena sesji" : retVal, "sid", responseUri));
            PerformDelegatedAction(args, "");
        }

        /// <summary>
        /// Sends an init call, then fetches the account list page by page and concatenates all item
        /// arrays into one JArray.
        /// </summary>
        private JArray GetAccountsJSONCall()
        {
            HttpWebRequest
                req = null
                ;
            string
                retVal = "",
                jsonPOST = ""
                ;
            jsonPOST = "{\"sid\":\"<sid>\",\"aid\":\"<aid>\"}";
            req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/home/accounts/init");
            req.Referer = ORIGIN_REFERER;
            CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
            AddSidReqHeader(req, ref jsonPOST);
            // The init response is never parsed; retVal is overwritten by the list call below.
            retVal = DoPOST(req, jsonPOST);
            jsonPOST = "{\"_method\":\"GET\",\"sid\":\"<sid>\",\"aid\":\"<aid>\",\"object_id\":\"all\"}";
            req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/home/accounts/list");
            req.Referer = ORIGIN_REFERER;
            CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
            AddSidReqHeader(req, ref jsonPOST);
            retVal = DoPOST(req, jsonPOST);
            JArray retArray = new JArray();
            JObject jAccountInfo = JObject.Parse(retVal);
            if (jAccountInfo["response"]["items"] != null)
            {
                // An empty retArray is unioned with the page's items, so the first page becomes
                // the starting array.
                retArray = new JArray(retArray.Union(jAccountInfo["response"]["items"] as JArray));
            }
            // A missing or null next value ends paging. For example, next = 2 causes a request for
            // page 2, and that response's next value decides whether to continue.
            int? page_n = jAccountInfo["response"].Value<JObject>("navigation").Value<JObject>("pages").Value<int?>("next");
            while (page_n != null)
            {
                jsonPOST = "{\"action\":\"NAVIGATION\",\"_method\":\"PUT\",\"navigation\":{\"page\":<page_number>},\r\n"
                    + "\"sid\":\"<sid>\",\"aid\":\"<aid>\",\"object_id\":\"all\"}";
                jsonPOST = jsonPOST.Replace("<page_number>", page_n.Value.ToString());
                req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/home/accounts/list");
                req.Referer = ORIGIN_REFERER;
                CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
                // The request stays a POST; these headers match the "_method":"PUT" field in the
                // body.
                SetMethodOverrideHeaders(req, "PUT");
                AddSidReqHeader(req, ref jsonPOST);
                retVal = DoPOST(req, jsonPOST);
                jAccountInfo = JObject.Parse(retVal);
                if (jAccountInfo["response"]["items"] != null)
                {
                    retArray = new JArray(retArray.Union(jAccountInfo["response"]["items"] as JArray));
                }
                page_n = jAccountInfo["response"].Value<JObject>("navigation").Value<JObject>("pages").Value<int?>("next");
            }
            return retArray;
        }

        /// <summary>
        /// When a is null, every listed account is reported. Otherwise only the account whose
        /// number equals a.AccountNumber is reported, and an error is raised if it is absent.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            JArray arrResult = GetAccountsJSONCall();
            var s = arrResult.ToString();
            bool success = false, found = false;
            string retVal = s;
            try {
                for (int i = 0; i < arrResult.Count; i++) {
                    // success becomes true as soon as one row exists, so an empty list is the only
                    // case that reaches the no-accounts error below.
                    success = true;
                    JObject accountRow = (JObject)(arrResult[i]);
                    JArray cells = (JArray)(accountRow["cells"]);
                    // The cell layout is fixed by position: cell 0 holds number and name, cell 1
                    // one amount, and cell 2 another amount plus the currency.
                    string accNumber = cells[0]["value"]["account_number"]["number"].Value<string>();
                    if (a != null && accNumber == a.AccountNumber)
                    {
                        found = true;
                    }
                    if (onlyTags) {
                        string req_id = accountRow["row_id"].ToString();
                    } else {
                        string accDescription = cells[0]["value"]["account_name"].ToString();
                        // Missing amounts become 0 instead of failing the row.
                        decimal accResidue = cells[1]["value"]["amount"].Value<decimal?>() ?? 0.0M,
                            accRemider = cells[2]["value"]["amount"].Value<decimal?>() ?? 0.0M;
                        // The currency defaults to PLN when absent and is uppercased, so "pln" and
                        // "PLN" give the same value.
                        string accCurrency = (cells[2]["value"]["currency"].Value<string>() ?? "PLN").ToUpper();
                        // The cell 2 amount is passed before the cell 1 amount, in the order this
                        // constructor takes them.
                        AccountBase foundAccount = new AccountBase(BankInstitution,
                            accNumber,
                            accDescription,
                            accRemider,
                            accResidue,
                            accCurrency
                            );
                        if (a == null || foundAccount.AccountNumber == a.AccountNumber) {
                            // Zwołanie zdarzenia z informacją o znalezionym rachunku
                            OnAccountProcessed(new AccountProcessedEA(foundAccount));
                        }
                    }
                }
            } catch (Exception e) {
                // Any indexing or conversion error in any row stops the loop and is rewrapped with
                // the full raw account JSON for diagnosis.
                ThrowException("Błąd odczytu informacji o kontach: " + e.Message + ".\r\n" +
                    "Dane:\r\n" + s);
            }
            // found is only set when a matching number was seen, so a null a never triggers this
            // error.
            if (!found && a != null) {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\n" +
                    "Dane:\r\n" + retVal);
            }
            if (!success) {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\n" +
                    "Dane:\r\n" + retVal);
            }
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            // Limits the range to two years. For example, a 1000-day span becomes dateTo minus two
            // calendar years, while spans up to 730 days are kept.
            if (dateTo.Subtract(dateSince).TotalDays > 730.0) {
                dateSince = dateTo.AddYears(-2);
            }
        }

        /// <summary>
        /// Sends one filter request for the account and date range, then walks every result page
        /// and raises an event per transaction.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account,
            DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest
                req = null
                ;
            string
                jsonTx = "",
                retVal = ""
                ;
            bool debugMode = false;
            // DebugMode is read from provider configuration. When it is absent or the
            // configuration is null, no per-transaction detail calls are made.
            JObject config = this.GetSessionManagerProviderConfiguration();
            if (config != null && config["DebugMode"] != null)
            {
                debugMode = config["DebugMode"].Value<bool>();
            }
            // Dates are sent as yyyy-MM-dd and the filter is keyed only by the account number; the
            // other filter fields are sent as null.
            jsonTx = "{\"action\":\"filters\",\"_method\":\"PUT\",\r\n"
                + "\"filters\":{\"title\":null,\"amount\":null,\"exec_date\":{\"date_from\":\"" + dateSince.ToString("yyyy-MM-dd") + "\",\"date_to\":\"" + dateTo.ToString("yyyy-MM-dd") + "\"},\r\n"
                + "\"source_account\":\"" + account.AccountNumber + "\",\"beneficiary_address\":null,\"beneficiary_account\":null,\"operation_type\":null},\r\n"
                + "\"sid\":\"<sid>:\",\"aid\":\"<aid>\",\"object_id\":\"all\"}";
            req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/accounts/history/current/list");
            req.Referer = ORIGIN_REFERER;
            CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
            SetMethodOverrideHeaders(req, "PUT");
            AddSidReqHeader(req, ref jsonTx);
            retVal = DoPOST(req, jsonTx);
            JObject jAccountInfo = null;
            bool links_done = false;
            int? nextPageId = null;
            try
            {
                do
                {
                    links_done = false;
                    // jAccountInfo is parsed before any further request, so reusing retVal for
                    // detail or next-page responses below does not disturb the current page.
                    jAccountInfo = JObject.Parse(retVal);

                    // This sits inside the try, so if ThrowException throws, the catch below wraps
                    // the message once more.
                    if (jAccountInfo["response"].Value<JObject>()["items"] == null)
                    {
                        ThrowException("Błąd odczytu historii operacji: system nie zwrócił żadnych elementów.\r\n" +
                            "Dane:\r\n" + retVal);
                    }

                    foreach (JObject transaction in jAccountInfo["response"].Value<JArray>("items"))
                    {
                        // In debug mode, each transaction costs one extra request to learn its
                        // operation type, and for two of the types a second detail request.
                        if (debugMode) {
                            string
                                src_acc_number = transaction["data"]["source_account_number"].Value<string>(),
                                sys_ref = transaction["data"]["system_ref"].Value<string>(),
                                acc_hist_hash = transaction["data"]["account_history_hash"].Value<string>()
                                ;
                            jsonTx = "{\"source\":\"DETAILS\",\"sid\":\"<sid>:\",\"aid\":\"<aid>\","
                                + "\"system_ref\":\"" + sys_ref + "\""
                                + "}";
                            req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/accounts/history/get-operation-type");
                            req.Referer = ORIGIN_REFERER;
                            CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
                            AddSidReqHeader(req, ref jsonTx);
                            // retVal now holds the operation-type response, so a later error
                            // message shows that response instead of the page listing.
                            retVal = DoPOST(req, jsonTx);
                            string tech_operation_type = JObject.Parse(retVal)["response"]["data"]["tech_operation_type"].Value<string>();

                            // Other operation types get no detail request and go straight to
                            // parsing.
                            if (tech_operation_type == "transfer_normal" || tech_operation_type == "account_history_operation")
                            {
                                jsonTx = "{\"sid\":\"<sid>:\",\"aid\":\"<aid>\",\"tech_operation_type\":\"" + tech_operation_type + "\","
                                    + "\"account_history_hash\":\"" + acc_hist_hash + "\",\"source_account_number\":\"" + src_acc_number + "\","
                                    + "\"system_ref\":\"" + sys_ref + "\""
                                    + "}";
                                if (tech_operation_type == "transfer_normal")
                                {
                                    req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/accounts/normal/details");
                                }
                                else
                                {
                                    req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/accounts/history/details");
                                }
                                req.Referer = ORIGIN_REFERER;
                                CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
                                AddSidReqHeader(req, ref jsonTx);
                                JObject.Parse(DoPOST(req, jsonTx));
                            }
                        }

                        // Each item is converted and reported whether or not the debug requests
                        // ran.
                        ITransaction.TransactionBase t = ParseTransaction(transaction);

                        OnTransactionProccesed(new TransactionProcessedEA(account, t), null);
                    }

                    // The next page number comes from the same navigation path used for accounts;
                    // a null value ends the do-while loop.
                    nextPageId = jAccountInfo["response"].Value<JObject>("navigation").Value<JObject>("pages").Value<int?>("next");
                    if (nextPageId != null)
                    {
                        jsonTx = "{\"action\":\"NAVIGATION\",\"_method\":\"PUT\",\"navigation\":{\"page\":" + nextPageId.Value + "},\r\n"
                            + "\"sid\":\"<sid>\",\"aid\":\"<aid>\",\"object_id\":\"all\"}";
                        req = CreateJsonPOST("https://www.ipkobiznes.pl/resource/accounts/history/current/list");
                        req.Referer = ORIGIN_REFERER;
                        CreateXMLHttpRequest(req, ORIGIN_REFERER, false);
                        SetMethodOverrideHeaders(req, "PUT");
                        AddSidReqHeader(req, ref jsonTx);
                        retVal = DoPOST(req, jsonTx);
                        // links_done is reset at the top of every pass, so the loop only continues
                        // when a next-page request was actually sent.
                        links_done = true;
                    }
                } while (links_done);
            }
            catch (Exception e)
            {
                // Any parsing, network or missing-field error on any page ends the download, and
                // the last received response text is attached.
                ThrowException("Błąd odczytu historii operacji: " + e.Message + "\r\n" +
                    "Dane:\r\n" + retVal);
            }
        }
    }
}
