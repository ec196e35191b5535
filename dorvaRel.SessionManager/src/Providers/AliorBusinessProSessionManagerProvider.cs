/*
 * Automates the bank's corporate web portal to refresh a login session, list the user's accounts
 * with their balances, and download operation history for one account. A refresh walks the
 * portal's start pages and repeats until the base class no longer reports a broken session. An
 * account-details pass with onlyTags set fills a map from account number to portal account id, and
 * every history method later reads that map. History is fetched either from the paged JSON service
 * or from an exported CSV file, chosen by the provider configuration. Each history path ends by
 * sending the portal back to the accounts list view.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Overrides the refresh, account and history hooks of AliorBusinessProSessionManager. It
    /// shares session state with the base class: the form token _htmlToken, the page id _p_own_id
    /// and the hidden fields that TrackHiddenFieldsValues records from each HTML response.
    /// </summary>
    public class AliorBusinessProSessionManagerProvider : AliorBusinessProSessionManager, ISessionManagerAccounts, ISessionManager
    {
        #region private and protected fields declarations

        /// <summary>
        /// Maps account number to the portal's account id (the JSON "id"). The three history
        /// methods need it for the selectedAccounts, accounts and s1 form fields. Only an onlyTags
        /// details pass fills it, and that pass clears it first. The lock guards both the Clear and
        /// each Add.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        #endregion private and protected fields declarations

        #region Constructors & Destructors

        public AliorBusinessProSessionManagerProvider()
        {
            // Sets the earliest date that may be asked for as account history to 1 January 2000.
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        #endregion Constructors & Destructors

        #region ISessionManager implementation

        // throws an exception if failed and optionally fires events   
        // onAccountProcessed and onConnectionStatusChanged
        protected override void PerformRefreshImplementation(DelegateParamsBase? args)
        {
            // Both values carry over between loop passes. If authorization has failed or a
            // critical exception has occurred, no request runs, and
            // IsSessionBrokenAndNeedReEstablish sees the values from the last pass, or empty
            // strings on the first pass.
            string result = "";
            string nextPageURI = "";

            do
            {
                // fresh new session (can be relevant especialy to screen resolution & page display scaling)
                if (!OpenNewSessionIfNeeded()) return;

                // Sends no requests once authorization has failed or a critical exception has
                // occurred. The loop condition then decides whether to retry.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    string requestData = "";

                    // Heartbeat, then the session timeout as both POST and GET, then changeView.
                    // This sequence keeps the server session alive and asks where the portal wants
                    // to go next. Only the changeView response and its redirect are used
                    // afterwards.
                    result = DoPOST(@"https://bn.aliorbank.pl/corpo/heartbeat", requestData, out nextPageURI);
                    result = DoPOST(@"https://bn.aliorbank.pl/corpo/getSessionTimeout", requestData, out nextPageURI);
                    result = DoGET(@"https://bn.aliorbank.pl/corpo/getSessionTimeout?initParam=REFRESH&task=REFRESH");
                    result = DoGET(@"https://bn.aliorbank.pl/corpo/do/changeView", out nextPageURI);
                    // If changeView redirects to the finance start page, that page is opened
                    // directly. Otherwise, when the response is still the dashboard (it contains
                    // ">Pulpit<"), changeView is requested once more and its redirect is checked
                    // again.
                    if (nextPageURI.Contains("myFinance?open=true"))
                    {
                        result = DoGET(@"https://bn.aliorbank.pl/corpo/do/myFinance?open=true", out nextPageURI);
                    }
                    else
                    {
                        if (result.Contains(">Pulpit<"))
                        {
                            result = DoGET(@"https://bn.aliorbank.pl/corpo/do/changeView", out nextPageURI);
                        }
                        if (nextPageURI.Contains("myFinance?open=true"))
                        {
                            result = DoGET(@"https://bn.aliorbank.pl/corpo/do/myFinance?open=true", out nextPageURI);
                        }
                    }

                    // Records the hidden fields of the final page so the next form post carries a
                    // current token.
                    TrackHiddenFieldsValues(result);
                }
            } while (IsSessionBrokenAndNeedReEstablish(result, "refreshSession()", nextPageURI));

            // Runs only after the loop ends, on the last page fetched. GetContextList gets that
            // HTML, and the queued action in args runs only after that.
            GetContextList(result);

            PerformDelegatedAction(args);
        }

        /// <summary>
        /// Reaches the accounts list and returns the raw JSON text of the GET_ACCOUNT_LIST call.
        /// The JSON holds a "data" array read by PerformGetAccountDetailsImplementation. If the
        /// list page does not already embed the tableListService component, it navigates there
        /// first, and any step it cannot find is passed to ThrowException with the page content.
        /// </summary>
        private string GetAccountsCall()
        {
            // pobranie listy rachunków firmowych (post task with json response)
            HttpWebRequest? webRequest = null;

            string requestData = "";
            string nextPageURI = "";
            string result = "";

            // The direct GET may already show the table page. In that case all navigation below is
            // skipped and the table service is called at once.
            result = DoGET(@"https://bn.aliorbank.pl/corpo/do/accountsList?open=true", out nextPageURI);
            TrackHiddenFieldsValues(result);

            // This block runs only when the table component is missing. The page must contain a
            // p_own_id, or ThrowException is called with the URI and HTML. The account list is
            // then opened either from an openBook link or through the NAV_REDIRECT route.
            if (!result.Contains(@"/tableListService"))
            {
                // mamy przejść do listy - zlokalizować żądanie (p_own_id dla wybranego rachunku)
                Match match = Regex.Match(result, PATTERN_P_OWN_ID, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!match.Success)
                {
                    ThrowException("Brak parametru p_own_id dla listy rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + nextPageURI + "\r\n" + result);
                }

                string p_own_id = match.Groups["p_own_id"].Value;

                // The openBook link's argument, for example a value starting with "accountsList#",
                // is URL-encoded and sent as an OPEN_BOOK: task. The "%3A" in the literal is the
                // encoded colon.
                match = Regex.Match(result, @"openBook\(form, '(?<accountsListTag>accountsList#\S+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (match.Success)
                {
                    string accountsListTag = match.Groups["accountsListTag"].Value;
                    requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&task=OPEN_BOOK%3A" + UrlEncodeExt(accountsListTag);

                    result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/navigate", requestData, out nextPageURI);
                    TrackHiddenFieldsValues(result);
                }
                else
                {
                    // Fallback route. A NAV_REDIRECT to the accounts list is posted with the full
                    // set of empty navigation fields. The resulting page is then searched again
                    // for an openBook link. If that second search fails, no error is raised here,
                    // and the tableListService check further down decides.
                    match = Regex.Match(result, @"NAV_REDIRECT#accountsList\?open=true", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (match.Success)
                    {
                        requestData =
                            "org.apache.struts.taglib.html.TOKEN=" + _htmlToken +
                            "&task=" + UrlEncodeExt("NAV_REDIRECT#accountsList?open=true") +
                            "&methodName=" +
                            "&currPosition=0" +
                            "&chosenCoDocument=0" +
                            "&chosenAccount=" +
                            "&chosenDeposit=0" +
                            "&chosenCard=0" +
                            "&chosenTransfer=0" +
                            "&componentInstalled=false" +
                            "&sectionForSorting=" +
                            "&chosenMsgId=" +
                            "&selectedOperationType=" +
                            "&showInform=0" +
                            "";

                        result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/navigate", requestData, out nextPageURI);
                        TrackHiddenFieldsValues(result);

                        match = Regex.Match(result, @"openBook\(form, '(?<accountsListTag>accountsList#\S+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (match.Success)
                        {
                            string accountsListTag = match.Groups["accountsListTag"].Value;
                            requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&task=OPEN_BOOK%3A" + UrlEncodeExt(accountsListTag);

                            result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/navigate", requestData, out nextPageURI);
                            TrackHiddenFieldsValues(result);
                        }
                    }
                    else
                    {
                        ThrowException("Brak elementu 'accountList' dla listy rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + nextPageURI + "\r\n" + result);
                    }

                }

                // Follows a redirect from the last navigation post. An absolute https URI is used
                // as is. A relative one gets the host prefix, plus "corpo/do/" unless it already
                // contains "corpo/do". For example, "/accountsList?x=1" becomes host +
                // "corpo/do/accountsList?x=1", and "/corpo/do/x" becomes host + "corpo/do/x".
                if (!string.IsNullOrEmpty(nextPageURI))
                {
                    result = DoGET(nextPageURI.StartsWith("https") ? nextPageURI : (@"https://bn.aliorbank.pl/" + (nextPageURI.Contains("corpo/do") ? "" : @"corpo/do/") + nextPageURI.TrimStart('/')), out nextPageURI);
                }

                TrackHiddenFieldsValues(result);
            }

            string resultAccounts = "";

            // The accounts JSON is requested only when the final page embeds tableListService.
            // Otherwise ThrowException is called, and an empty string is returned if that call
            // returns.
            if (result.Contains(@"/tableListService"))
            {
                // accountsListService:
                try
                {
                    webRequest = CreatePOST(@"https://bn.aliorbank.pl/corpo/tableListService");
                    CreateXMLHttpRequest(webRequest, ORIGIN);
                    // Asks for page 1 with up to 100 accounts per page. No further pages are
                    // requested, so a user with more than 100 accounts gets only the first 100
                    // rows.
                    requestData = string.Format("task=GET_ACCOUNT_LIST&perPage={0}&sortBy=&sortOrder=&pageNumber={1}&ahsType=&showInBaseCurrency=false", 100, 1);
                    // An XMLHttpRequest-style POST decoded as UTF-8. The response body is the JSON
                    // text returned to the caller.
                    resultAccounts = DoPOST(webRequest, requestData, out nextPageURI, Encoding.UTF8);
                }
                catch (WebException ex)
                {
                    // A 401 response is turned into an error message that includes the exception
                    // text. Every other WebException is rethrown unchanged after
                    // HandleWebException has processed it.
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    result = HandleWebException(ex, true, out statusCode);
                    if (statusCode == HttpStatusCode.Unauthorized)
                    {
                        result = "Unauthorized";
                    }
                    else
                    {
                        throw;
                    }

                    ThrowException("Wystąpił błąd przy pobieraniu listy kont: " + ex.Message + " z kontekstu '" + UserContext + "'.\r\nDane:\r\n" + resultAccounts + "\r\n" + result);
                }
            }
            else
            {
                ThrowException("Brak komponentu 'tableListService' dla listy rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + nextPageURI + "\r\n" + result);
            }

            return resultAccounts;
        }

        /// <summary>
        /// Fetches the account list and works in one of two modes. With onlyTags it rebuilds
        /// _accountsTags and raises no events. Otherwise it builds an AccountBase for each record
        /// and raises OnAccountProcessed, either for every account when a is null or only for the
        /// account that matches a. In both modes it raises an error when a given account is missing
        /// or when the list is empty.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount? a, string refreshString, bool onlyTags)
        {
            var accounts = GetAccountsCall();

            bool foundAccounts = false;
            bool foundNeededAccount = false;
            // Keeps the raw JSON so that error messages can include the whole server answer.
            string jsonResultForDebugging = accounts;

            // The map is cleared before it is refilled, so accounts that have disappeared from the
            // portal leave no stale ids behind.
            if (onlyTags)
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }

            JObject recAccountListOperationHistory = JObject.Parse(accounts);
            // The "data" array must exist, because a missing key makes the cast fail with an
            // exception other than the handled FormatException.
            JArray recThreeBalancesDetails = (JArray)recAccountListOperationHistory["data"]!;
            foundAccounts = recThreeBalancesDetails.Count > 0;

            for (int i = 0; i < recThreeBalancesDetails.Count; i++)
            {
                JObject rec = (JObject)recThreeBalancesDetails[i]!;
                string accNum = rec["number"]!.Value<string>()!;

                // Account numbers are compared as exact strings. A number formatted differently
                // from the one in the JSON does not match.
                if ((a != null) && (accNum == a.AccountNumber))
                    foundNeededAccount = true;

                // first access - get accounts tags
                if (onlyTags)
                {
                    string accountTag = rec["id"]!.ToString()!;

                    lock (_accountsTags)
                    {
                        // Dictionary.Add throws an ArgumentException if the same account number
                        // appears twice in one response.
                        _accountsTags.Add(accNum, accountTag);
                    }
                }
                else
                {
                    try
                    {
                        string name = rec["name"]!.ToString()!;

                        // Balances arrive as formatted text. Spaces, the stray "Â" character and
                        // non-breaking spaces are removed before parsing with nfPL. For example,
                        // "1 234,56" becomes "1234,56", which is 1234.56 with the comma as the
                        // decimal separator that the "0,00" fallback implies. An empty value
                        // counts as zero.
                        string textBalancerBalance = rec["bookBalance"]!.ToString()!.RemoveSpaces().Replace("Â", "").Replace("\u00A0", "").Trim();
                        if (textBalancerBalance == "")
                            textBalancerBalance = "0,00";

                        decimal balance = decimal.Parse(textBalancerBalance, nfPL);

                        // The available balance is cleaned and defaulted in the same way as the
                        // book balance.
                        string textBalancerUseBalance = rec["availableBalance"]!.ToString()!.RemoveSpaces().Replace("Â", "").Replace("\u00A0", "").Trim();
                        if (textBalancerUseBalance == "")
                            textBalancerUseBalance = "0,00";

                        decimal useBalance = decimal.Parse(textBalancerUseBalance, nfPL);
                        string currency = rec["currency"]!.Value<string>()!.Trim().ToUpper();
                        AccountBase newAccount = new AccountBase(BankInstitution, accNum, name, balance, useBalance, currency);

                        // Every account is still parsed, even when only one is requested. A bad
                        // balance on any row therefore reaches the FormatException handler.
                        if ((a == null) || (newAccount.AccountNumber == a.AccountNumber))
                            OnAccountProcessed(new AccountProcessedEA(newAccount));
                    }
                    catch (FormatException ex)
                    {
                        ThrowException("Błąd odczytu sald na rachunkach: " + ex.Message + ".\r\nDane:\r\n" + jsonResultForDebugging);
                    }
                }
            }

            // Checked after the loop, so all rows have been handled, and in onlyTags mode the map
            // is complete before the missing account is reported.
            if (!foundNeededAccount && (a != null))
            {
                // not found
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + jsonResultForDebugging);
            }

            if (!foundAccounts)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + jsonResultForDebugging);
            }
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            // Keeps the base class's default history date range unchanged.
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        #endregion ISessionManager implementation

        #region Actions

        /// <summary>
        /// Opens the history page, captures its p_own_id into the shared _p_own_id field, and then
        /// picks the import path. Both history paths read _p_own_id and expect _accountsTags to
        /// hold the account, so an onlyTags details pass must have run earlier in the session.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction? latestTransaction)
        {
            string result = "";

            result = DoGET(@"https://bn.aliorbank.pl/corpo/do/operationHistory?open=true");

            TrackHiddenFieldsValues(result);

            Match match = Regex.Match(result, PATTERN_P_OWN_ID, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success)
            {
                ThrowException("Brak parametru p_own_id dla historii operacji rachunku " + account.AccountNumber + " użytkownika '" + UserContext + "'.");
            }

            // Stored in a field rather than a local because the chosen sub-method builds every
            // form post from it.
            _p_own_id = match.Groups["p_own_id"].Value;

            var importMode = "";
            var sessionCfg = this.GetSessionManagerProviderConfiguration();

            if (sessionCfg is not null)
            {
                if (sessionCfg["ImportMode"] is not null)
                {
                    // ImportMode is compared after upper-casing, so "json" and "Json" both select
                    // the JSON path.
                    importMode = sessionCfg["ImportMode"]!.Value<string>()!.ToUpper();
                }
            }

            // Only "FILE" selects the CSV export. "JSON", a missing setting and any other value
            // all use the paged JSON service.
            if (importMode == "JSON")
            {
                PerformGetAccountHistoryImplementationJSON(account, dateSince, dateTo);
            }
            else if (importMode == "FILE")
            {
                PerformGetAccountHistoryImplementationCSVExport(account, dateSince, dateTo);
            }
            else
            {
                PerformGetAccountHistoryImplementationJSON(account, dateSince, dateTo);
            }

        }


        /// <summary>
        /// Downloads history as a file export. First it searches the period with LIST_SEARCH, then
        /// it triggers EXPORT on the history screen, then it posts the export form and parses the
        /// returned CSV text. Each parsed row is copied into a TransactionBase and raised through
        /// OnTransactionProccesed.
        /// </summary>
        private void PerformGetAccountHistoryImplementationCSVExport(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest? webRequest;

            string requestData; //History URI
            string nextPageURI = "";
            string result = "";

            // Without a portal id for the account, ThrowNoAccountTag is called before the
            // dictionary lookup on the next line.
            if (!(_accountsTags.ContainsKey(account.AccountNumber)))
                ThrowNoAccountTag(account);

            var accountTag = _accountsTags[account.AccountNumber];

            // The date fields use the "d.M.y" pattern of DateTimeToString, and the same value
            // fills both each date field and its InputCalendar twin. The search text holds the
            // form's placeholder text exactly as the page sends it.
            requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=LIST_SEARCH&ascending=true&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu";

            result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
            TrackHiddenFieldsValues(result);

            // The portal's re-login prompt means the session has ended, so ThrowException is
            // called with the page.
            if (result.Contains(">Zaloguj ponownie<"))
            {
                ThrowException("Sesja wygasła.\r\nDane:\r\n" + result);
            }

            // The export button must be present on the results page. Otherwise the export form
            // cannot be used, and the error message suggests changing the account configuration.
            if (!result.Contains("onclick=\"goToExport()\""))
            {
                ThrowException("Brak funkcji eksportu w serwisie transakcyjnym (zmień konfigurację rachunku lub przełącz serwis na tryb uproszczony).\r\nDane:\r\n" + result);
            }

            // When the portal shows its no-operations marker, no export is requested and no
            // transactions are raised.
            if (!result.Contains(">Brak operacji<"))
            {

                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=EXPORT&ascending=true&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu&p_itt_code=&templateId=&lengthTableSelect=2000";
                result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
                TrackHiddenFieldsValues(result);

                // The export form carries the date split into day, month and year fields, UTF-8
                // encoding and a fixed templateId. It is posted to a separate exportTransactions
                // endpoint with a fresh request object.
                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + $"&task=EXPORT&temporaryScreen=0&zipOrNotZip=false&p_own_id={_p_own_id}&p_type=&p_search_text=&selectedAccounts={accountTag}&s2={accountTag}&p_date_type=1&p_date_from={dateSince.DateTimeToString("d.M.y")}&p_date_fromDAY={dateSince.DateTimeToString("d")}&p_date_fromMON={dateSince.DateTimeToString("M")}&p_date_fromYEAR={dateSince.DateTimeToString("y")}&p_date_to={dateTo.DateTimeToString("d.M.y")}&p_date_toDAY={dateTo.DateTimeToString("d")}&p_date_toMON={dateTo.DateTimeToString("M")}&p_date_toYEAR={dateTo.DateTimeToString("y")}&p_last_cnt=1&p_last_type=0&p_itm_encoding=UTF-8&templateId=60661&smsWithoutComponentProcess=false&smsWithoutKey=false&signedTask=&mobileMode=true&componentInstalled=false";

                webRequest = CreatePOST(@"https://bn.aliorbank.pl/corpo/do/exportTransactions");

                result = DoPOST(webRequest, requestData, out nextPageURI, Encoding.UTF8);
                TrackHiddenFieldsValues(result);

                if (result.Contains(@"Nie wybrano rachunku do eksportu"))
                {
                    ThrowException("Nie wybrano rachunku do eksportu.");
                }

                // Rows are imported only when the response has no "no data" message and contains
                // the ";Kwota;" header column. Any other page is silently ignored.
                if (!result.Contains(@"Brak danych do eksportu") && result.Contains(@";Kwota;"))
                {
                    // było coś do zaimportowania
                    // należy wywołać obsługę importu z CSV

                    var importer = ImporterTools.GetFileImporterInstance(typeof(ImportCSVAliorBankBusinessProExport));
                    // The response text is handed to the file importer as UTF-8, matching the
                    // encoding used to read the export response.
                    importer.Prepare(result, Encoding.UTF8);
                    ITransaction.ITransaction? fi = null;

                    // GetNextTransaction is called until it returns null. Each row is copied field
                    // by field into a TransactionBase before the event is raised.
                    while ((fi = importer.GetNextTransaction()) is not null)
                    {
                        var aboutTransaction = new TransactionBase(fi.TransactionRefNumber,
                                                                   fi.TransactionOperationDate,
                                                                   fi.TransactionBookingDate,
                                                                   fi.TransactionAmount,
                                                                   fi.TransactionBalance,
                                                                   fi.TransactionType,
                                                                   fi.TransactionDescription,
                                                                   fi.TransactionPartnerName,
                                                                   fi.TransactionPaymentDetails,
                                                                   fi.TransactionPartnerAccountNo);

                        OnTransactionProccesed(new TransactionProcessedEA(account, aboutTransaction));

                    }


                }

            }

        }


        /// <summary>
        /// Works like the export path but asks the history screen for PRINT_CSV and parses the
        /// result with ImportCSVAliorBankBusinessPro using that importer's own encoding. Unlike the
        /// export path, it makes no session-expiry check and no export-button check.
        /// </summary>
        private void PerformGetAccountHistoryImplementationCSV(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            string requestData; //History URI
            string nextPageURI = "";
            string result = "";
            
            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            var accountTag = _accountsTags[account.AccountNumber];

            requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=LIST_SEARCH&ascending=true&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu";

            result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
            TrackHiddenFieldsValues(result);

            if (!result.Contains(">Brak operacji<"))
            {

                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=PRINT_CSV&ascending=true&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu&p_itt_code=&templateId=&lengthTableSelect=2000";
                result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
                TrackHiddenFieldsValues(result);


                // Rows are imported only when the response contains "Saldo" and no "Brak danych do
                // eksportu" message.
                if (!result.Contains("Brak danych do eksportu") && result.Contains("Saldo"))
                {
                    // było coś do zaimportowania
                    // należy wywołać obsługę importu z CSV

                    var importer = ImporterTools.GetFileImporterInstance(typeof(ImportCSVAliorBankBusinessPro));
                    importer.Prepare(result, importer.Encoding);
                    ITransaction.ITransaction? fi = null;

                    while ((fi = importer.GetNextTransaction()) is not null)
                    {
                        var aboutTransaction = new TransactionBase(fi.TransactionRefNumber,
                                                                   fi.TransactionOperationDate,
                                                                   fi.TransactionBookingDate,
                                                                   fi.TransactionAmount,
                                                                   fi.TransactionBalance,
                                                                   fi.TransactionType,
                                                                   fi.TransactionDescription,
                                                                   fi.TransactionPartnerName,
                                                                   fi.TransactionPaymentDetails,
                                                                   fi.TransactionPartnerAccountNo);

                        OnTransactionProccesed(new TransactionProcessedEA(account, aboutTransaction));


                    }


                }

            }

        }

        /// <summary>
        /// Reads history from the JSON table service page by page, newest booking first. With
        /// ImportData containing DETAILS, it also opens each operation's details screen to get its
        /// sequence number and signature. Afterwards it posts BACK and then reopens the accounts
        /// list, so the portal is left on the accounts view.
        /// </summary>
        private void PerformGetAccountHistoryImplementationJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest? webRequest;

            string importData = "";
            string requestData; //History URI
            string nextPageURI = "";
            string result = "";

            var sessionCfg = this.GetSessionManagerProviderConfiguration();

            if (sessionCfg is not null)
            {
                if (sessionCfg["ImportData"] is not null)
                {
                    // ImportData is optional. Only whether its upper-cased text contains "DETAILS"
                    // matters below.
                    importData = sessionCfg["ImportData"]!.Value<string>()!;
                }
            }

            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            var accountTag = _accountsTags[account.AccountNumber];

            // The search runs with ascending=false, which matches the DESC sort of the table
            // service call.
            requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=LIST_SEARCH&ascending=false&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu";

            result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
            TrackHiddenFieldsValues(result);

            // When the search page shows no operations, paging and BACK are skipped. The accounts
            // list is still reopened below.
            if (!result.Contains(@"Brak operacji"))
            {
                // historyTableListService:
                if (result.Contains(@"/tableListService"))
                {
                    bool needNextDownloadCycle = false;
                    int currPageNumber = 1;

                    do
                    {
                        needNextDownloadCycle = false;

                        webRequest = CreatePOST(@"https://bn.aliorbank.pl/corpo/tableListService");
                        CreateXMLHttpRequest(webRequest, ORIGIN);
                        // currPageNumber is post-incremented, so the first request asks for page 1
                        // and each later pass asks for the next page, 1000 rows at a time.
                        requestData = string.Format("task=GET_OPERATION_HISTORY_LIST&perPage={0}&sortBy=bookDate&sortOrder=DESC&pageNumber={1}&ahsType=&showInBaseCurrency=false", 1000, currPageNumber++);
                        result = DoPOST(webRequest, requestData, out nextPageURI, Encoding.UTF8);

                        var historyData = JObject.Parse(result);

                        // listCount is the total number of operations on the server. data holds
                        // only the current page.
                        int dataCount = historyData["listCount"]!.Value<int>();
                        JArray data = historyData["data"]!.Value<JArray>()!;
                        int lastIndex = 0;

                        foreach (JObject t in data)
                        {
                            // The row's index is sent as chosenPosition when opening its details
                            // screen. It is also the fallback reference number and drives the
                            // paging test below.
                            lastIndex = t["index"]!.Value<int>();

                            var aboutTransaction = ParseTransaction(t);

                            if (importData.ToUpper().Contains("DETAILS"))
                            {
                                string detailsResult = "";

                                // The details screen is opened by posting DETAILS with the row's
                                // index as chosenPosition together with the same search fields. An
                                // empty response calls ThrowException and suggests retrying.
                                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + $"&chosenPosition={lastIndex}&task=DETAILS&ascending=false&methodName=&p_own_id={_p_own_id}" + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu";

                                detailsResult = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);

                                if (string.IsNullOrEmpty(detailsResult))
                                {
                                    ThrowException("Serwis nie zwrócił danych o szczegółach operacji (tryb DETAILS).\r\nPonów próbę.\r\n" + t.ToString(Newtonsoft.Json.Formatting.None));
                                }

                                TrackHiddenFieldsValues(detailsResult);

                                // The sequence number is required in DETAILS mode, and it replaces
                                // the empty reference set by ParseTransaction.
                                Match match = Regex.Match(detailsResult, @"<span[^<>]+>\s*Numer sekwencyjny operacji rachunku\s*</span>\s*<span[^<>]+>\s*(?<seqNo>\d+)\s*</span>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                if (!match.Success)
                                {
                                    ThrowException("Brak numeru sekwencyjnego dla operacji:\r\n" + t.ToString(Newtonsoft.Json.Formatting.None) + "\r\nSzczegóły operacji:\r\n" + detailsResult);
                                }

                                // szczegóły szczegółów
                                aboutTransaction.TransactionRefNumber = match.Groups["seqNo"].Value;

                                // Sygnatura
                                match = Regex.Match(detailsResult, @"<span[^<>]+>\s*Sygnatura\s*</span>\s*<span[^<>]+>\s*(?<sygnatura>[^<>]+)\s*</span>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                if (match.Success)
                                {
                                    var sygnatura = match.Groups["sygnatura"].Value.Trim();

                                    if (!string.IsNullOrEmpty(sygnatura))
                                    {
                                        aboutTransaction.TransactionDescription += Environment.NewLine + sygnatura;
                                    }
                                }

                                // Waits between detail requests, and then posts CANCEL to leave
                                // the details screen before the next row's details are requested.
                                SlowDown(500);

                                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&task=CANCEL&printSigns=";
                                result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operation", requestData, out nextPageURI);

                                TrackHiddenFieldsValues(result);
                            }

                            // Keeps the reference found on the details screen, which is empty when
                            // DETAILS is off, and passes it to the event as its second argument.
                            // Only the transaction's own RefNumber falls back to the row index, so
                            // a transaction always carries some reference.
                            string transactionRefNumberForNavigation = aboutTransaction.TransactionRefNumber;

                            if (String.IsNullOrEmpty(transactionRefNumberForNavigation))
                            {
                                aboutTransaction.TransactionRefNumber = lastIndex.ToString();
                            }

                            OnTransactionProccesed(new TransactionProcessedEA(account, aboutTransaction), transactionRefNumberForNavigation);
                        }

                        // Fetches another page only while the last page was not empty and its last
                        // index is below listCount - 1. For example, with listCount 2500 and
                        // 0-based indexes, the pages end at 999 and 1999, which continue, and
                        // 2499, which stops. An empty page stops the loop even if listCount is
                        // larger.
                        needNextDownloadCycle = (data.Count > 0) && (lastIndex < dataCount - 1);
                    }
                    while (needNextDownloadCycle);
                }
                else
                {
                    ThrowException("Brak komponentu 'tableListService' dla historii operacji rachunku " + account.AccountNumber + " użytkownika '" + UserContext + "'.\r\nDane:\r\n" + nextPageURI + "\r\n" + result);
                }

                

                //
                // Going back to view
                //
                requestData =
                    "org.apache.struts.taglib.html.TOKEN=" + _htmlToken +
                    "&chosenPosition=-1" +
                    "&task=BACK" +
                    "&ascending=" + "false" +
                    "&methodName=" +
                    "&p_own_id=" + _p_own_id +
                    "&selectedAccounts=" + accountTag +
                    "&accounts=" + accountTag +
                    "&s1=" + accountTag +
                    "&p_date_from=" + dateSince.DateTimeToString("d.M.y") +
                    "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") +
                    "&p_date_to=" + dateTo.DateTimeToString("d.M.y") +
                    "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") +
                    "&p_amount_from=" +
                    "&p_amount_to=" +
                    "&p_type=" +
                    "&showPredefinedList=false" +
                    "&p_search_text=Wpisz+fragment+tekstu" +
                    $"&p_itt_code=&templateId=&lengthTableSelect={1000}";

                // Posts BACK with the same search fields so the portal leaves the history table
                // view.
                result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);
                TrackHiddenFieldsValues(result);
            }

                // Always runs, even when the history had no operations. It reopens the accounts
                // list book ("%3A" and "%23" are the encoded ":" and "#") so the next call starts
                // from the accounts view.
                requestData = "org.apache.struts.taglib.html.TOKEN=" + _htmlToken + "&chosenPosition=-1&task=OPEN_BOOK%3AaccountsList%23C0%23B0&ascending=false&methodName=&p_own_id=" + _p_own_id + "&selectedAccounts=" + accountTag + "&accounts=" + accountTag + "&s1=" + accountTag + "&p_date_from=" + dateSince.DateTimeToString("d.M.y") + "&p_date_from_InputCalendar=" + dateSince.DateTimeToString("d.M.y") + "&p_date_to=" + dateTo.DateTimeToString("d.M.y") + "&p_date_to_InputCalendar=" + dateTo.DateTimeToString("d.M.y") + "&p_amount_from=&p_amount_to=&p_type=&showPredefinedList=false&p_search_text=Wpisz+fragment+tekstu" + $"&p_itt_code=&templateId=&lengthTableSelect={1000}";

                result = DoPOST(@"https://bn.aliorbank.pl/corpo/do/operationHistory", requestData, out nextPageURI);

            // A relative redirect is always prefixed with host plus "corpo/do/". Unlike the
            // account list redirect, this one does not check whether "corpo/do" is already in the
            // path.
            if (!String.IsNullOrEmpty(nextPageURI))
            {
                result = DoGET(nextPageURI.StartsWith("https") ? nextPageURI : (@"https://bn.aliorbank.pl/corpo/do/" + nextPageURI.TrimStart('/')), out nextPageURI);
            }

            TrackHiddenFieldsValues(result);

        }

        /// <summary>
        /// Turns one JSON history row into a TransactionBase with an empty reference number. The
        /// book date is used as both the operation date and the booking date. Any failure in the
        /// row calls ThrowException with the error text and the row's JSON.
        /// </summary>
        private TransactionBase ParseTransaction(JObject t)
        {

            try
            {
                string refNo = "";

                // The amount is required. Spaces are removed and the text is parsed with nfPL, so
                // "-1 200,50" becomes -1200.50.
                decimal amount = decimal.Parse(t["amount"]!.Value<string>()!.RemoveSpaces().Trim(), nfPL);

                decimal balance = 0.0M;

                // A missing balance key leaves "0,00". A present but empty balance leaves the
                // value 0. A present non-empty balance is parsed.
                string balanceAsText = "0,00";

                if (t["balance"] is not null)
                {
                    balanceAsText = t["balance"]!.Value<string>()!.RemoveSpaces().Trim(); // as for CUSTOMER-CUSTOMER transfer between user accounts
                }

                if (!string.IsNullOrEmpty(balanceAsText))
                {
                    balance = decimal.Parse(balanceAsText, nfPL);
                }

                string type = (t["operationTypeDescription"]!.Value<string>() ?? "").Trim();
                // bookDate must hold both the epoch time and the timezoneOffset. A missing key
                // raises an exception, which the catch reports.
                long dateEpoch = t["bookDate"]!["time"]!.Value<long>();
                long dateEpochTimezoneOffset = t["bookDate"]!["timezoneOffset"]!.Value<long>();

                //Get the UTC date!
                DateTime operationDateAsDateTime = GetEpochDate(dateEpoch);
                // The offset is treated as minutes and subtracted. An offset of -60 therefore adds
                // one hour before the time part is dropped.
                operationDateAsDateTime = operationDateAsDateTime.AddMinutes(-1 * dateEpochTimezoneOffset);

                // Only the date part is kept, so the time of day adjusted above affects only which
                // calendar day is used.
                DateTime opDate = operationDateAsDateTime.Date;

                string partner = "";
                if (t["credName"] != null)
                {
                    partner = (t["credName"]!.Value<string>() ?? "").Trim();
                }

                string partnerAccount = "";
                if (t["credAccNo"] != null)
                {
                    // The partner account number is stored without spaces, both in the description
                    // and in the partner account field.
                    partnerAccount = (t["credAccNo"]!.Value<string>() ?? "").RemoveSpaces().Trim();
                }

                string info = "";
                if (t["title"] != null)
                {
                    info = (t["title"]!.Value<string>() ?? "").Trim();
                }

                // The description joins the partner name, the partner account and the title with
                // newlines, skipping empty parts. The Trim removes the leading newline when the
                // name is empty. For example, an empty name, account "123" and title "Fee" give
                // "123", a newline, then "Fee".
                string dscr = "";
                if (!string.IsNullOrEmpty(partner))
                {
                    dscr += partner;
                }
                if (!string.IsNullOrEmpty(partnerAccount))
                {
                    dscr += Environment.NewLine + partnerAccount;
                }
                if (!string.IsNullOrEmpty(info))
                {
                    dscr += Environment.NewLine + info;
                }

                dscr = dscr.Trim();


                // The argument order is reference, operation date, booking date, amount, balance,
                // type, description, partner name, payment details and partner account, so the
                // title goes into payment details.
                return new TransactionBase(refNo, opDate, opDate, amount, balance, type, dscr, partner, info, partnerAccount);

            }
            catch (Exception ex)
            {
                ThrowException("Błąd przetwarzania operacji:\r\n" + ex.Message + "\r\nDane:\r\n" + t.ToString(Newtonsoft.Json.Formatting.None));
            }

            // Reached only if ThrowException returns. The caller then receives null in place of a
            // transaction.
            return null!;
        }

        #endregion Actions
    }
}
