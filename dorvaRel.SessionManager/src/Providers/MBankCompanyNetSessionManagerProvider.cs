/*
 * Runs a corporate web-banking session over HTTP: it keeps the session alive, lists accounts with
 * their balances, and downloads operation history. Refresh pings the session and polls a
 * message-count endpoint, and it retries while the base class reports the session as broken. Only
 * then does it run the delegated action. Listing accounts scrapes REST tokens from an HTML page
 * and pages through the JSON account list and its async balance data. That listing either refills
 * _accountsTags (account number to server key) or raises one event per account. History needs
 * those tags loaded first. It then either walks the REST oper-history endpoints page by page, or,
 * when ImportMode is FILE, drives the older form-based export, polls until the export is ready and
 * feeds the downloaded file to a CSV importer. Whenever the server returns a new token in a
 * response header, the next request uses that token instead of the old one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Policy;
using System.Text;
using System.Text.RegularExpressions;
using dorvaRel.Base.Helpers;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;


namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Supplies the bank-specific request sequences. _htmlToken, _lastResponseHeaders, nfPL, the
    /// HTTP helpers and ThrowException are members of the MBankCompanyNetSessionManager base, since
    /// this class declares none of them.
    /// </summary>
    public class MBankCompanyNetSessionManagerProvider : MBankCompanyNetSessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Maps an account number to the server's key for that account. An onlyTags listing clears
        /// and refills it, and both history paths read keys from it. Writes are locked. A duplicate
        /// account number makes Dictionary.Add throw; in the JSON path that exception is caught and
        /// rethrown through ThrowException.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public MBankCompanyNetSessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest request = null;
            string responseUri = "";
            string response = "";

            do
            {
                // If no session can be opened, the method returns without running the delegated
                // action.
                if (!OpenNewSessionIfNeeded())
                    return;

                // While an authorization failure or critical error is flagged, no request is sent.
                // The loop condition then sees the previous response, or an empty one on the first
                // pass.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    try
                    {
                        // The session refresh goes first, so the message-count call runs against a
                        // freshly extended session.
                        PingSession();

                        request = CreateJsonGET(GetBASEURL() + "/rest/message/messageCount");
                        CreateXMLHttpRequest(request);
                        response = DoGET(request, out responseUri);
                    }
                    catch (WebException wex)
                    {
                        // OK is only an initial value; HandleWebException overwrites it through
                        // the out parameter.
                        HttpStatusCode wexStatusCode = HttpStatusCode.OK;
                        HandleWebException(wex, false, out wexStatusCode);

                        // 403 and 401 are turned into the marker strings "Forbidden" and
                        // "Unauthorized" so IsSessionBrokenAndNeedReEstablish can decide to loop
                        // and re-establish the session. Any other status rethrows the original
                        // WebException.
                        if (wexStatusCode == HttpStatusCode.Forbidden)
                            response = "Forbidden";
                        else if (wexStatusCode == HttpStatusCode.Unauthorized)
                            response = "Unauthorized";
                        else
                            throw;
                    }
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(response, "count", responseUri));

            // Reached only once the session check reports the session as healthy.
            PerformDelegatedAction(args);
        }

        /// <summary>
        /// GETs the session-refresh endpoint with the XMLHttpRequest headers and returns the body;
        /// the response URI is discarded. History paging calls it after every page to keep long
        /// downloads alive.
        /// </summary>
        protected override string PingSession()
        {
            string responseUri = "";
            HttpWebRequest request = CreateJsonGET(GetBASEURL() + "/rest/common/refreshSession");
            CreateXMLHttpRequest(request);
            return DoGET(request, out responseUri);
        }

        /// <summary>
        /// Opens the accounts page using the struts token and scrapes two REST tokens from its
        /// inline tokensMap script. It posts the list configuration to learn the page count. For
        /// each page it fetches the account rows and that page's async balance data, and it merges
        /// both into running arrays. The merged arrays go to the JSON parser; the raw text goes
        /// along only for error messages.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            HttpWebRequest request = null;
            string requestString = "";
            string responseString = "";
            string responseString2 = "";
            string responseUri = "";

            responseString = DoGET(GetBASEURL() + "/main/navigate.do?to=accountFinance&org.apache.struts.taglib.html.TOKEN=" + _htmlToken, out responseUri);
            TrackHiddenFields(responseString);

            string restTokenAccountList = "";
            string restTokenAccountPage = "";

            Match m = null;

            // Captures the alphanumeric token in tokensMap['account-list-config'] = '...'.
            // IgnoreCase lets upper-case letters match too. If the token is missing, the exception
            // carries the whole page body.
            m = Regex.Match(responseString, @"tokensMap\['account-list-config'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                restTokenAccountList = m.Groups["restToken"].Value;
            else
                ThrowException("Brak parametru 'account-list-config'" + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            m = Regex.Match(responseString, @"tokensMap\['account-list-page'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                restTokenAccountPage = m.Groups["restToken"].Value;
            else
                ThrowException("Brak parametru 'account-list-page'" + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            // Doubled braces become literal JSON braces and {200} inserts the number, so the body
            // asks for up to 200 rows per page with no filter or sorting.
            requestString = $"{{\"filter\": {{}},\"refresh\": false,\"forceDefaultFilter\": false,\"characterPagingData\": {{}}, \"sortField\": {{\"orderByColumn\": null, \"ascending\": null}}, \"numberOfRows\": {200}}}";
            request = CreateJsonPOST(string.Format("{0}/rest/account/list/config?account-list-config={1}&nc={2}", GetBASEURL(), restTokenAccountList, GetEpochDate()));
            request.ContentType = "application/json";
            responseString = DoPOST(request, requestString, out responseUri);
            // pageCount drives the loop below. For example, a reported pageCount of 3 fetches
            // pages 0, 1 and 2. A pageCount of 0 fetches nothing, and the parser then reports that
            // no accounts were found.
            int pageCount = JObject.Parse(responseString)["listPageInfo"]["pageCount"].Value<int>();

            // Cleared so that a 401 on the first page does not show the configuration response as
            // its data.
            responseString = "";
            JArray jAAccounts = new JArray();
            JArray jAAsyncData = new JArray();

            for (int sP = 0; sP < pageCount; sP++)
            {
                requestString = $"{{\"pageNo\": {sP},\"pageSelectedKeys\": [],\"clearList\": false,\"unselectErrorRows\": false}}";
                request = CreateJsonPOST(string.Format("{0}/rest/account/list/page?account-list-page={1}&nc={2}", GetBASEURL(), restTokenAccountPage, GetEpochDate()));
                request.ContentType = "application/json";
                try
                {
                    responseString = DoPOST(request, requestString, out responseUri);

                    // The server may return a new page token in the "account-list-page" header,
                    // and the next page request uses it. If the header is absent, the previous
                    // token is reused.
                    if (_lastResponseHeaders["account-list-page"] != null)
                        restTokenAccountPage = _lastResponseHeaders["account-list-page"];
                }
                catch (WebException wex)
                {
                    HttpStatusCode wexStatusCode = HttpStatusCode.OK;
                    string errorMsg = HandleWebException(wex, true, out wexStatusCode);
                    // Only 401 becomes a descriptive error naming the page number; other web
                    // errors are rethrown unchanged.
                    if (wexStatusCode == HttpStatusCode.Unauthorized)
                    {
                        ThrowException(string.Format("Błąd odczytu listy rachunków (401 Unauthorized) strona: {0}." + Environment.NewLine + "{1}" + Environment.NewLine + "Dane:" + Environment.NewLine + "{2}", sP, errorMsg, responseString));
                    }
                    else
                        throw;
                }

                // JArray.Merge appends by default, so rows from all pages accumulate in fetch
                // order.
                jAAccounts.Merge(JObject.Parse(responseString)["list"].Value<JArray>());

                requestString = "";
                // The async data endpoint is addressed by page number instead of a token and gets
                // an empty body.
                request = CreateJsonPOST(string.Format("{0}/rest/account/list/pageAsyncData?pageNo={1}&nc={2}", GetBASEURL(), sP, GetEpochDate()));
                request.ContentType = "application/json";

                try
                {
                    responseString2 = DoPOST(request, requestString, out responseUri);
                }
                catch (WebException wex)
                {
                    HttpStatusCode wexStatusCode = HttpStatusCode.OK;
                    string errorMsg = HandleWebException(wex, true, out wexStatusCode);
                    if (wexStatusCode == HttpStatusCode.Unauthorized)
                    {
                        ThrowException(string.Format("Błąd odczytu listy rachunków i dostępnych środków (401 Unauthorized) strona: {0}." + Environment.NewLine + "{1}" + Environment.NewLine + "Dane:" + Environment.NewLine + "{2}", sP, errorMsg, responseString2));
                    }
                    else
                        throw;
                }

                // This response is a top-level array, whereas the list page wraps its rows in an
                // object under "list".
                jAAsyncData.Merge(JArray.Parse(responseString2));
            }

            // Only the last page's two bodies are joined into the text used by error messages;
            // parsing uses the merged arrays.
            PerformGetAccountDetailsImplementationJSON(a, responseString + Environment.NewLine + responseString2, jAAccounts, jAAsyncData, onlyTags);
        }

        /// <summary>
        /// With onlyTags it refills _accountsTags from every row. Otherwise it builds an
        /// AccountBase per row and raises OnAccountProcessed: for every row when a is null, or only
        /// for the row whose number equals a.AccountNumber. Any exception inside the loop is
        /// rewrapped with the raw text, for example a missing key, a bad number, a duplicate tag or
        /// two async rows sharing a key. Afterwards it throws if a was requested but not seen, or
        /// if there were no rows at all.
        /// </summary>
        private void PerformGetAccountDetailsImplementationJSON(IAccount.IAccount a, string jsonString, JArray jAAccounts, JArray jAAsyncData, bool onlyTags)
        {
            bool accountsFound = false;
            bool accountSelectedFound = false;
            string responseString = jsonString;

            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }
            }

            try
            {
                // Parse JSON:
                for (int i = 0; i < jAAccounts.Count; i++)
                {
                    // Set as soon as any row exists, before that row's fields are read.
                    accountsFound = true;

                    JObject jOA = (JObject)jAAccounts[i];                        

                    string accountKey = jOA["key"].Value<string>();
                    string accountNo = jOA["accountNo"].Value<string>();

                    // Finds the async row with the same key. SingleOrDefault throws if two async
                    // rows share the key. When none matches, the list row stands in for it, so the
                    // second set of checks below re-reads the same values.
                    JObject jOAA = jAAsyncData.Children<JObject>().Where(w => w["key"].Value<string>() == accountKey).SingleOrDefault();
                    if (jOAA == null)
                        jOAA = jOA;

                    // Compared exactly as the server sends the number, without removing spaces
                    // (unlike the HTML parser).
                    if (a != null && accountNo == a.AccountNumber)
                        accountSelectedFound = true;

                    if (onlyTags)
                    {
                        lock (_accountsTags)
                        {
                            _accountsTags.Add(accountNo, accountKey);
                        }
                    }
                    else
                    {
                        string accountAlias = jOA["alias"].Value<string>();
                        decimal accountBalance = 0.0m;
                        // A numeric token is taken directly, and a null numeric value becomes 0. A
                        // non-empty string has its spaces removed by RemoveSpaces and is parsed
                        // with nfPL; for example "1 234,56" becomes "1234,56" before parsing. A
                        // missing, null or empty value leaves the balance at 0.
                        if (jOA["currentBalance"] != null && jOA["currentBalance"].Type != JTokenType.Null)
                        {
                            if (jOA["currentBalance"].Type == JTokenType.Float || jOA["currentBalance"].Type == JTokenType.Integer)
                                accountBalance = jOA["currentBalance"].Value<decimal?>() ?? 0.0m;
                            else if (jOA["currentBalance"].Type == JTokenType.String && !string.IsNullOrEmpty(jOA["currentBalance"].Value<string>()))
                                accountBalance = decimal.Parse(jOA["currentBalance"].Value<string>().RemoveSpaces(), nfPL);
                        }
                        // When the async row carries a balance, it overrides the value taken from
                        // the list row.
                        if (jOAA["currentBalance"] != null && jOAA["currentBalance"].Type != JTokenType.Null)
                        {
                            if (jOAA["currentBalance"].Type == JTokenType.Float || jOAA["currentBalance"].Type == JTokenType.Integer)
                                accountBalance = jOAA["currentBalance"].Value<decimal?>() ?? 0.0m;
                            else if (jOAA["currentBalance"].Type == JTokenType.String && !string.IsNullOrEmpty(jOAA["currentBalance"].Value<string>()))
                                accountBalance = decimal.Parse(jOAA["currentBalance"].Value<string>().RemoveSpaces(), nfPL);
                        }
                        decimal accountAvailFunds = 0.0m;
                        if (jOA["availableFunds"] != null && jOA["availableFunds"].Type != JTokenType.Null)
                        {
                            if (jOA["availableFunds"].Type == JTokenType.Float || jOA["availableFunds"].Type == JTokenType.Integer)
                                accountAvailFunds = jOA["availableFunds"].Value<decimal?>() ?? 0.0m;
                            else if (jOA["availableFunds"].Type == JTokenType.String && !string.IsNullOrEmpty(jOA["availableFunds"].Value<string>()))
                                accountAvailFunds = decimal.Parse(jOA["availableFunds"].Value<string>().RemoveSpaces(), nfPL);
                        }
                        else
                        {
                            // Without an availableFunds value in the list row, available funds
                            // start out equal to the balance.
                            accountAvailFunds = accountBalance;
                        }
                        // The async row decides the final value: its availableFunds wins when
                        // present, otherwise available funds are reset to the balance. For
                        // example, list availableFunds 100, no async availableFunds and balance 80
                        // give 80.
                        if (jOAA["availableFunds"] != null && jOAA["availableFunds"].Type != JTokenType.Null)
                        {
                            if (jOAA["availableFunds"].Type == JTokenType.Float || jOAA["availableFunds"].Type == JTokenType.Integer)
                                accountAvailFunds = jOAA["availableFunds"].Value<decimal?>() ?? 0.0m;
                            else if (jOAA["availableFunds"].Type == JTokenType.String && !string.IsNullOrEmpty(jOAA["availableFunds"].Value<string>()))
                                accountAvailFunds = decimal.Parse(jOAA["availableFunds"].Value<string>().RemoveSpaces(), nfPL);
                        }
                        else
                        {
                            accountAvailFunds = accountBalance;
                        }
                        // Upper-cased, so "pln" and "PLN" give the same currency code. A missing
                        // currencyCode throws and is rewrapped below.
                        string accountCurrency = jOA["currencyCode"].Value<string>().ToUpper();

                        AccountBase curAccount = new AccountBase(this.BankInstitution, accountNo, accountAlias, accountBalance, accountAvailFunds, accountCurrency);
                        // With a given account, only the matching row is reported, though every
                        // row is still parsed.
                        if ((a == null) || (curAccount.AccountNumber == a.AccountNumber))
                            OnAccountProcessed(new AccountProcessedEA(curAccount));
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + "." + Environment.NewLine + "Dane:" + Environment.NewLine + jsonString);
            }

            // These checks run after the loop, so they apply in both the tag-only and the full
            // mode.
            if (!accountSelectedFound && (a != null))
                ThrowException("Nie odnaleziono rachunku użytkownika '" + this.UserContext + "': " + a.AccountNumber + "." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            if (!accountsFound)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + this.UserContext + "'." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);
        }

        /// <summary>
        /// Parses the account table from HTML. It keeps the text between the last
        /// "&gt;Aktualizacja&lt;" marker and "Liczba rachunków". It then repeatedly cuts out one
        /// row block, from one "eko-column-accountNo_alias" cell up to the next one, and
        /// regex-matches that block for number, currency, tag and balance. Each block is removed
        /// until none remain. Its results match the JSON parser's: either tags are refilled or
        /// account events are raised, followed by the same found/not-found checks.
        /// </summary>
        private void PerformGetAccountDetailsImplementationHTML(IAccount.IAccount a, string responseString, bool onlyTags)
        {
            bool accountsFound = false;
            bool accountSelectedFound = false;
            string responseString2 = responseString;

            // If either marker is absent, that end of the page is left uncut.
            int lastUpdatePos = responseString.LastIndexOf(">Aktualizacja<");
            if (lastUpdatePos != -1)
                responseString = responseString.Substring(lastUpdatePos);

            int endPos = responseString.IndexOf("Liczba rachunków");
            if (endPos != -1)
                responseString = responseString.Substring(0, endPos);

            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }
            }

            int longStartPos = -1;
            do
            {
                longStartPos = responseString.IndexOf(@"eko-column-accountNo_alias");
                if (longStartPos == -1)
                    break;

                // The block length runs to the next marker, or to the end of the text for the last
                // row. For example, markers at 100 and 400 give a 300-character block starting at
                // 100.
                string responseStringA = responseString.Substring(longStartPos, responseString.IndexOf(@"eko-column-accountNo_alias", longStartPos + 1) == -1 ? responseString.Length - longStartPos : responseString.IndexOf("eko-column-accountNo_alias", longStartPos + 1) - longStartPos);
                string responseStringB = responseStringA.Substring(responseStringA.IndexOf(@"eko-column-accountNo_alias"));

                // Singleline lets .* cross line breaks. accountNo is digits and spaces after a
                // '>', and the currency is three capital letters in the currencyCode cell. The tag
                // is the first quoted number passed to runEkoGenericRowAction. The balance may be
                // wrapped in one span element.
                Match m = Regex.Match(responseStringB, @">(?<accountNo>[\d ]+).*" + @"eko-column-currencyCode"">\s*(?<accountCurrency>[A-Z]{3})\s*</td>" + @".*runEkoGenericRowAction\('(?<accountTag>\d+)', '\d+', this\)" + @".*eko-column-currentBalance"">\s*(<span [^<>]+>){0,1}(?<currentBalance>[^<>]+)(</span>){0,1}\s*</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                {
                    accountsFound = true;

                    // Spaces are removed so that a displayed "12 3456" matches the stored number
                    // "123456".
                    string accountNo = m.Groups["accountNo"].Value.RemoveSpaces();
                    if ((a != null) && (accountNo == a.AccountNumber))
                        accountSelectedFound = true;

                    // tag rachunku
                    string accountTag = m.Groups["accountTag"].Value;
                    if (onlyTags)
                    {
                        lock (_accountsTags)
                        {
                            _accountsTags.Add(accountNo, accountTag);
                        }
                    }
                    else
                    {
                        decimal accountCurrentBalance = new decimal(0.0);
                        decimal accountDostepneSrodki = new decimal(0.0);
                        try
                        {
                            string currentBalanceString = m.Groups["currentBalance"].Value.RemoveSpaces().Trim();
                            // An empty balance cell counts as zero.
                            if (currentBalanceString == "")
                                currentBalanceString = "0,00";

                            accountCurrentBalance = decimal.Parse(currentBalanceString, nfPL);

                            string dostepneString = m.Groups["dostepne"].Value.RemoveSpaces().Trim();
                            // When the available-funds text is empty, the balance text is used for
                            // it as well.
                            if (dostepneString == "")
                                dostepneString = currentBalanceString;

                            accountDostepneSrodki = decimal.Parse(dostepneString, nfPL);
                        }
                        catch (FormatException)
                        {
                            // Only FormatException is translated here; other exceptions propagate
                            // unchanged.
                            ThrowException("Błędny format salda / dostępnych środków na rachunku." + Environment.NewLine + "Dane:" + Environment.NewLine + responseStringB);
                        }

                        string accountCurrency = m.Groups["accountCurrency"].Value.Trim().ToUpper();

                        AccountBase curAccount = new AccountBase(this.BankInstitution, accountNo, "", accountCurrentBalance, accountDostepneSrodki, accountCurrency);

                        if ((a == null) || (curAccount.AccountNumber == a.AccountNumber))
                            OnAccountProcessed(new AccountProcessedEA(curAccount));
                    }
                }

                // The block is removed even when the regex did not match, so the next IndexOf
                // always moves past it and the loop ends.
                responseString = responseString.Remove(longStartPos, responseStringA.Length);
            } while (true);

            // The error messages use the untrimmed page kept in responseString2, because
            // responseString has been cut down by this point.
            if (!accountSelectedFound && (a != null))
                ThrowException("Nie odnaleziono rachunku użytkownika '" + this.UserContext + "': " + a.AccountNumber + "." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString2);

            if (!accountsFound)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + this.UserContext + "'." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString2);
        }

        // 84 days limit
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

            // Spans longer than 84 days are shortened by moving dateSince forward. For example, a
            // 120-day span becomes the 84 days ending at dateTo, while a span of exactly 84 days
            // is kept.
            if ((dateTo.Subtract(dateSince).TotalDays) > 84.0)
                dateSince = dateTo.AddDays(-84.0);
        }

        /// <summary>
        /// Uses the file-export path only when the provider configuration has ImportMode equal to
        /// "FILE" in any letter case. A missing configuration, a missing key or any other value
        /// selects the REST path.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            bool imFromFile = false;
            JObject configuration = GetSessionManagerProviderConfiguration();
            if ((configuration != null) && (configuration["ImportMode"] != null))
                if (configuration["ImportMode"].Value<string>().ToUpper() == "FILE")
                    imFromFile = true;

            if (imFromFile)
            {
                PerformGetAccountHistoryImplementationFromFile(account, dateSince, dateTo);
            }
            else
            {
                PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);
            }
        }

        /// <summary>
        /// Requires the account's key in _accountsTags. It posts getHistory to the form endpoint
        /// and scrapes four REST tokens from the page. filterOptions supplies the customer keys and
        /// two flags that can stop the import. Three set-up calls follow (default config, page 0,
        /// account options), each of which must return a new token in a header. A final config call
        /// carries the account key, the date range and 50 rows per page and reports the count and
        /// page count. The pages are then read in order, each transaction is parsed and reported,
        /// and the session is pinged after every page.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationFromJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;

            string 
                requestString = "",
                responseString = "";

            JObject jO = null;

            // The keys are filled only by an account listing run with onlyTags, which must
            // therefore precede any history import.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            requestString = "command=getHistory&screenWidth=&screenHeight=&selectedObject=&selectedItemKey=" + _accountsTags[account.AccountNumber] + "&org.apache.struts.taglib.html.TOKEN=" + _htmlToken;
            responseString = DoPOST(GetBASEURL() + "/account/submitEkoAccountList.do", requestString);
            TrackHiddenFields(responseString);

            // operHistoryListOptionsToken
            Match m = Regex.Match(responseString, @"tokensMap\['oper-history-list-options'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                ThrowException("Brak pola 'operHistoryListOptionsToken' w tokensMap." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            string operHistoryListOptionsToken = m.Groups["restToken"].Value;

            // operHistoryListConfigToken
            m = Regex.Match(responseString, @"tokensMap\['oper-history-list-config'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                ThrowException("Brak pola 'operHistoryListConfigToken' w tokensMap." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            string operHistoryListConfigToken = m.Groups["restToken"].Value;

            // operHistoryListPageToken
            m = Regex.Match(responseString, @"tokensMap\['oper-history-list-page'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                ThrowException("Brak pola 'operHistoryListPageToken' w tokensMap." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            string operHistoryListPageToken = m.Groups["restToken"].Value;

            // operHistoryAccountOptionsToken
            m = Regex.Match(responseString, @"tokensMap\['oper-history-account-options'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                ThrowException("Brak pola 'oper-history-account-options' w tokensMap." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            string operHistoryAccountOptionsToken = m.Groups["restToken"].Value;

            //filterOptions
            request = CreateJsonGET($"{GetBASEURL()}/rest/oper-history/filterOptions?oper-history-list-options={operHistoryListOptionsToken}&nc={GetEpochDate()}");
            // The REST calls send ORIGIN as the referer.
            CreateXMLHttpRequest(request, referer: ORIGIN);
            try
            {
                responseString = DoGET(request);
            }
            catch (WebException wex)
            {
                HttpStatusCode wexStatusCode = HttpStatusCode.OK;
                string errorMsg = HandleWebException(wex, true, out wexStatusCode);
                // Every web error here, whatever its status, becomes a generic history-download
                // error with the handler's message.
                ThrowException("Wystąpił błąd podczas pobierania historii operacji." + Environment.NewLine + "Dane:" + Environment.NewLine + errorMsg);
            }

            jO = JObject.Parse(responseString);

            JArray jACR = jO["customersList"].Value<JArray>();
            // The customer keys are reused in the account-options request and in the final filter.
            string[] customers = jACR.Select(s => s["key"].Value<string>()).ToArray();

            // The import stops with an error if the server offers no filtering or reports a
            // history limit.
            if (!jO["showFilterButton"].Value<bool>())
            {
                ThrowException("Brak opcji filtrowania operacji na rachunku.");
            }

            if (jO["limitOperHist"].Value<bool>())
            {
                ThrowException("Limit historii operacji.");
            }

            // A config call with an empty default filter. Only its response header token is
            // carried forward into later requests.
            jO = JObject.Parse("{\"filter\":{\"accounts\":[],\"dateRange\":null,\"trSide\":null,\"allowEmptyAccounts\":false,\"sys\":[]},\"refresh\":false,\"forceDefaultFilter\":false,\"sortField\":{\"orderByColumn\":null,\"ascending\":null},\"numberOfRows\":null}");
            requestString = jO.ToString(Formatting.None);
            request = CreateJsonPOST($"{GetBASEURL()}/rest/oper-history/config?oper-history-list-config={operHistoryListConfigToken}&nc={GetEpochDate()}");
            CreateXMLHttpRequest(request, referer: ORIGIN);
            responseString = DoPOST(request, requestString);

            // Unlike the account listing, a missing rotated token is fatal here, because the old
            // token would not be reused.
            if (_lastResponseHeaders["oper-history-list-config"] != null)
                operHistoryListConfigToken = _lastResponseHeaders["oper-history-list-config"];
            else
                ThrowException("Brak wartości 'oper-history-list-config' dla kolejnego zapytania.");

            jO = JObject.Parse(responseString);

            jO = JObject.Parse("{\"pageNo\":0,\"pageSelectedKeys\":[],\"clearList\":false,\"unselectErrorRows\":false}");
            requestString = jO.ToString(Formatting.None);
            request = CreateJsonPOST($"{GetBASEURL()}/rest/oper-history/page?oper-history-list-page={operHistoryListPageToken}&nc={GetEpochDate()}");
            CreateXMLHttpRequest(request, referer: ORIGIN);
            responseString = DoPOST(request, requestString);

            if (_lastResponseHeaders["oper-history-list-page"] != null)
                operHistoryListPageToken = _lastResponseHeaders["oper-history-list-page"];
            else
                ThrowException("Brak wartości 'oper-history-list-page' dla kolejnego zapytania.");

            jO = JObject.Parse("{\"limit\":300,\"searchText\":\"\",\"selectedKeys\":[],\"allowedAccounts\":\"browseHistory\",\"allContextAccounts\":false,\"globusCustomers\":[]}");
            // A JArray built from one string gives a one-element array holding the account key.
            jO["selectedKeys"] = new JArray(_accountsTags[account.AccountNumber]);
            jO["allContextAccounts"] = false;
            jO["globusCustomers"] = new JArray(customers);
            requestString = jO.ToString(Formatting.None);
            request = CreateJsonPOST($"{GetBASEURL()}/rest/oper-history/opeHistAccountsOptions?oper-history-account-options={operHistoryAccountOptionsToken}&nc={GetEpochDate()}");
            CreateXMLHttpRequest(request, referer: ORIGIN);
            responseString = DoPOST(request, requestString);

            if (_lastResponseHeaders["oper-history-account-options"] != null)
                operHistoryAccountOptionsToken = _lastResponseHeaders["oper-history-account-options"];
            else
                ThrowException("Brak wartości 'oper-history-account-options' dla kolejnego zapytania.");

            jO = JObject.Parse("{\"filter\":{\"customers\":null,\"accounts\":null,\"dateRange\":\"MANUAL\",\"dateRangeFrom\":null,\"dateRangeTo\":null,\"searchGroup\":\"OPERATION_HISTORY\",\"groupDropdownName\":\"operation-history\",\"allowEmptyAccounts\":true,\"splitPayment\":false,\"psd2api\":false,\"zus\":false},\"refresh\":false,\"forceDefaultFilter\":false,\"sortField\":{\"orderByColumn\":null,\"ascending\":null},\"numberOfRows\":\"50\"}");
            // An empty customers array is the default, replaced by the customer keys only when
            // filterOptions listed any.
            jO["filter"]["customers"] = new JArray();
            if (jACR.Count > 0)
                jO["filter"]["customers"] = new JArray(customers);
            jO["filter"]["accounts"] = new JArray(_accountsTags[account.AccountNumber]);
            // Both range ends use FormatExt's "d.M.y" form, the same format as in the file-export
            // requests.
            jO["filter"]["dateRangeFrom"] = FormatExt.DateTimeToString(dateSince, "d.M.y", true);
            jO["filter"]["dateRangeTo"] = FormatExt.DateTimeToString(dateTo, "d.M.y", true);
            // The page size is sent as the string "50", matching the template's type for
            // numberOfRows.
            jO["numberOfRows"] = 50.ToString();

            requestString = jO.ToString(Formatting.None);
            request = CreateJsonPOST($"{GetBASEURL()}/rest/oper-history/config?oper-history-list-config={operHistoryListConfigToken}&nc={GetEpochDate()}");
            CreateXMLHttpRequest(request, referer: ORIGIN);
            responseString = DoPOST(request, requestString);

            if (_lastResponseHeaders["oper-history-list-config"] != null)
                operHistoryListConfigToken = _lastResponseHeaders["oper-history-list-config"];
            else
                ThrowException("Brak wartości 'oper-history-list-config' dla kolejnego zapytania.");

            jO = JObject.Parse(responseString);

            // Both totals come from this config response. For example, count 120 with pageCount 3
            // means pages 0, 1 and 2 are read.
            int totalCount = jO["listPageInfo"]["count"].Value<int>();
            int totalPageCount = jO["listPageInfo"]["pageCount"].Value<int>();

            // A count of zero sends no page requests and raises no transaction events.
            if (totalCount > 0)
            {
                bool startProcessing = false;
                int currentPageCount = 0;

                do
                {
                    startProcessing = false;

                    jO = JObject.Parse("{\"pageNo\":0,\"pageSelectedKeys\":[],\"clearList\":false,\"unselectErrorRows\":false}");
                    // Only the page number changes between iterations; the page token comes from
                    // the previous response header.
                    jO["pageNo"] = currentPageCount;
                    requestString = jO.ToString(Formatting.None);

                    request = CreateJsonPOST($"{GetBASEURL()}/rest/oper-history/page?oper-history-list-page={operHistoryListPageToken}&nc={GetEpochDate()}");
                    CreateXMLHttpRequest(request, referer: ORIGIN);
                    responseString = DoPOST(request, requestString);

                    if (_lastResponseHeaders["oper-history-list-page"] != null)
                        operHistoryListPageToken = _lastResponseHeaders["oper-history-list-page"];
                    else
                        ThrowException("Brak wartości 'oper-history-list-page' dla kolejnego zapytania.");

                    jO = JObject.Parse(responseString);

                    JArray jAOT = jO["list"].Value<JArray>();
                    foreach (JObject jOT in jAOT)
                    {
                        ITransaction.TransactionBase curTransaction = ParseTransaction(jOT);

                        OnTransactionProccesed(new TransactionProcessedEA(account, curTransaction), null);
                    }

                    // Paging continues only while the page had rows and it was not the last page.
                    // With totalPageCount 3, reading page 2 gives 2 < 2, which is false, so paging
                    // stops. An empty page stops it early.
                    if ((jAOT.Count > 0) && (currentPageCount < (totalPageCount - 1)))
                    {
                        currentPageCount++;
                        startProcessing = true;
                    }

                    // Pinging after every page keeps the server session alive through long
                    // multi-page downloads.
                    PingSession();
                }
                while (startProcessing);
            }
        }

        /// <summary>
        /// Maps one JSON history row to a TransactionBase. Both dates must be in "dd.MM.yyyy" form.
        /// Balance, contractor, contractor account and description are optional. Any failure, such
        /// as a missing id or amount or a malformed date, is rewrapped together with the row's
        /// JSON.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jOT)
        {
            ITransaction.TransactionBase transactionBase = null;

            try
            {
                // id
                string transactionNo = jOT["id"].Value<String>();
                // bigDecimalAmount
                decimal amount = jOT["bigDecimalAmount"].Value<Decimal>();
                // operDate
                DateTime transactionDate = DateTime.ParseExact(jOT["operDate"].Value<String>(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
                // accountDate
                DateTime bookingDate = DateTime.ParseExact(jOT["accountDate"].Value<String>(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
                // The balance stays 0 when the field is absent or empty.
                decimal balance = new decimal(0.0d);

                if (jOT["balance"] != null)
                {
                    // Read as text, with spaces removed by RemoveSpaces, then parsed with nfPL;
                    // for example "1 000,00" becomes "1000,00" before parsing.
                    string balanceString = (jOT["balance"].Value<String>() ?? "").RemoveSpaces();
                    if (!string.IsNullOrEmpty(balanceString))
                        balance = Decimal.Parse(balanceString, nfPL);
                }

                string partner = "";
                if ((jOT["contractor"] != null) && (jOT["contractor"].Type != JTokenType.Null))
                    partner = jOT["contractor"].Value<String>() ?? "";

                string partnerAccNo = "";
                if ((jOT["contractorAccNo"] != null) && (jOT["contractorAccNo"].Type != JTokenType.Null))
                    partnerAccNo = jOT["contractorAccNo"].Value<String>() ?? "";

                string description = "";
                if ((jOT["desc"] != null) && (jOT["desc"].Type != JTokenType.Null))
                    description = jOT["desc"].Value<String>() ?? "";

                // Matches a description starting /VAT/…/IDC/…/INV/…/TXT/. The lazy form stops at
                // the first /TXT/ so that the free text after it is untouched, and without /TXT/
                // the second form takes everything after /INV/. Spaces are then removed only from
                // the matched part. For example, "/VAT/23,00/IDC/123 456/INV/FV 1/TXT/for goods"
                // becomes "/VAT/23,00/IDC/123456/INV/FV1/TXT/for goods".
                Match mA = Regex.Match(description, @"^/VAT/[^/]+/IDC/[^/]+/INV/.+?/TXT/");
                if (!mA.Success)
                    mA = Regex.Match(description, @"^/VAT/[^/]+/IDC/[^/]+/INV/.+");

                if (mA.Success)
                    description = description.Replace(mA.Value, mA.Value.Replace(" ", ""));

                string transactionType = jOT["txType"].Value<String>();
                string transactionDescription = "";
                // The combined text is partner, then the partner account and the description, each
                // on a new line. Trim drops the leading newline when the partner is empty, so an
                // account-only entry does not start with a blank line.
                if (!string.IsNullOrEmpty(partner))
                    transactionDescription += partner;

                if (!string.IsNullOrEmpty(partnerAccNo))
                    transactionDescription += Environment.NewLine + partnerAccNo;

                if (!string.IsNullOrEmpty(description))
                    transactionDescription += Environment.NewLine + description;

                transactionDescription = transactionDescription.Trim();

                // The argument order matches the file-import path, which builds transactions with
                // the same constructor.
                transactionBase = new TransactionBase(transactionNo, transactionDate, bookingDate, amount, balance, transactionType, transactionDescription, partner, description, partnerAccNo);
            }
            catch (Exception ex)
            {
                ThrowException("Błąd parsowania operacji: " + ex.Message + Environment.NewLine + "Dane:" + Environment.NewLine + jOT.ToString());
            }

            return transactionBase;
        }

        /// <summary>
        /// Drives the older form-based export. It opens the account history, applies a date filter
        /// and starts an export. It polls every five seconds until the server stops reporting the
        /// export as running, downloads the file with a code-page-852 or configured encoding and
        /// passes it to the pipe-separated CSV importer. One event is raised per imported
        /// transaction.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationFromFile(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;

            string requestString = "";
            string responseString = "";
            string responseUri = "";

            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            // The screen size sent with every form post is fixed at 1920x1080.
            requestString = @"org.apache.struts.taglib.html.TOKEN=" + this._htmlToken + @"&tab=&command=getHistory&screenWidth=1920&screenHeight=1080&selectedObject=&filter.globusCustomers.selectedKeys=&filter.accountNo=&filter.currencyTypes.selectedKeys=&filter.markerTypes.selectedKeys=&selectedItemKey=" + _accountsTags[account.AccountNumber] + @"&pager.page=0&pager.newPage=0&filter.orderByColumn=accountNo&filter.orderByAscending=true&pagerOffset=0&undefined=";
            responseString = DoPOST(GetBASEURL() + "/account/submitAccountList.do", requestString);
            TrackHiddenFields(responseString);

            // Wykrywanie nowej wersji CompanyNET

            Match mNewVers = Regex.Match(responseString, @"tokensMap\['oper-history-list-config'\]\s*=\s*'(?<restToken>[a-z0-9]+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // A page carrying the REST history tokens is refused here; the REST history path is
            // the one that reads those tokens.
            if (mNewVers.Success)
                ThrowException("Wykryto nową wersję systemu mBank CompanyNet. Wymagana jest zmiana konfiguracji rachunku.");

            if (responseString.Contains("Przejściowy problem aplikacji"))
                ThrowException("Wystąpił przejściowy problem aplikacji - spróbuj później." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            // The page must contain the dateFrom filter field before the filter is posted.
            if (!responseString.Contains("dateFrom"))
                ThrowException("Brak elementu filtru: 'dateFrom'." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            // The filter and history date fields both carry dateSince and dateTo, while the
            // current-period fields carry today's date.
            requestString = $@"org.apache.struts.taglib.html.TOKEN={_htmlToken}&command=applyFilter&screenWidth=1920&screenHeight=1080&selectedObject=&filter.accountType=&filter.accounts.selectedKey={_accountsTags[account.AccountNumber]}&filter.actualHistoryPeriod=history&filter.dateFrom={FormatExt.DateTimeToString(dateSince, "d.M.y", true)}&filter.dateTo={FormatExt.DateTimeToString(dateTo, "d.M.y", true)}&filter.amountFrom=&filter.amountTo=&filter.transactionType=&filter.transactionDescription=&filter.customerReferences=&filter.transactionCode=&filter.contractorName=&defaultHistoryDates.currentDateFrom={FormatExt.DateTimeToString((DateTime)DateTime.Today, "d.M.y", true)}&defaultHistoryDates.currentDateTo={FormatExt.DateTimeToString((DateTime)DateTime.Today, "d.M.y", true)}&defaultHistoryDates.historyDateFrom={FormatExt.DateTimeToString(dateSince, "d.M.y", true)}&defaultHistoryDates.historyDateTo={FormatExt.DateTimeToString(dateTo, "d.M.y", true)}&selectedItemKey=&pager.page=0&pager.newPage=0&filter.orderByColumn=enterDate&filter.orderByAscending=true&pagerOffset=0&undefined=";
            responseString = DoPOST(GetBASEURL() + "/account/submitAccountHistory.do", requestString);
            TrackHiddenFields(responseString);

            if (!responseString.Contains("dateFrom"))
                ThrowException("Brak elementu filtru: 'dateFrom' (2)." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);

            // Same form fields with command exportCurrent; the export covers the filter applied by
            // the previous post.
            requestString = $@"org.apache.struts.taglib.html.TOKEN={_htmlToken}&command=exportCurrent&screenWidth=1920&screenHeight=1080&selectedObject=&filter.accountType=&filter.accounts.selectedKey={_accountsTags[account.AccountNumber]}&filter.actualHistoryPeriod=history&filter.dateFrom={FormatExt.DateTimeToString(dateSince, "d.M.y", true)}&filter.dateTo={FormatExt.DateTimeToString(dateTo, "d.M.y", true)}&filter.amountFrom=&filter.amountTo=&filter.transactionType=&filter.transactionDescription=&filter.customerReferences=&filter.transactionCode=&filter.contractorName=&defaultHistoryDates.currentDateFrom={FormatExt.DateTimeToString((DateTime)DateTime.Today, "d.M.y", true)}&defaultHistoryDates.currentDateTo={FormatExt.DateTimeToString((DateTime)DateTime.Today, "d.M.y", true)}&defaultHistoryDates.historyDateFrom={FormatExt.DateTimeToString(dateSince, "d.M.y", true)}&defaultHistoryDates.historyDateTo={FormatExt.DateTimeToString(dateTo, "d.M.y", true)}&selectedItemKey=&pager.page=0&pager.newPage=0&filter.orderByColumn=enterDate&filter.orderByAscending=true&pagerOffset=0&undefined=";
            responseString = DoPOST(GetBASEURL() + "/account/submitAccountHistory.do", requestString);
            TrackHiddenFields(responseString);

            // Asks for the export in Cp852, which is the same code page as the default ibm852
            // decoding used for the download.
            requestString = $@"org.apache.struts.taglib.html.TOKEN={_htmlToken}&command=processExport&screenWidth=1920&screenHeight=1080&selectedObject=&filename=historia.dat&encoding.selectedKeys=Cp852&commandlist=processExport";
            responseString = DoPOST(GetBASEURL() + "/account/submitExportAccountHistory.do", requestString);
            TrackHiddenFields(responseString);

            int oczekujeAleZyje = 0;

            do
            {
                // Each pass waits five seconds before checking. The 61st check raises the timeout
                // error, so waiting ends after roughly five minutes.
                SlowDown(5000);
                requestString = $@"org.apache.struts.taglib.html.TOKEN={_htmlToken}&command=checkInvocation&screenWidth=1920&screenHeight=1080&selectedObject=&autoRefresh=on";
                responseString = DoPOST(GetBASEURL() + "/main/serviceInvocation.do", requestString);
                TrackHiddenFields(responseString);

                oczekujeAleZyje++;
                if (oczekujeAleZyje > 60)
                    ThrowException("Generowanie danych trwało zbyt długo..." + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);
            } while (responseString.Contains("Trwa wykonywanie akcji..."));

            Encoding importEncoding = Encoding.GetEncoding("ibm852");
            JObject configuration = GetSessionManagerProviderConfiguration();
            // An ImportEncoding entry in the provider configuration replaces the ibm852 default
            // for decoding the download.
            if ((configuration != null) && (configuration["ImportEncoding"] != null))
                importEncoding = Encoding.GetEncoding(configuration["ImportEncoding"].Value<string>());

            request = CreateGET(GetBASEURL() + "/account/exportAccountHistoryDownload.do?command=download&FileNumber=0");
            responseString = DoGET(request, out responseUri, importEncoding);

            // An empty download produces no transactions and no error.
            if (responseString.Length > 0)
            {
                IFileImporter importer = ImporterTools.GetFileImporterInstance(typeof(ImportCSVmBankCompanyNetPipe));
                importer.Prepare(responseString, importEncoding);

                ITransaction.ITransaction tI = null;

                int cnt = 0;
                // Reads transactions until the importer returns null, copying each one into a
                // TransactionBase and reporting it for the requested account.
                do
                {
                    cnt++;
                    tI = importer.GetNextTransaction();

                    if (tI != null)
                    {
                        ITransaction.TransactionBase t = new ITransaction.TransactionBase(tI.TransactionRefNumber, tI.TransactionOperationDate, tI.TransactionBookingDate, tI.TransactionAmount, tI.TransactionBalance, tI.TransactionType, tI.TransactionDescription, tI.TransactionPartnerName, tI.TransactionPaymentDetails, tI.TransactionPartnerAccountNo);
                        OnTransactionProccesed(new TransactionProcessedEA(account, t), null);
                    }
                }
                while (tI != null);
            }
        }
    }
}
