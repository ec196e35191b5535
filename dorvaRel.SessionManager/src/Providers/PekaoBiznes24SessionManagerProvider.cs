/*
 * Drives a scraping session against the Pekao Biznes24 corporate web banking pages: it keeps the
 * session alive, lists accounts with their balances and internal tags, and downloads operation
 * history one transaction at a time. Account numbers and their tags are shared through
 * _accountsTags. They are filled by the account-details method in tags-only mode, and the history
 * method reads them to build its request, so tags must be collected before history is asked for.
 * Every request carries _htmlToken, which is refreshed from each page through
 * TrackHiddenFieldsValues. History older than the bank's PSD2 limit is unlocked through an extra
 * SMS or mobile-app signing step, with the user supplying the code through an event.
 */
using IAccount;
using System;
using System.Collections.Generic;
using ITransaction;
using System.Linq;
using System.Text;
using System.Net;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Providers;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Bank-specific provider built on PekaoBiznes24SessionManager. It parses HTML pages with
    /// string cuts and regular expressions, so it depends on the exact Polish labels and markup
    /// that the bank serves.
    /// </summary>
    public class PekaoBiznes24SessionManagerProvider
        : PekaoBiznes24SessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Maps each account number, with spaces removed, to the numeric tag taken from its
        /// goToAccountDetails call. It is cleared and rebuilt on every tags-only account scan and
        /// must contain an account before that account's history can be fetched.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        /// <summary>
        /// Sets MinAccountHistoryDate to a fixed, very early lower bound, so the base class does
        /// not narrow the requested history range by itself.
        /// </summary>
        public PekaoBiznes24SessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(1900, 1, 1);
        }

        #region Logowanie

        /// <summary>
        /// Keep-alive and session check: it loads the account list page, posts to keepAlive with
        /// the current token, and repeats the whole sequence while
        /// IsSessionBrokenAndNeedReEstablish judges the outcome a broken session.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string htmlResponse = "";
            string keepAlivePayload = "";
            string responseURI = "";
            string request = "";

            // Each pass may open a new session first. When the authorization-failed or
            // critical-exception flag is set, the requests are skipped and the loop condition sees
            // the values left from the previous pass.
            do
            {
                // If no session can be opened, the method leaves at once and
                // PerformDelegatedAction is not called.
                if (!OpenNewSessionIfNeeded())
                    return;

                if (!_authorizedHasFailed &&
                    !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        //pobranie alllAccounts dla atrybutów sesji
                        const string listSearchTask = "LIST_SEARCH";
                        // The request name is passed to the session-broken check only as a label
                        // for the call being tested.
                        request = "do/allAccounts";
                        htmlResponse = DoGET(String.Format(
                                "https://www.pekaobiznes24.pl/webcorpo/index_.jsp?SHELL_URL=allAccounts&task={0}&p_acc_type=", listSearchTask),
                                out responseURI);
                        // The page's hidden fields, the struts token among them, are stored so
                        // that the keep-alive POST below sends a current token.
                        TrackHiddenFieldsValues(htmlResponse);
                    }
                    catch (WebException exw)
                    {
                        // A 404 is turned into a marker text that
                        // IsSessionBrokenAndNeedReEstablish can inspect. Any other status is
                        // rethrown after HandleWebException has processed it.
                        HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                        HandleWebException(exw, false, out httpStatusCode);
                        if (httpStatusCode == HttpStatusCode.NotFound)
                        {
                            htmlResponse = "404: NotFound";
                        }
                        else throw;
                    }

                    // The keep-alive body is sent with "undefined" in front, and the token
                    // parameter name is written with %2E in place of its dots.
                    keepAlivePayload = String.Format(@"undefined&org%2Eapache%2Estruts%2Etaglib%2Ehtml%2ETOKEN={0}",
                        _htmlToken);
                    DoPOST("https://www.pekaobiznes24.pl/webcorpo/keepAlive", keepAlivePayload, out responseURI);

                    // A non-empty responseURI means the server redirected, which usually points to
                    // a login or error page. The redirect target replaces the response so the loop
                    // condition can see it.
                    if (!String.IsNullOrEmpty(responseURI)) // 302 - Moved
                        htmlResponse = "MOVED TO: " + responseURI;
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(htmlResponse, request, responseURI));

            // Reached only after the loop ends with a session that needs no re-establishing. It
            // hands control back to the queued action with an empty message.
            PerformDelegatedAction(args, "", true);
        }

        #endregion Logowanie

        #region GetAccountTags

        /// <summary>
        /// Fetches one page of the account list and returns only the HTML between the
        /// current-accounts heading and an end marker. Page 0 first opens the list with a GET to
        /// refresh the token and sends task MULTISIZE. Higher pages send MULTILIST_GO_TO_POS with
        /// currPos and currPosition set to the page index; for example, page 2 posts currPos=2.
        /// </summary>
        private string GetAccountsCall(int page = 0)
        {
            string htmlResponse = "";

            // Only the first page opens the list view. Later pages rely on the server state that
            // this call sets up.
            if (page == 0)
            {
                htmlResponse = DoGET(@"https://www.pekaobiznes24.pl/webcorpo/do/allAccounts?open=true&org.apache.struts.taglib.html.TOKEN=" +
                                    UrlEncodeExt(_htmlToken));
                TrackHiddenFieldsValues(htmlResponse);
            }

            string responseURI = "";
            // Asks for 500 rows per window (sizePerWindow and NONE0) and passes _p_own_id as the
            // owner id.
            htmlResponse = DoPOST(@"https://www.pekaobiznes24.pl/webcorpo/do/allAccounts",
                string.Format(@"org.apache.struts.taglib.html.TOKEN={0}&sizePerWindow={1}&p_alias=&p_acc_type=&b_show_in_currency=false&b_show_account_VAT=false&NONE0={2}&p_fds_device_print=&LIST_TOKEN=&TOKEN=&accFromClientContext=false&ascending=false&clearP_text=N&currPos={3}&currPosition={4}&detailedAccountId=&methodName=&p_own_id={5}&s_num_list=0&showInform=0&task={6}&scrollMemoryX=0&scrollMemoryY=0&originalTask=&mobileAuthorizationSmsFallback=&debitAccountNumber=&cardType=",
                    UrlEncodeExt(_htmlToken), 500, 500, page, page, _p_own_id, (page == 0) ? "MULTISIZE" : "MULTILIST_GO_TO_POS"),
                out responseURI);
            TrackHiddenFieldsValues(htmlResponse);

            // If the current-accounts heading is missing, the whole page is kept.
            int cutIndex = htmlResponse.IndexOf("Rachunki bieżące");
            if (cutIndex != -1) htmlResponse = htmlResponse.Substring(cutIndex);

            // The end marker depends on which sections the page holds. With a credit-account
            // section the cut is made at the last credit-amount label, with a VAT-account section
            // at the last owner-name label, and otherwise at the first numberOfSelectedChoices.
            // The text after the cut is dropped.
            if (htmlResponse.Contains("Numer rachunku kredytowego"))
            {
                cutIndex = htmlResponse.LastIndexOf("Kwota udzielonego kredytu");
            }
            else if (htmlResponse.Contains("<h4>Rachunki VAT</h4>"))
            {
                cutIndex = htmlResponse.LastIndexOf("Pełna nazwa właściciela rachunku");
            }
            else
            {
                cutIndex = htmlResponse.IndexOf("numberOfSelectedChoices");
            }

            // If no end marker is found, the text is left untrimmed.
            if (cutIndex != -1) htmlResponse = htmlResponse.Remove(cutIndex);
            return htmlResponse;
        }

        /// <summary>
        /// Scans the account list for every goToAccountDetails entry. In tags-only mode it rebuilds
        /// _accountsTags. Otherwise it raises OnAccountProcessed with the balance, available funds
        /// and currency of each account, or of only the account a when a is given. It throws when a
        /// is given but not found, or when no entry matches at all.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            bool foundAnything = false;
            bool foundAccountArgument = false;
            
            // Tags are rebuilt from scratch, so accounts that are no longer listed lose their
            // tags.
            if (onlyTags)
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }

            //dane o wszystkich rachunkach
            string htmlAccounts = "";
            string htmlResponse = "";
            string htmlcalls = "";

            //lista numerów rachunków już rozpoznanychh jako przetworzone
            List<string> usedAccounts = new List<string>();

            // htmlcalls keeps every raw page with a page header so that error messages can include
            // the whole input that was scanned.
            htmlResponse = GetAccountsCall(0);
            htmlAccounts += htmlResponse;
            htmlcalls += "=== PAGE 0 ===" + Environment.NewLine + htmlResponse;
            // When the first page shows a pagination list, exactly two more pages (1 and 2) are
            // fetched and appended, and all pages are scanned as one text.
            if (htmlAccounts.Contains(@"<ul class=""pagination"))
            {                
                htmlResponse = GetAccountsCall(1);
                htmlAccounts += htmlResponse;
                htmlcalls += "=== PAGE 1 ===" + Environment.NewLine + htmlResponse;
                htmlResponse = GetAccountsCall(2);
                htmlAccounts += htmlResponse;
                htmlcalls += "=== PAGE 2 ===" + Environment.NewLine + htmlResponse;
            }

            // The pattern reads, in order: the signed numeric tag after the first comma-and-space
            // argument of goToAccountDetails, a 26-digit account number in 2+6×4 grouping, a
            // showHistory or "Nadaj nazwę" link, then two spans holding available funds and
            // balance, and a three-letter currency in a paragraph. Singleline lets .* cross lines,
            // so each match must be limited to one entry's section.
            System.Text.RegularExpressions.Regex rx =
                new System.Text.RegularExpressions.Regex(@"goToAccountDetails.*,\s+(?<accountTag>\-{0,1}\d+),.*(?<accountNr>\d{2} \d{4} \d{4} \d{4} \d{4} \d{4} \d{4}).*(showHistory|Nadaj nazwę).*<span [^<>]+>(?<dostepne>[\-\d\s,]+)\s*</span>.*<span [^<>]+>(?<saldo>[\-\d\s,]+)\s*</span>.*<p [^<>]+>(?<accountCurrency>[A-Z]{3})</p>",
                System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            int pos = 0;
            while (true)
            {
                // The search always starts at index 0 because every processed section is removed
                // from htmlAccounts at the end of the pass. The loop ends once no entry remains.
                pos = htmlAccounts.IndexOf("goToAccountDetails");
                if (pos == -1) break;
                // A section runs from this entry to the next goToAccountDetails, or to the end of
                // the text for the last one. For example, with entries starting at 100 and 900,
                // the first section is 800 characters long.
                string section = htmlAccounts.Substring(pos,
                    htmlAccounts.IndexOf("goToAccountDetails", pos + 1) == -1 ? htmlAccounts.Length - pos :
                    htmlAccounts.IndexOf("goToAccountDetails", pos + 1) - pos);
                string fsection = section.Substring(
                    section.IndexOf("goToAccountDetails")); //odrzucam znaki z przodu
                // The text is HTML-decoded before matching, so entities in amounts or labels do
                // not break the pattern.
                fsection = HtmlDecodeExt(fsection);

                System.Text.RegularExpressions.Match m = rx.Match(fsection);
                if (m.Success)
                {
                    foundAnything = true;
                    string accountNumber = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["accountNr"].Value);
                    string accountTag = m.Groups["accountTag"].Value;
                    // An account listed more than once, for example on two pages, is handled only
                    // at its first occurrence.
                    if (!usedAccounts.Contains(accountNumber))
                    {
                        usedAccounts.Add(accountNumber);
                        // Only marks the requested account as found. In tags-only mode the scan
                        // still goes on to collect every tag.
                        if (a != null && accountNumber == a.AccountNumber)
                            foundAccountArgument = true;

                        if (onlyTags)
                        {
                            lock (_accountsTags)
                            {
                                // A number already present in the dictionary is reported together
                                // with all the fetched pages.
                                if (_accountsTags.ContainsKey(accountNumber))
                                    ThrowException("Podwójne wystąpienie rachunku.\r\nDane:\r\n" +
                                        htmlcalls);
                                _accountsTags.Add(accountNumber, accountTag);
                            }
                        }
                        else
                        {
                            // Spaces used as thousands separators are removed before parsing with
                            // nfPL. For example, "1 234,56" becomes "1234,56".
                            string saldo = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["saldo"].Value).Trim();
                            string dostepnych = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["dostepne"].Value).Trim();
                            string waluta = m.Groups["accountCurrency"].Value.Trim().ToUpper();
                            AccountBase accountBase = new AccountBase(
                                this.BankInstitution, accountNumber, "",
                                decimal.Parse(saldo, nfPL), decimal.Parse(dostepnych, nfPL), waluta);

                            // When a specific account is requested, the event is raised only for
                            // that account; the others are still parsed.
                            if (a == null || a.AccountNumber == accountBase.AccountNumber) //jesli jest podany parametr konkretnego rachunku - to tylko dla niego odpalaj OnAccountProcessed
                                OnAccountProcessed(new AccountProcessedEA(accountBase));

                            // In detail mode the scan stops right after the requested account is
                            // processed, so later entries are not parsed.
                            if (a != null) //odpytywanie o konkretny rachunek
                                if (foundAccountArgument) break;
                        }
                    }
                }

                // Removing the processed section moves the next entry to the position just
                // searched, and every pass shortens the text, so the loop ends.
                htmlAccounts = htmlAccounts.Remove(pos, section.Length);
            }

            // This check runs in both modes, so a tags-only call with a given account also fails
            // when that account is missing from the list.
            if (!foundAccountArgument && a != null)
                ThrowException("Nie odnaleziono rachunku użytkownika '" +
                    UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + htmlcalls);

            if (!foundAnything)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" +
                    UserContext + "'.\r\nDane:\r\n" + htmlcalls);
        }
        #endregion GetAccountTags

        #region GetAccountHistory

        /// <summary>
        /// Keeps the base class date defaults unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Downloads the history of one account for the given date range, page by page. For each
        /// listed operation it posts a DETAILS request, parses the detail page and raises
        /// OnTransactionProccesed. It then posts CANCEL to return to the list before the next row.
        /// latestTransaction is not read here.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo,
            ITransaction.ITransaction latestTransaction)
        {
            // The tag comes from a previous tags-only account scan; without it the list request
            // cannot select the account.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            string htmlResponse = "";
            string htmlrequest = "";
            const string listSearchTask = "LIST_SEARCH";
            string responseURI = "";

            // Opens the history view to refresh the token and the hidden fields before the first
            // list POST.
            htmlResponse = DoGET(@"https://www.pekaobiznes24.pl/webcorpo/do/operationHistory?open=true&org.apache.struts.taglib.html.TOKEN=" +
                                    UrlEncodeExt(_htmlToken));
            TrackHiddenFieldsValues(htmlResponse);

            // page counts list pages from 0. Page 0 runs a LIST_SEARCH with currPosition=-1. Page
            // n after that uses LIST_GO_TO_POS with currPosition=n, so page 1 sends
            // currPosition=1.
            int page = 0;
            do
            {
                // Dates are sent twice: as d.M.y strings and as separate day, month and year
                // fields. Slot {5} receives the account tag followed by extra parameters that
                // select the same tag as the only chosen account. The chosenPosition=-1 and task
                // values in this string are later rewritten to build the detail requests.
                htmlrequest = string.Format(@"p_type=&b_show_in_currency=false&choosenFilter=&leftBracket0=false&condElement0=&conditionComparator0=%3D&compareValue0=M&compareValue0=Y&compareValue0=0&compareValue0=exists&compareValue0=&rightBracket0=false&andOr0=&p_predefined_name=&p_text=&scroll_top_position=341&p_fds_device_print=version%3D1%26pm_fpua%3Dmozilla%2F5.0+%28windows+nt+6.1%3B+wow64%29+applewebkit%2F537.36+%28khtml%2C+like+gecko%29+chrome%2F41.0.2272.89+safari%2F537.36%7C5.0+%28Windows+NT+6.1%3B+WOW64%29+AppleWebKit%2F537.36+%28KHTML%2C+like+Gecko%29+Chrome%2F41.0.2272.89+Safari%2F537.36%7CWin32%26pm_fpsc%3D24%7C1366%7C768%7C728%26pm_fpsw%3D%7Cqt1%7Cqt2%7Cqt3%7Cqt4%7Cqt5%26pm_fptz%3D1%26pm_fpln%3Dlang%3Dpl%7Csyslang%3D%7Cuserlang%3D%26pm_fpjv%3D1%26pm_fpco%3D1&LIST_TOKEN=&TOKEN=&andOrSelection=&ascending=false&condType=3&condTypeMod=3&conditionComparatorMod=&conditionOperatorSelection=%3D&generatePeriodic=false&haveConstDateLimit=false&leftBracketMod=false&leftBracketsSelection=false&linesNumber=1&methodName=getP_book_date&modifyPosition=-1&multiAccSelection=false&orAndStatmentMod=&p_flt_id=&p_is_adv=false&p_pdf_list_kind=2&removeGenDatePosition=-1&removePosition=-1&rightBracketMod=false&rightBracketsSelection=false&s_filter_order_index=&saveAsReport=&saveFilterAsPredefined=false&clearP_text=N&compareValueMod=&compareValuesSelection=%5B%22%22%5D&condElementMod=&condElementsSelection=&scrollMemoryX=0&scrollMemoryY=0&choosen=&chosenPosition=-1&showInform=0&p_date_type=1&p_date_from={0}&p_date_to={1}{2}&task={3}&currPosition={4}&p_acc_id={5}&org.apache.struts.taglib.html.TOKEN={6}",
                    FormatExt.DateTimeToString(dateSince, "d.M.y", true),
                    FormatExt.DateTimeToString(dateTo, "d.M.y", true),
                    "&p_date_fromDAY=" + FormatExt.DateTimeToString(dateSince, "d", true) +
                    "&p_date_fromMON=" + FormatExt.DateTimeToString(dateSince, "M", true) +
                    "&p_date_fromYEAR=" + FormatExt.DateTimeToString(dateSince, "y", true) +
                    "&p_date_toDAY=" + FormatExt.DateTimeToString(dateTo, "d", true) +
                    "&p_date_toMON=" + FormatExt.DateTimeToString(dateTo, "M", true) +
                    "&p_date_toYEAR=" + FormatExt.DateTimeToString(dateTo, "y", true) +
                    "&minDate=01%2F01%2F1945",
                    (page == 0) ? listSearchTask : "LIST_GO_TO_POS",
                    (page == 0) ? -1 : page,
                    _accountsTags[account.AccountNumber] + @"&p_acc_no=&selectedAccounts=" + _accountsTags[account.AccountNumber] + "&selectedAllAccounts=false&selectedClosedAccounts=",
                    _htmlToken);
                // This is the list request for the current page. htmlrequest is kept unchanged
                // because the detail payloads are derived from it.
                htmlResponse = DoPOST(@"https://www.pekaobiznes24.pl/webcorpo/do/operationHistory",
                    htmlrequest);
                // "Brak danych." means the range has no operations. Parsing is then skipped, and
                // the loop condition is checked on this response.
                if (!htmlResponse.Contains("Brak danych."))
                {
                    //psd2 - 90dni
                    if (htmlResponse.Contains(@"wymaga dodatkowej autoryzacji dyspozycji"))
                    {
                        string allhtml = @"";
                        allhtml += Environment.NewLine + @"===PSD2===" + Environment.NewLine + htmlResponse;

                        // A mobile-app user ("P") starts a mobile authorization. Any other type
                        // starts with a request for an SMS code, and types other than "S" and "P"
                        // are rejected after the first signAccess POST.
                        string action = (_user_ord_auth_type == "P") ? "TASK_START_MOBILE_AUTHORIZATION" : "GET_SMS_CODE";

                        //p_text
                        System.Text.RegularExpressions.Match rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                            @"name=""p_text"" value=""(?<value>\S+)""",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        // p_text is the challenge text that must be signed. Together with p_gsc_no
                        // and the device-print field, it has to be sent back in every signAccess
                        // POST.
                        if (!rm.Success) ThrowException("Brak pola p_text.\r\nDane:\r\n" + htmlResponse);
                        string p_text = rm.Groups["value"].Value;

                        //p_gsc_no
                        rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                            @"name=""p_gsc_no"" value=""(?<value>\S+)""",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (!rm.Success) ThrowException("Brak pola p_gsc_no.\r\nDane:\r\n" + htmlResponse);
                        string p_gsc_no = rm.Groups["value"].Value;

                        //p_fds_device_print
                        rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                            @"name='p_fds_device_print' value='(?<value>[^']+)'",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (!rm.Success) ThrowException("Brak pola p_fds_device_print.\r\nDane:\r\n" + htmlResponse);
                        string p_fds_device_print = rm.Groups["value"].Value;

                        // The first signAccess POST sends an empty p_signed_text and uses task to
                        // start either the SMS or the mobile flow, with originalTask=SIGN.
                        string signAccessPayload =
                            @"p_fds_device_print=" + UrlEncodeExt(p_fds_device_print) +
                            @"&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) +
                            @"&clearP_text=N&detailedAccountId=&p_text=" + p_text + @"&showInform=0&task=" + action +
                            @"&scrollMemoryX=0&scrollMemoryY=0&p_key_id=&p_signed_text=&originalTask=SIGN&mobileAuthorizationSmsFallback=&p_gsc_no=" + p_gsc_no;
                        // The SMS flow expects the empty SMS code fields to be present in the
                        // start request.
                        if (_user_ord_auth_type == "S") signAccessPayload += "&p_sms_code=&p_sms_code_no=";

                        // responseURI is filled by this call and then logged in allhtml, which
                        // collects every step of the signing for error messages.
                        htmlResponse = DoPOST(@"https://www.pekaobiznes24.pl/webcorpo/do/signAccess",
                            signAccessPayload, out responseURI);

                        if (_user_ord_auth_type == "S")
                        {
                            allhtml += Environment.NewLine + @"===SIGN SMS I (" + action + ")==="
                                + Environment.NewLine + responseURI
                                + Environment.NewLine + signAccessPayload
                                + Environment.NewLine + htmlResponse;

                            // The page must show the SMS-number prompt. Otherwise signing failed,
                            // and the message suggests limiting the import range instead.
                            if (!htmlResponse.Contains("Kod SMS numer"))
                                ThrowException("Nieudana próba dodatkowej autoryzacji SMS - ogranicz import historii operacji do ostatnich 90 dni.");

                            //p_sms_code_no
                            rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                                @"name=""p_sms_code_no"" value=""(?<value>\S+)""",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (!rm.Success) ThrowException("Brak pola p_sms_code_no.\r\nDane:\r\n" + htmlResponse);
                            string p_sms_code_no = rm.Groups["value"].Value;

                            //p_gsc_no
                            rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                                @"name=""p_gsc_no"" value=""(?<value>\S+)""",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (!rm.Success) ThrowException("Brak pola p_gsc_no.\r\nDane:\r\n" + htmlResponse);
                            p_gsc_no = rm.Groups["value"].Value;

                            //p_fds_device_print
                            rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                                @"name='p_fds_device_print' value='(?<value>[^']+)'",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (!rm.Success) ThrowException("Brak pola p_fds_device_print.\r\nDane:\r\n" + htmlResponse);
                            p_fds_device_print = rm.Groups["value"].Value;

                            // The code request is handed to the event subscribers, which fill
                            // AuthCode or set Cancel. The hint shows the SMS sequence number from
                            // the bank and the current local time so the user can match the right
                            // message.
                            AuthenticationCodeRequestedEA authCodeRequestedEA =
                            new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                            authCodeRequestedEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                            authCodeRequestedEA.AccountHistoryPSD2 = true;
                            // Tells the subscribers that a valid code is exactly six digits.
                            authCodeRequestedEA.AuthCodeValidator = "\\d{6}";
                            authCodeRequestedEA.CodeNoHint = string.Format("SMS nr {1} z dn. {0}",
                                DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"),
                                p_sms_code_no);
                            OnAuthenticationCodeRequested(authCodeRequestedEA);
                            // Cancelling leaves the whole history import without an error and
                            // without processing any operations.
                            if (authCodeRequestedEA.Cancel)
                                return;

                            string code = authCodeRequestedEA.AuthCode;

                            // Signs the challenge with core_hmac_sha1 over the code and p_text.
                            // The bytes are written as lowercase hex without separators, so
                            // "AB-01" from BitConverter becomes "ab01".
                            string p_signed_text = BitConverter.ToString(
                                Crypto.Helpers.SHAUtils.GetBytes(Crypto.Helpers.SHAUtils.core_hmac_sha1(code, p_text))).Replace("-", "").ToLower();

                            signAccessPayload =
                                @"p_fds_device_print=" + UrlEncodeExt(p_fds_device_print) +
                                @"&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) +
                                @"&clearP_text=N&detailedAccountId=&p_text=" + p_text + @"&showInform=0&task=SIGN" +
                                @"&scrollMemoryX=0&scrollMemoryY=0&p_key_id=&p_signed_text=" + p_signed_text + @"&originalTask=SIGN&mobileAuthorizationSmsFallback=&p_gsc_no=" + p_gsc_no + @"&p_sms_code=" + code + @"&p_sms_code_no=" + p_sms_code_no;

                            // The second POST sends task=SIGN with the signature, the code and the
                            // SMS number. A redirect is followed by a GET; a relative target is
                            // resolved against the /webcorpo/do/ path.
                            htmlResponse = DoPOST(@"https://www.pekaobiznes24.pl/webcorpo/do/signAccess",
                                signAccessPayload, out responseURI);
                            if (!String.IsNullOrEmpty(responseURI)) // 302 - Moved
                                htmlResponse = DoGET((responseURI.StartsWith("http")) ? responseURI : "https://www.pekaobiznes24.pl/webcorpo/do/" + responseURI, out responseURI);

                            allhtml += Environment.NewLine + @"===SIGN SMS II (SIGN)==="
                                                        + Environment.NewLine + responseURI
                                                        + Environment.NewLine + signAccessPayload
                                                        + Environment.NewLine + htmlResponse;

                            // After signing, htmlResponse should hold the history list. It is
                            // checked only for the signature-error text, and the list parsing
                            // below then reads it.
                            if (htmlResponse.Contains("Wystapił błąd podpisu."))
                                ThrowException("Wystapił błąd podpisu.\r\nDane:\r\n" + allhtml);
                        }
                        else if (_user_ord_auth_type == "P")
                        {
                            allhtml += Environment.NewLine + @"===SIGN PEOPAY I (" + action + ")==="
                                + Environment.NewLine + responseURI
                                + Environment.NewLine + signAccessPayload
                                + Environment.NewLine + htmlResponse;

                            // The page must show the operation-authorization text that confirms a
                            // mobile authorization was started.
                            if (!htmlResponse.Contains("Autoryzacja operacji o numerze"))
                                ThrowException("Nieudana próba dodatkowej autoryzacji PeoBiz - ogranicz import historii operacji do ostatnich 90 dni.");

                            //p_gsc_no
                            rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                                @"name=""p_gsc_no"" value=""(?<value>\S+)""",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (!rm.Success) ThrowException("Brak pola p_gsc_no.\r\nDane:\r\n" + htmlResponse);
                            p_gsc_no = rm.Groups["value"].Value;

                            //p_fds_device_print
                            rm = System.Text.RegularExpressions.Regex.Match(htmlResponse,
                                @"name='p_fds_device_print' value='(?<value>[^']+)'",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (!rm.Success) ThrowException("Brak pola p_fds_device_print.\r\nDane:\r\n" + htmlResponse);
                            p_fds_device_print = rm.Groups["value"].Value;

                            HttpWebRequest mobileAuthRequest = null;
                            // The mobile authorization servlet reads the token from a request
                            // header as well as from the form body.
                            mobileAuthRequest = CreatePOST("https://www.pekaobiznes24.pl/webcorpo/setMobileAuthorizationServlet");
                            mobileAuthRequest.Headers["org.apache.struts.taglib.html.TOKEN"] = _htmlToken;
                            htmlResponse = DoPOST(mobileAuthRequest,
                                @"formName=signAccessToScaRequiredDataForm&org%2Eapache%2Estruts%2Etaglib%2Ehtml%2ETOKEN=" + UrlEncodeExt(_htmlToken));

                            // The JSON reply carries the two authorization identifiers that the
                            // final SIGN POST must return.
                            Newtonsoft.Json.Linq.JObject jObject = Newtonsoft.Json.Linq.JObject.Parse(htmlResponse);

                            string mobileAuthorizationId = jObject["authorizationId"].Value<string>();
                            string cmbAuthorizationId = jObject["cmbAuthorizationId"].Value<string>();

                            string authResult = "";
                            string signed = "";
                            string oneTimePassword = "";

                            // The event only tells the user to confirm in the mobile app; no code
                            // is read back from it.
                            AuthenticationCodeRequestedEA authCodeRequestedEA =
                            new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                            authCodeRequestedEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                            authCodeRequestedEA.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
                            OnAuthenticationCodeRequested(authCodeRequestedEA);
                            if (authCodeRequestedEA.Cancel)
                                return;

                            // A 3-second wait gives the user time to react before polling starts.
                            SlowDown(3000);

                            //jesli w ciagu ok. 5 min nie będzie potwierdzenia, to sobie odpuszczamy
                            DateTime start = DateTime.Now;
                            while (true)
                            {
                                // Polling stops after about 4.8 minutes, or once a cancel or
                                // unknown status has been recorded. The method then returns
                                // without an error and without importing history.
                                if ((DateTime.Now - start).TotalMinutes > 4.8 || authResult == "CANCEL" || authResult == "???") return;

                                // Each poll waits 5 seconds, so the time limit allows roughly 57
                                // polls.
                                SlowDown(5000);
                                mobileAuthRequest = CreatePOST("https://www.pekaobiznes24.pl/webcorpo/getMobileAuthorizationServlet");
                                mobileAuthRequest.Headers["org.apache.struts.taglib.html.TOKEN"] = _htmlToken;
                                try
                                {
                                    htmlResponse = DoPOST(mobileAuthRequest,
                                        @"formName=signAccessToScaRequiredDataForm&org%2Eapache%2Estruts%2Etaglib%2Ehtml%2ETOKEN=" + UrlEncodeExt(_htmlToken));
                                    jObject = Newtonsoft.Json.Linq.JObject.Parse(htmlResponse);
                                    // Status "1" means the user confirmed. Any other status keeps
                                    // the loop polling, and each poll stores the latest signedText
                                    // and oneTimePassword.
                                    authResult = jObject["status"].Value<string>();
                                    signed = jObject["signedText"].Value<string>();
                                    oneTimePassword = jObject["oneTimePassword"].Value<string>();
                                    if (authResult == "1") break;
                                }
                                catch (WebException exw)
                                {
                                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                                    HandleWebException(exw, true, out httpStatusCode);

                                    // When a poll fails, the response text held at that point is
                                    // checked for the cancellation word. If found, the next
                                    // iteration ends the import.
                                    if (htmlResponse.Contains(" anulowana "))
                                        authResult = "CANCEL"; //aplikacja anulowana
                                }
                            }

                            // The final SIGN POST returns the app's signedText as p_signed_text,
                            // along with both authorization ids and the one-time password.
                            signAccessPayload =
                            @"p_fds_device_print=" + UrlEncodeExt(p_fds_device_print) +
                            @"&org.apache.struts.taglib.html.TOKEN=" + UrlEncodeExt(_htmlToken) +
                            @"&clearP_text=N&detailedAccountId=&p_text=" + p_text + @"&showInform=0&task=SIGN" +
                            @"&scrollMemoryX=0&scrollMemoryY=0&p_key_id=&p_signed_text=" + signed + @"&originalTask=SIGN&mobileAuthorizationSmsFallback=&p_gsc_no=" + p_gsc_no +
                            @"&mobileAuthorizationId=" + mobileAuthorizationId + "&cmbAuthorizationId=" + cmbAuthorizationId +
                            @"&oneTimePassword=" + oneTimePassword;

                            // A redirect is followed as in the SMS flow, and the resulting page
                            // should be the history list.
                            htmlResponse = DoPOST(@"https://www.pekaobiznes24.pl/webcorpo/do/signAccess",
                                signAccessPayload, out responseURI);
                            if (!String.IsNullOrEmpty(responseURI)) // 302 - Moved
                                htmlResponse = DoGET((responseURI.StartsWith("http")) ? responseURI : "https://www.pekaobiznes24.pl/webcorpo/do/" + responseURI, out responseURI);

                            allhtml += Environment.NewLine + @"===SIGN PEOPAY II (SIGN)==="
                                                        + Environment.NewLine + responseURI
                                                        + Environment.NewLine + signAccessPayload
                                                        + Environment.NewLine + htmlResponse;

                            if (htmlResponse.Contains("Wystapił błąd podpisu."))
                                ThrowException("Wystapił błąd podpisu.\r\nDane:\r\n" + allhtml);
                        }
                        else ThrowException("Nieznana forma autoryzacji PSD2 dla historii operacji powyżej 90 dni ('" + _user_ord_auth_type + "').");
                    }

                    // Every non-empty response, whether signed or not, must contain the
                    // "Dokumenty" heading where the operation table starts.
                    int p1 = htmlResponse.IndexOf("Dokumenty");
                    if (p1 == -1) ThrowException("Nieoczekiwany format strony z historią operacji.\r\nDane:\r\n" + htmlResponse);

                    // Signing can return a list that turns out to be empty, so the no-data check
                    // is repeated here.
                    if (!htmlResponse.Contains("Brak danych."))
                    {
                        bool anyRowMatched = false;

                        string allHtml = htmlResponse;
                        // allHtml keeps the untrimmed page for the error message. The table is cut
                        // from "Dokumenty" to the "Początek strony" link; if that link is missing,
                        // IndexOf gives -1 and Remove throws.
                        htmlResponse = htmlResponse.Substring(p1);
                        htmlResponse = htmlResponse.Remove(htmlResponse.IndexOf("Początek strony"));

                        int p2 = 0;
                        // Rows are located by each "<tr id" occurrence, and each record ends at
                        // the next "</tr>".
                        p2 = htmlResponse.IndexOf(@"<tr id", p2);
                        while (p2 != -1)
                        {
                            string record = htmlResponse.Substring(p2,
                                htmlResponse.IndexOf(@"</tr>", p2) - p2);

                            TransactionBase t = null;

                            // Only rows with a showDetails('n', 'false') call are operations. For
                            // onclick="showDetails('370', 'false');" the position is 370.
                            System.Text.RegularExpressions.Match rm = System.Text.RegularExpressions.Regex.Match(record,
                                @"showDetails\('(?<id>\d+)', 'false'\);");
                            if (rm.Success)
                            {
                                anyRowMatched = true;

                                //onclick="showDetails('370', 'false');"
                                string idpoz = rm.Groups["id"].Value;
                                // Builds the detail request from the list request by switching
                                // task to DETAILS and chosenPosition from -1 to the row position.
                                // All filters and the page position stay the same.
                                string operationPayload = htmlrequest.Replace(@"task=LIST_SEARCH", "task=DETAILS").Replace(@"task=LIST_GO_TO_POS", "task=DETAILS");
                                operationPayload = operationPayload.Replace(@"chosenPosition=-1", "chosenPosition=" + idpoz);
                                // The second argument is true for every account except one fixed
                                // number; it makes empty card operations be skipped.
                                string operationResponse = DoPOST(
                                    @"https://www.pekaobiznes24.pl/webcorpo/do/operationHistory", operationPayload);

                                t = ParseTransactionDetails(operationResponse, account.AccountNumber != "00124000001111000000000000",
                                    String.Format("PAGE:{0}, POS:{1} z okresu: {2} - {3}",
                                        page, idpoz, dateSince.ToString("yyyy-MM-dd"), dateTo.ToString("yyyy-MM-dd")));

                                // Random pauses of 800–1000 ms around the detail and cancel
                                // requests space out the per-row traffic.
                                SlowDownRandom(800, 1000);

                                // The CANCEL post to /do/operation closes the detail view so the
                                // server is back on the same list page before the next row is
                                // opened.
                                operationPayload = String.Format("LIST_TOKEN=&TOKEN=&ascending=false&chosenPosition={0}&clearP_text=N&currPosition={1}&methodName=getP_book_date&showInform=0&task=CANCEL&scrollMemoryX=0&scrollMemoryY=0&org.apache.struts.taglib.html.TOKEN={2}",
                                    idpoz, (page == 0) ? -1 : page, UrlEncodeExt(_htmlToken));
                                operationResponse = DoPOST(
                                    @"https://www.pekaobiznes24.pl/webcorpo/do/operation", operationPayload);

                                SlowDownRandom(800, 1000);
                            }

                            // A null result means the operation was skipped as an empty card
                            // entry, and no event is raised.
                            if (t != null)
                                OnTransactionProccesed(new TransactionProcessedEA(account, t), null);

                            // Searching from p2 + 1 moves on to the next row start.
                            p2 = htmlResponse.IndexOf(@"<tr id", p2 + 1);
                        }

                        // A non-empty table with no detail links means the page layout was not
                        // recognized, so the full page is reported.
                        if (!anyRowMatched)
                            ThrowException("Błąd przy imporcie historii operacji - brak pasujących wierszy w tabeli.\r\nDane:\r\n" + allHtml);
                    }
                }
                // The loop continues while the trimmed table text shows a pagination block that is
                // not marked noNext, with two spaces before noNext as in the bank's markup.
                page++;
            } while (htmlResponse.Contains(@"pagination") && !htmlResponse.Contains(@"pagination  noNext"));
        }

        /// <summary>
        /// Parses one operation detail page into a TransactionBase. It keeps the part between the
        /// counterparty section and the additional-info section, and matches all fields with a
        /// single ordered pattern. It returns null for empty card operations when pominPusteKartowe
        /// is set. Any exception thrown in the try block is reported again, labelled with
        /// itemPagePos and with the raw page text in rd.
        /// </summary>
        private ITransaction.TransactionBase ParseTransactionDetails(string htmlTransactionDetails, bool pominPusteKartowe, string itemPagePos)
        {
            string rd = htmlTransactionDetails;
            try
            {
                // A page without a closing html tag counts as truncated. rd is shortened to start
                // at the DETAILS marker so the error message shows the relevant part.
                if (!htmlTransactionDetails.Contains("</html>"))
                {
                    if (rd.Contains("\"DETAILS\""))
                        rd = rd.Remove(0, rd.IndexOf("\"DETAILS\""));
                    ThrowException("Serwer banku nie zwrócił pełnej treści szczegółów operacji");
                }

                // Each cut is made only when its marker exists, so a page without markers is
                // matched as a whole.
                int p1 = htmlTransactionDetails.IndexOf("Dane kontrahenta/zleceniodawcy");
                if (p1 != -1) htmlTransactionDetails = htmlTransactionDetails.Substring(p1);

                p1 = htmlTransactionDetails.IndexOf("Informacje dodatkowe");
                if (p1 != -1) htmlTransactionDetails = htmlTransactionDetails.Remove(p1);

                // Encoded angle brackets are turned into spaces before decoding. Decoded, they
                // would become real "<" and ">" and stop the [^<>] field groups from matching.
                htmlTransactionDetails = htmlTransactionDetails.Replace("&lt;", " ");
                htmlTransactionDetails = htmlTransactionDetails.Replace("&gt;", " ");

                // Line-break tags in their three spellings become newlines, so multi-line values
                // such as titles stay inside the tag-free groups.
                htmlTransactionDetails = HtmlDecodeExt(htmlTransactionDetails);
                htmlTransactionDetails = htmlTransactionDetails.Replace("<br/>", Environment.NewLine);
                htmlTransactionDetails = htmlTransactionDetails.Replace("<br />", Environment.NewLine);
                htmlTransactionDetails = htmlTransactionDetails.Replace("</br>", Environment.NewLine);

                // The labels must appear in exactly this order: name, address, account, value
                // date, booking date, amount with its currency, title, operation code description,
                // signature and bank reference. A label that is missing or moved makes the whole
                // match fail, and the operation is reported as unrecognized.
                System.Text.RegularExpressions.Match m =
                    System.Text.RegularExpressions.Regex.Match(htmlTransactionDetails,
                        @"Dane kontrahenta.*<label [^<>]*>\s*Nazwa\s*</label>\s*<p [^<>]*>\s*(?<partnerName>[^<>]*)\s*</p>.*<label [^<>]*>\s*Adres\s*</label>\s*<p [^<>]*>\s*(?<partnerAdres>[^<>]*)\s*</p>.*<label [^<>]*>\s*Rachunek\s*</label>\s*<p [^<>]*>\s*(?<partnerAccountNo>[^<>]*)\s*</p>.*Szczegóły operacji.*<label [^<>]*>\s*Data waluty\s*</label>\s*<p [^<>]*>\s*(?<dataWaluty>[^<>]*)\s*</p>.*<label [^<>]*>\s*Data księgowania\s*</label>\s*<p [^<>]*>\s*(?<dataKsiegowania>[^<>]*)\s*</p>.*<label [^<>]*>\s*Kwota\s*</label>\s*<p [^<>]*>\s*<span [^<>]*>\s*(?<kwota>[^<>]*)\s*[A-Z]{3}\s*</span>\s*</p>.*<label [^<>]*>\s*Tytuł operacji\s*</label>\s*<p [^<>]*>\s*(?<tytulem>[^<>]*)\s*</p>.*<label [^<>]*>\s*Opis kodu operacji\s*</label>\s*<p [^<>]*>\s*(?<typOperacji>[^<>]*)\s*</p>.*<label [^<>]*>\s*Sygnatura\s*</label>\s*<p [^<>]*>\s*(?<sygnatura>[^<>]*)\s*</p>.*<label [^<>]*>\s*Referencje banku\s*</label>\s*<p [^<>]*>\s*(?<referencjeBanku>[^<>]*)\s*</p>",
                        System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase
                    );
                if (m.Success)
                {
                    string ref_nr = m.Groups["referencjeBanku"].Value.Trim();
                    string typOperacji = m.Groups["typOperacji"].Value.Trim();
                    string sygnatura = m.Groups["sygnatura"].Value.Trim();
                    // Only the first 10 characters, the length of the dd.MM.yyyy pattern parsed
                    // below, are kept, so any time part after the date is dropped.
                    string b_date = m.Groups["dataWaluty"].Value.Trim(); if (b_date.Length > 10) b_date = b_date.Remove(10);
                    string t_date = m.Groups["dataKsiegowania"].Value.Trim(); if (t_date.Length > 10) t_date = t_date.Remove(10);
                    string amount = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["kwota"].Value).Trim();
                    // The detail page gives no running balance, so every transaction is built with
                    // a zero balance.
                    string balance = "0,00";

                    string partner_name = m.Groups["partnerName"].Value.Trim();
                    partner_name = System.Text.RegularExpressions.Regex.Replace(partner_name, @"(\s){2,}", " ");
                    string partner_adres = m.Groups["partnerAdres"].Value.Trim();
                    partner_adres = System.Text.RegularExpressions.Regex.Replace(partner_adres, @"(\s){2,}", " ");
                    string partner_no = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["partnerAccountNo"].Value.Trim());
                    // Normalizes the counterparty number. A 34-character value that does not start
                    // with "PL" loses its first 8 characters, which leaves 26. A value accepted by
                    // IsIBANPL that starts with "PL" loses that prefix, so "PL" plus 26 digits
                    // becomes the 26 digits.
                    if (!dorvaRel.Base.Helpers.FormatExt.IsIBANNONPL(partner_no))
                    {
                        if (!partner_no.StartsWith("PL") && partner_no.Length == 34)
                            partner_no = partner_no.Substring(8);
                    }
                    else if (dorvaRel.Base.Helpers.FormatExt.IsIBANPL(partner_no) && partner_no.StartsWith("PL"))
                        partner_no = partner_no.Substring(2);

                    // Runs of two or more whitespace characters, including line breaks, shrink to
                    // one space, so a multi-line title becomes a single line.
                    string title = m.Groups["tytulem"].Value.Trim();
                    title = System.Text.RegularExpressions.Regex.Replace(title, @"(\s){2,}", " ");
                    title = System.Text.RegularExpressions.Regex.Replace(title, @"(\r\n)+", string.Empty);
                    title = title.Trim();

                    // An empty title is replaced with the VAT amount and invoice number when the
                    // page has them. For example, VAT "23,00" and invoice "FV/1" give
                    // "/VAT/23,00/INV/FV/1".
                    if (string.IsNullOrEmpty(title))
                    {
                        //dodajemy kwotę VAT i numer faktury
                        m = System.Text.RegularExpressions.Regex.Match(htmlTransactionDetails,
                            @"<label [^<>]*>\s*Kwota VAT\s*</label>\s*<p [^<>]*>\s*<span [^<>]*>\s*(?<kwotaVAT>[^<>]*)\s*[A-Z]{3}\s*</span>\s*</p>",
                            System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (m.Success) title += "/VAT/" + dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(m.Groups["kwotaVAT"].Value).Trim();
                        m = System.Text.RegularExpressions.Regex.Match(htmlTransactionDetails,
                            @"<label [^<>]*>\s*Numer faktury\s*</label>\s*<p [^<>]*>\s*(?<numerFaktury>[^<>]*)\s*</p>",
                            System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (m.Success) title += "/INV/" + m.Groups["numerFaktury"].Value.Trim();
                    }

                    // A card payment with no title even after the VAT and invoice step, and with
                    // signature NONREF, is dropped. This happens only when the caller asks for it.
                    if (pominPusteKartowe && typOperacji.ToUpper() == "TRANSAKCJA KARTĄ PŁATNICZĄ"
                        && string.IsNullOrEmpty(title) && sygnatura.ToUpper() == "NONREF")
                        return null;

                    //składanie odbiorca, tytl w szczegół
                    string change = "";
                    // The description joins name, address, counterparty number and title on
                    // separate lines, skipping empty ones.
                    if (!string.IsNullOrEmpty(partner_name)) change = partner_name;
                    if (!string.IsNullOrEmpty(partner_adres)) change += Environment.NewLine + partner_adres;
                    if (!string.IsNullOrEmpty(partner_no)) change += Environment.NewLine + partner_no;
                    if (!string.IsNullOrEmpty(title)) change += Environment.NewLine + title;

                    // The trim removes the leading newline left when the name is empty.
                    change = change.Trim();

                    // The bank reference is the transaction id. Value date and booking date are
                    // parsed with the fixed dd.MM.yyyy pattern, and amounts with nfPL, so a
                    // different date layout makes this line throw.
                    return new TransactionBase(ref_nr,
                            DateTime.ParseExact(b_date, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture),
                            DateTime.ParseExact(t_date, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture),
                            decimal.Parse(amount, nfPL), decimal.Parse(balance, nfPL),
                            typOperacji, change, partner_name, title, partner_no);
                }
                // Reached only when the field pattern does not match; the trimmed and decoded page
                // is included in the message.
                ThrowException("Nierozpoznana operacja:\r\nDane:\r\n" + htmlTransactionDetails);
            }
            catch (Exception exc)
            {
                // Wraps any failure from this method, including the messages raised above, with
                // the page and position label and the raw response text.
                ThrowException("Błąd podczas dekodowania informacji o operacji " + itemPagePos +
                    ": " + exc.Message + "\r\nDane:\r\n" + rd);
            }
            return null;
        }
        #endregion GetAccountHistory
    }
}
