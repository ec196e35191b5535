/*
 * Scrapes a merchant panel's HTML pages and form posts to report shop balances and transaction
 * history as account and transaction events. PerformRefreshImplementation loads the shop list
 * page, retrying until the session is judged sound, and passes the last body to
 * PerformDelegatedAction. PerformGetAccountDetailsImplementation cuts that page into shop boxes
 * and raises one account event per matching box. PerformGetAccountHistoryImplementation reads
 * ImportMode from the provider configuration and picks the marketplace, transactions or billing
 * walker. Each walker searches by shop and date range, pages through the result list, opens each
 * row's detail page, parses it with its own Parse method, then posts a back link before the next
 * row. The walkers call LookupTokenAndViewStateValue on each page they end up on before building
 * the next request from _sessionToken and _viewState.
 */
using IAccount;
using ITransaction;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Works only through HTML pages and form posts. The unqualified helpers it calls, such as
    /// DoGET, DoPOST, ThrowException, GetShopName and the On... event raisers, are members of the
    /// base class chain, since the class is not partial and has no static imports.
    /// </summary>
    public class PayUBizSessionManagerProvider : PayUBizSessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// The base constructor runs first; MinAccountHistoryDate is the only value set here.
        /// </summary>
        public PayUBizSessionManagerProvider() : base()
        {            
            this.MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Loads the shop list page and repeats the whole attempt while
        /// IsSessionBrokenAndNeedReEstablish judges the body, the 'Moje sklepy' marker and the
        /// final uriStr to mean the session is broken. If OpenNewSessionIfNeeded reports failure,
        /// the method returns without reaching PerformDelegatedAction.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string uriStr = "";
            string htmlResponseBody = "";
            do
            {
                // Runs on every pass, so a session judged broken by the loop condition is given a
                // chance to be reopened before the next request.
                if (!OpenNewSessionIfNeeded()) return;

                // After an authorization failure or a critical exception, no request is made.
                // htmlResponseBody and uriStr keep their previous values (empty on the first
                // pass), and the loop condition alone decides whether to go round again.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
                    htmlResponseBody = DoGET(GetBaseURL() + "/cp/shops_list?_token=" + _sessionToken, out uriStr);
                    // A non-empty uriStr is fetched once more exactly as given, without the
                    // GetBaseURL prefixing that the history walkers apply to relative addresses.
                    if (!string.IsNullOrEmpty(uriStr))
                    {
                        htmlResponseBody = DoGET(uriStr, out uriStr);
                    }
                    // Runs before the loop condition and before PerformDelegatedAction, so any
                    // later request is built from the values found on this page.
                    LookupTokenAndViewStateValue(htmlResponseBody);
                }
            } while (IsSessionBrokenAndNeedReEstablish(htmlResponseBody, "Moje sklepy", uriStr));

            // Only the body from the last pass, the one the loop condition accepted, reaches the
            // delegated action.
            PerformDelegatedAction(args, htmlResponseBody);
        }

        /// <summary>
        /// Cuts the shop list page into per-shop boxes and raises OnAccountProcessed for each box
        /// whose name matches account, or for every parsed box when account is null. It reaches
        /// ThrowException when a given account was not found or when no box matched the balance
        /// pattern; both messages carry the untrimmed page.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string htmlString, bool onlyTags)
        {
            bool parseTagsHasFinishedWithNoErros = false;
            bool accountHasBeenSuccessfulyprocessed = false;
            string htmlStringOrig = htmlString;
            // Text before the 'Moje sklepy' heading is dropped so the box search starts there; if
            // the heading is missing, the whole page is scanned.
            int ind = htmlString.IndexOf("Moje sklepy");
            if (ind != -1)
            {
                htmlString = htmlString.Substring(ind);
            }
            // The footer and everything after it are removed so box scanning stops before it.
            ind = htmlString.IndexOf("id=\"footer\"");
            if (ind != -1)
            {
                htmlString = htmlString.Remove(ind);
            }

            // Consumes the page one box at a time: each pass takes the first remaining box header
            // and deletes that box at the end, so the loop ends when no header is left. Example
            // with boxes A then B: pass one cuts from A up to B's header and removes it; pass two
            // finds B at the same index, sees no later header, and cuts up to the first '</form>'.
            while (true)
            {
                ind = htmlString.IndexOf("<div class=\"shopBoxHeader\">");
                if (ind == -1) break;

                int ind2 = htmlString.IndexOf("<div class=\"shopBoxHeader\">", ind + 1);

                // A box runs up to the next header. The last box instead runs up to the first
                // '</form>' in the remaining text.
                string shopBoxHtml = htmlString.Substring(ind, ind2 == -1 ? htmlString.IndexOf("</form>") - ind : htmlString.IndexOf("<div class=\"shopBoxHeader\">", ind + 1) - ind);                
                // Requires, in this order, an anchor with an id holding the shop name, the word
                // 'Saldo', and a span with digits, commas and whitespace followed by a
                // three-letter upper-case code. Singleline lets .* cross lines, and because .* is
                // greedy the last matching 'Saldo' and span in the box are the ones captured.
                Match m2 = Regex.Match(shopBoxHtml.Substring(shopBoxHtml.IndexOf("<div class=\"shopBoxHeader\">")), "<a id=[^<>]+>(?<shopName>[^<>]+)</a>.*Saldo.*<span [^<>]+>\\s*(?<balance>[0-9,\\s]+) [A-Z]{3}\\s*</span>",
                    RegexOptions.Singleline);

                // Boxes that fail the pattern produce nothing but are still removed below, so one
                // odd box does not stop the scan.
                if (m2.Success)
                {
                    // Set by the first parsed box whether or not it matches account; it only
                    // guards the error about no accounts being recognised.
                    parseTagsHasFinishedWithNoErros = true;

                    // The captured amount may contain whitespace allowed by the pattern;
                    // RemoveSpaces is applied before it is parsed with nfPL.
                    string accountBalanceStr = m2.Groups["balance"].Value.RemoveSpaces();
                    // The shop name is HTML-decoded before it is compared with AccountNumber and
                    // GetShopName().
                    string shopName = HtmlDecodeExt(m2.Groups["shopName"].Value);

                    if (account != null)
                    {
                        // A box counts as the requested account when its decoded name equals
                        // either the account's number or the value returned by GetShopName.
                        if (account.AccountNumber == shopName || this.GetShopName() == shopName)
                        {
                            accountHasBeenSuccessfulyprocessed = true;
                        }
                    }

                    IAccount.BankInstitutions bankInstitution = BankInstitution;
                    // With no account passed, the shop name stands in for both number and name,
                    // and the currency falls back to 'PLN'. With an account, its own number, name
                    // and currency are kept, so only the figures come from the page.
                    string accountNumber = account?.AccountNumber ?? shopName;
                    string accountName = account?.AccountName ?? shopName;
                    // Balance and available funds are both taken from the single captured balance
                    // string.
                    Decimal accountBalance = Decimal.Parse(accountBalanceStr, nfPL);
                    Decimal accountAvailableFunds = Decimal.Parse(accountBalanceStr, nfPL);
                    string accountCurrency = account?.AccountCurrency ?? "PLN";
                    IAccount.AccountBase a2 = new IAccount.AccountBase(bankInstitution, accountNumber, accountName, accountBalance, accountAvailableFunds, accountCurrency);                                        

                    // Uses the same match as above: with an account, only boxes naming it are
                    // reported; without one, every parsed box is. An AccountBase is still built
                    // for non-matching boxes but is discarded.
                    if (account == null || account.AccountNumber == shopName || this.GetShopName() == shopName)
                    {
                        OnAccountProcessed(new Events.AccountProcessedEA(a2));
                    }
                }

                // shopBoxHtml starts at ind, so removing its length deletes exactly this box and
                // brings the next header to the front of the search.
                htmlString = htmlString.Remove(ind, shopBoxHtml.Length);          
            }

            // Checked before the 'nothing recognised' case, so with an account given and no box
            // parsed at all, this message is reached first.
            if (!accountHasBeenSuccessfulyprocessed && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + "\r\n" + 
                    "Dane:\r\n" + htmlStringOrig);
            }

            // Also covers account == null: a page with no parsable box yields no events and ends
            // here.
            if (!parseTagsHasFinishedWithNoErros)
            {
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika." + "\r\n" +
                    "Dane:\r\n" + htmlStringOrig);
            }
        }

        /// <summary>
        /// Caps the history range at 90 days back from dateTo, after the base class has applied its
        /// defaults to both dates.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            // TotalDays is truncated, so a range of 90.5 days counts as 90 and is not shortened.
            int numberOfDays = (int)(dateTo - dateSince).TotalDays;            

            int numberOfDaysPayU = (int)(dateTo - dateTo.AddMonths(-3)).TotalDays;

            // The cap compared is this fixed 90 days. Example: a 200-day range gives 200 > 90, so
            // dateSince becomes dateTo minus 90 days; a 30-day range is left as it is. dateTo is
            // never changed.
            numberOfDaysPayU = 90;
            if (numberOfDays > numberOfDaysPayU)
            {
                dateSince = dateTo.AddDays(-1 * numberOfDaysPayU);
            }
        }

        /// <summary>
        /// Dispatches to one of three walkers by the ImportMode configuration value, compared
        /// case-insensitively: 'marketplace', 'transactions', or 'billing'/'zwroty'. A missing,
        /// null or unknown value falls through to billing. Only WebException is caught and
        /// rewrapped here; other exceptions pass out unchanged.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string accountImportMode = "";
            JObject sessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();

            if (sessionManagerProviderConfiguration != null)
            {
                if (sessionManagerProviderConfiguration["ImportMode"] != null)
                {
                    // Value<string>() yields null for a JSON null; the ?? keeps accountImportMode
                    // non-null so the ToLower calls below cannot fail on it.
                    accountImportMode = sessionManagerProviderConfiguration["ImportMode"].Value<string>() ?? "";
                }
            }
            
            try
            {
                if (accountImportMode.ToLower() == "marketplace")
                {
                    this.PerformGetAccountHistoryImplementationMarketplace(account, dateSince, dateTo);
                }
                else if (accountImportMode.ToLower() == "transactions")
                {
                    this.PerformGetAccountHistoryImplementationTransactions(account, dateSince, dateTo);
                }
                else if (accountImportMode.ToLower() == "billing" || accountImportMode.ToLower() == "zwroty")
                {
                    this.PerformGetAccountHistoryImplementationBilling(account, dateSince, dateTo);
                }
                else
                {
                    // Any other mode, including an empty one, behaves like billing.
                    this.PerformGetAccountHistoryImplementationBilling(account, dateSince, dateTo);
                }
            }
            catch (System.Net.WebException uEx)
            {
                // The rewrapped message adds the stack trace, _currentUri, _lastUri and
                // _lastPayload so the failing request can be traced.
                ThrowException(uEx.Message + "\r\n" + uEx.StackTrace + "\r\n" +
                    "Dane:\r\n" +
                    "URI: " + _currentUri + "\r\n" +
                    "PrevURI: " + _lastUri + "\r\n" +
                    "Payload: " + _lastPayload);
            }
        }


        /// <summary>
        /// Marketplace walker. It opens the marketplace page, finds the shop's numeric id in its
        /// option list, and posts a search on event dates between dateSince and dateTo. It then
        /// sets 50 rows per page with sortBy=-eventDate. For each row it opens the detail view,
        /// parses it with ParseTransactionMarketplace, raises OnTransactionProccesed for non-null
        /// results, and posts the back link before the next row.
        /// </summary>
        private void PerformGetAccountHistoryImplementationMarketplace(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            string uriStr = "";
            string htmlResponseBody = "";

            // The session token travels as a query parameter on every request in this walker.
            htmlResponseBody = DoGET(GetBaseURL() + "/cp/marketplace?menu=common&_token=" + _sessionToken, out uriStr);
            if (!string.IsNullOrEmpty(uriStr))
            {
                // A relative follow-up address is prefixed with GetBaseURL(); one starting with
                // 'http' is used as given. The same rule is applied after every request below.
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }

            // Must run before the search POST, because that request's URL and body embed
            // _viewState and _sessionToken.
            LookupTokenAndViewStateValue(htmlResponseBody);
            // Keeps the unsearched marketplace page so it can be attached to the pager error
            // further down.
            string htmlResponseBodyDebug = htmlResponseBody;
            // Without the 'Lista operacji' text the page is treated as unreadable and the whole
            // body goes to ThrowException.
            if (!htmlResponseBody.Contains("Lista operacji"))
            {
                ThrowException("Błąd odczytu strony z listą transakcji marketplace." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            string shopName = this.GetShopName();
            // The shop id is the value of the option whose text equals the shop name exactly;
            // Regex.Escape makes characters such as '.' or '(' in the name match literally.
            Match m3 = Regex.Match(htmlResponseBody, "<option value=\"(?<shopId>\\d+)\">" + Regex.Escape(shopName) + "</option>");
            // A second attempt uses the HTML-encoded name, for option text that holds the name in
            // encoded form. If both fail, the error shows the encoded name.
            if (!m3.Success)
            {
                shopName = HtmlEncodeExt(shopName);
                m3 = Regex.Match(htmlResponseBody, "<option value=\"(?<shopId>\\d+)\">" + Regex.Escape(shopName) + "</option>");
            }
            if (!m3.Success)
            {
                ThrowException("Nie znaleziono sklepu o podanej nazwie - '" + shopName + "'." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            string shopId = m3.Groups["shopId"].Value;

            // Search fields reused on every later post in this walker: the shop id and the
            // event-date range in yyyy-MM-dd, with the other filters sent empty. Each pager, row
            // and next-page request therefore resubmits the same filter.
            string paramStr = "mForm=mForm" +
                "&mForm%3AsearchShopId=" + shopId +
                "&mForm%3AsearchTransStatusId=" +
                "&mForm%3AcurrencyNameCombo=" +
                "&mForm%3AcFromDate_input=" +
                "&mForm%3AcToDate_input=" +
                "&mForm%3AeFromDate_input=" + dateSince.ToString("yyyy-MM-dd") +
                "&mForm%3AeToDate_input=" + dateTo.ToString("yyyy-MM-dd") +
                "&mForm%3AfromToDateValidation=true";

            // The view state goes both into the execution query parameter and into the
            // javax.faces.ViewState form field.
            htmlResponseBody = DoPOST(GetBaseURL() + "/cp/marketplace?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                paramStr +
                "&mForm%3Asearch=Szukaj" +
                "&javax.faces.ViewState=" + _viewState,
                out uriStr);
            // Up to two follow-up GETs are made after the search, one more than after most other
            // requests here.
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }
            LookupTokenAndViewStateValue(htmlResponseBody);

            // The date-range check comes first so its specific message wins over the general
            // validation error below.
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji") && htmlResponseBody.Contains("nie może być większy niż 3 miesiące"))
            {
                ThrowException("Przedział dat nie może być większy niż 3 miesiące.");
            }
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji"))
            {
                ThrowException("Wystąpiły błędy walidacji." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }
            if (htmlResponseBody.Contains("Spróbuj ponownie za moment"))
            {
                ThrowException("Historia transakcji jest chwilowo niedostępna.");
            }
            // A page with the 'Brak transakcji do wyświetlenia' text skips paging and raises no
            // events, so the 'nothing matched' error below is only reachable for a non-empty list.
            if (!htmlResponseBody.Contains("Brak transakcji do wyświetlenia"))
            {
                // The page-size select has a generated j_idt number, so it is found by its
                // onchange handler, and that number is reused to post the page size.
                m3 = Regex.Match(htmlResponseBody, "<select name=\"mForm:j_idt(?<pagerCtrlId>\\d+)\" size=\"1\" onchange=\"clickObject\\('mForm:search'\\)\">");
                if (!m3.Success)
                {
                    ThrowException("Nie znaleziono pagera danych." + "\r\n" + "Dane:" + uriStr + "\r\n" + htmlResponseBody + "\r\n\r\nMarketplace:\r\n" + htmlResponseBodyDebug);
                }
                string pagerCrtlId = m3.Groups["pagerCtrlId"].Value;

                // The page size is sent as the select's value on the first list post and again on
                // every row and next-page post.
                int recordsPerPage = 50;
                // Re-runs the search with 50 rows per page and the event-date sort, so the loop
                // starts from the first page in that layout.
                htmlResponseBody = DoPOST(
                    GetBaseURL() + "/cp/marketplace?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                    paramStr + String.Format("&mForm%3Aj_idt{0}={1}&mForm%3Asearch=Szukaj&javax.faces.ViewState={2}&mForm%3AcarList%3AsortByEventDateLink=submitted&sortBy=-eventDate", pagerCrtlId, recordsPerPage, _viewState),
                    out uriStr);
                if (!string.IsNullOrEmpty(uriStr))
                {
                    htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                }

                LookupTokenAndViewStateValue(htmlResponseBody);

                string nextPageCtrlId = "";
                bool hasNextPage;
                bool transactionFounded = false;
                do
                {
                    // The 'Następna ' link text decides whether another page follows. Its control
                    // id is read now, before htmlResponseBody is cut down to the table below and
                    // the link is lost.
                    hasNextPage = htmlResponseBody.Contains("Następna ");
                    if (hasNextPage)
                    {
                        m3 = Regex.Match(htmlResponseBody, "<a href=\"#\"[^<>]+'mForm:j_idt(?<nextPageCtrlId>\\d+)'[^<>]+>Następna ");
                        if (!m3.Success)
                        {
                            ThrowException("Nie znaleziono pagera następnej strony." + "\r\n" +
                                "Dane:\r\n" + htmlResponseBody);
                        }
                        nextPageCtrlId = m3.Groups["nextPageCtrlId"].Value;
                    }

                    // Narrows the body to the first table whose id starts with 'mForm:', ending at
                    // its first '</table>'. Both cuts are skipped when their marker is absent.
                    int ii = htmlResponseBody.IndexOf("<table id=\"mForm:");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Substring(ii);
                    }
                    ii = htmlResponseBody.IndexOf("</table>");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Remove(ii);
                    }
                    
                    // Each piece after the first begins with a row; the leading piece holds the
                    // text before the first row and normally fails the link pattern.
                    string[] allTRs = htmlResponseBody.Split(new string[] { "<tr id=\"mForm:" }, StringSplitOptions.None);
                    // Row indexes restart at 0 on each page, matching the per-page index inside
                    // the link ids.
                    int trIndex = 0;
                    foreach (string trStr in allTRs)
                    {
                        // A link id of the form 'mForm:abc:3:xyz' yields the full id for posting
                        // and 3 as tIndex, the row's position on this page.
                        Match m2 = Regex.Match(trStr, "<a href=\"#\" onclick=\"mojarra.jsfcljs[^<>]+'(?<id>mForm:[a-z]+:(?<tIndex>\\d+):[^']+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (m2.Success)
                        {
                            transactionFounded = true;
                            string trId = m2.Groups["id"].Value;
                            int trIndex2 = int.Parse(m2.Groups["tIndex"].Value);
                            // Rows must be numbered 0, 1, 2… without gaps. A link with index 3
                            // where 2 was expected reaches ThrowException with the table HTML.
                            if (trIndex2 != trIndex)
                            {
                                ThrowException(String.Format("Wykryto nieciągłość listy transakcji - el.: {0} oczekiwany: {1}:\r\n{2}", trIndex2, trIndex, htmlResponseBody));
                            }
                            // The row is then opened by posting the search fields, the page size
                            // and the URL-encoded link id as both field name and value.
                            ++trIndex;
                            
                            // wejdź w transakcję
                            string trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/marketplace?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                                paramStr + String.Format("&mForm%3Aj_idt{0}={1}&javax.faces.ViewState={2}&{3}={4}", pagerCrtlId, recordsPerPage, _viewState, UrlEncodeExt(trId), UrlEncodeExt(trId)), 
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            // Detail and back responses also go through the lookup, because the
                            // next row, back or page request is built from _viewState and
                            // _sessionToken.
                            LookupTokenAndViewStateValue(trResponseBody);

                            // ParseTransactionMarketplace returns null for operations that are not
                            // completed; those rows raise no event but are still navigated back
                            // from.
                            ITransaction.TransactionBase trans = ParseTransactionMarketplace(trResponseBody);
                            if (trans != null)
                            {
                                OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                            }

                            // powrót do listy operacji
                            Match m4 = Regex.Match(trResponseBody, "<a id=\"(?<formName>[^\"]+):back\" href=\"#\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                            // Without a back link the walk cannot go on, so ThrowException is
                            // reached. The form id found here builds both the form field and its
                            // ':back' control in the back post.
                            if (!m4.Success)
                            {
                                ThrowException("Brak identyfikatora powrotu do listy operacji.");
                            }
                            trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/marketplace?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                                m4.Groups["formName"].Value + "=" + m4.Groups["formName"].Value + "&javax.faces.ViewState=" + _viewState + "&" + m4.Groups["formName"].Value + "%3Aback=" + m4.Groups["formName"].Value + "%3Aback",
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            LookupTokenAndViewStateValue(trResponseBody);
                        }                        
                    }

                    // The next page is requested by posting the next-link control as 'submitted'
                    // together with the page size; the loop then re-reads the 'Następna ' marker
                    // on the new body.
                    if (hasNextPage)
                    {
                        htmlResponseBody = DoPOST(GetBaseURL() + "/cp/marketplace?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                            paramStr + String.Format("&mForm%3Aj_idt{0}=submitted&mForm%3Aj_idt{1}={2}&javax.faces.ViewState={3}", nextPageCtrlId, pagerCrtlId, recordsPerPage, _viewState),
                            out uriStr);
                        if (!string.IsNullOrEmpty(uriStr))
                        {
                            htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                        }

                        LookupTokenAndViewStateValue(htmlResponseBody);
                    }
                } while (hasNextPage);

                // Reached when the list was non-empty but no row on any page matched the link
                // pattern; a page of only non-completed operations still counts as found.
                if (!transactionFounded)
                {
                    ThrowException("Brak pasujących operacji na wyciągu (matchAny)." + "\r\n" +
                        "Dane:\r\n" + htmlResponseBody);
                }
            }
        }

        /// <summary>
        /// Parses a marketplace detail page. It returns null when the status is not COMPLETED, a
        /// TransactionBase when one of three patterns matches, and otherwise reaches ThrowException
        /// with the trimmed form HTML. The sign and choice of amount depend on the operation type
        /// and on TransactionAmountImportKind.
        /// </summary>
        private ITransaction.TransactionBase ParseTransactionMarketplace(string htmlString)
        {
            Match m = null;

            // Without an 'operationDetails' marker no pattern is tried, and the method goes
            // straight to the unrecognised-operation error.
            if (htmlString.Contains("operationDetails"))
            {
                // Matching is limited to the details form when it is found; otherwise the whole
                // page is used.
                int ind = htmlString.IndexOf("<form id=\"operationDetails\"");
                if (ind != -1)
                {
                    htmlString = htmlString.Substring(ind);                    
                }
                ind = htmlString.IndexOf("</form>");
                if (ind != -1)
                {
                    htmlString = htmlString.Remove(ind);
                }

                // Fullest pattern: order id, description, amount with the fee in parentheses,
                // operation type, status, the two moments, 'name' and 'E-mail', all required in
                // this order. The .* gaps are greedy under Singleline, so a label repeated later
                // in the form matches at its last occurrence.
                m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID zamówienia:\\s*<strong>(?<id>[^<>]+)</strong>\\s*</div>"
                    + ".*<td class=\"formTableLabel\">\\s*Opis:\\s*</td>\\s*<td[^<>]*>(?<opis>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Kwota\\s*<span [^<>]*>\\(Prowizja\\)</span>:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\(\\s*<span [^<>]*>(?<fee>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\)\\s*</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Status:\\s*</td>\\s*<td>(?<status>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Moment zlecenia operacji:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Moment zakończenia operacji:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*name:\\s*</td>\\s*<td>(?<nazwisko>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*E-mail:\\s*</td>\\s*<td>(?<email>[^<>]*)</td>",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);

                // Fallback without the name and e-mail rows. Those groups then read as empty
                // strings, because Groups[...] for a name the pattern lacks gives an unsuccessful,
                // empty group.
                if (!m.Success)
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID zamówienia:\\s*<strong>(?<id>[^<>]+)</strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Opis:\\s*</td>\\s*<td[^<>]*>(?<opis>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota\\s*<span [^<>]*>\\(Prowizja\\)</span>:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\(\\s*<span [^<>]*>(?<fee>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\)\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Status:\\s*</td>\\s*<td>(?<status>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Moment zlecenia operacji:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Moment zakończenia operacji:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>.*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
                // Last fallback, for an empty order id. This pattern has no id group, so the
                // transaction number comes out empty.
                if (!m.Success)
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID zamówienia:\\s*<strong></strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Opis:\\s*</td>\\s*<td[^<>]*>(?<opis>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota\\s*<span [^<>]*>\\(Prowizja\\)</span>:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\(\\s*<span [^<>]*>(?<fee>[0-9\\s,]+) \\S{3}\\s*</span>\\s*\\)\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Status:\\s*</td>\\s*<td>(?<status>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Moment zlecenia operacji:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Moment zakończenia operacji:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>.*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }

                if (m.Success)
                {
                    // Only completed operations become transactions. Any other status returns null
                    // before dates or amounts are parsed, so their format is never checked.
                    if (m.Groups["status"].Value.Trim().ToUpper() != "COMPLETED")
                    {
                        return null;
                    }

                    string _transactionType = m.Groups["operationType"].Value.Trim();
                    string _transactionNumber = m.Groups["id"].Value.Trim();
                    
                    // Groups missing from the matched pattern read as empty, so the name is built
                    // from whatever parts exist and then trimmed; with only a surname 'X' the
                    // result is 'X'.
                    string customName = (m.Groups["nazwaKlienta"].Value.Trim() + " " + m.Groups["imie"].Value.Trim() + " " + m.Groups["nazwisko"].Value.Trim()).Trim();
                    string customEmail = m.Groups["email"].Value.Trim();
                    string transactionTitle = m.Groups["opis"].Value.Trim();
                    string _transactionDescription = "";
                    // The description joins name, e-mail and title on separate lines, skipping
                    // empty parts. The final Trim drops the leading line break when the name is
                    // empty: an e-mail 'E' and a title 'T' give 'E', a newline, then 'T'.
                    if (!string.IsNullOrEmpty(customName))
                    {
                        _transactionDescription += customName;
                    }
                    if (!string.IsNullOrEmpty(customEmail))
                    {
                        _transactionDescription += Environment.NewLine + customEmail;
                    }
                    if (!string.IsNullOrEmpty(transactionTitle))
                    {
                        _transactionDescription += Environment.NewLine + transactionTitle;
                    }
                    _transactionDescription = _transactionDescription.Trim();

                    // Only the first 10 characters, the yyyy-MM-dd part, are parsed, so the
                    // captured value must be at least that long.
                    DateTime _transactionOperationDate = DateTime.ParseExact(m.Groups["dataOperacji"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime _transactionBookingDate = _transactionOperationDate;
                    // The booking date falls back to the operation date when the completion moment
                    // is empty.
                    if (!string.IsNullOrEmpty(m.Groups["dataKsiegowania"].Value))
                    {
                        _transactionBookingDate = DateTime.ParseExact(m.Groups["dataKsiegowania"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // When TransactionAmountImportKind is absent or null, accountImportMode
                    // matches none of the kinds below and the gross amount is used.
                    string accountImportMode = "";
                    JObject sessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();

                    if (sessionManagerProviderConfiguration != null)
                    {
                        if (sessionManagerProviderConfiguration["TransactionAmountImportKind"] != null)
                        {
                            accountImportMode = sessionManagerProviderConfiguration["TransactionAmountImportKind"].Value<string>();                            
                        }
                    }

                    Decimal orgAmount = Decimal.Parse(m.Groups["amount"].Value, nfPL);
                    // Operation types starting with PAYOUT or REFUND (a case-sensitive prefix
                    // test) are made negative; the fee keeps its positive sign.
                    if (_transactionType.StartsWith("PAYOUT") || _transactionType.StartsWith("REFUND"))
                    {
                        orgAmount *= Decimal.MinusOne;
                    }
                    Decimal _transactionFee = Decimal.Parse(m.Groups["fee"].Value, nfPL);

                    // Worked values for an amount of 100 and a fee of 2: GrossAmount or unknown
                    // gives 100, NetAmount gives 98, FeeAmount gives -2. For a REFUND of 100:
                    // GrossAmount gives -100, NetAmount gives -102, FeeAmount gives -2.
                    Decimal _transactionAmount = orgAmount;
                    if (accountImportMode == "GrossAmount")
                    {
                        // Multiplying by Decimal.One leaves the value unchanged, so GrossAmount
                        // gives the same result as the default.
                        _transactionAmount = Decimal.One * orgAmount;
                    }
                    else if (accountImportMode == "NetAmount")
                    {
                        _transactionAmount = (Decimal.One * orgAmount) - _transactionFee;
                    }
                    else if (accountImportMode == "FeeAmount")
                    {
                        _transactionAmount = Decimal.MinusOne * _transactionFee;
                    }

                    // The fifth argument is a zero with scale one, in the position where
                    // ParseTransactionBillingKorekta passes a balance.
                    ITransaction.TransactionBase result = new TransactionBase(
                        _transactionNumber,
                        _transactionOperationDate,
                        _transactionBookingDate,
                        _transactionAmount,
                        new Decimal(0, 0, 0, false, 1),
                        _transactionType,
                        _transactionDescription,
                        customName,
                        transactionTitle,
                        "");

                    return result;
                }
            }

            // Reached when the page lacks 'operationDetails' or no pattern matched; the null
            // return comes after ThrowException.
            ThrowException("Nierozpoznana operacja:\r\n" + htmlString);
            return null;
        }


        /// <summary>
        /// Billing walker, using the marketplace walker's search, pager and row-visiting scheme on
        /// the billing page. Rows named 'blokada' or 'zdjęcie blokady' are skipped. Linkless rows
        /// containing '&gt;korekta bilingu&lt;' or '&gt;anulowanie wypłaty&lt;' are read straight
        /// from the list. Each emitted transaction takes its amount and balance, and sometimes its
        /// dates, from the list row. In 'zwroty' mode only rows typed 'zwrot' are emitted.
        /// </summary>
        private void PerformGetAccountHistoryImplementationBilling(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            string uriStr = "";
            string htmlResponseBody = "";

            string accountImportMode = "";
            string transactionAmountImportKind = "";
            JObject sessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();

            if (sessionManagerProviderConfiguration != null)
            {
                if (sessionManagerProviderConfiguration["ImportMode"] != null)
                {
                    // The filter below compares this value exactly, so only the lower-case
                    // 'zwroty' restricts output, while the dispatcher routes any casing of it
                    // here.
                    accountImportMode = sessionManagerProviderConfiguration["ImportMode"].Value<string>() ?? "";
                }
                if (sessionManagerProviderConfiguration["TransactionAmountImportKind"] != null)
                {
                    // Chooses the list column for the amount: 'Kwota' picks the kwota column, and
                    // anything else, including an absent value, picks kwotaRozliczenia.
                    transactionAmountImportKind = sessionManagerProviderConfiguration["TransactionAmountImportKind"].Value<string>();
                }
            }

            htmlResponseBody = DoGET(GetBaseURL() + "/cp/billing?menu=common&_token=" + _sessionToken, out uriStr);
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }

            LookupTokenAndViewStateValue(htmlResponseBody);
            // The 'Billing i historia operacji' heading must be present before a search is
            // attempted.
            if (!htmlResponseBody.Contains("Billing i historia operacji"))
            {
                ThrowException("Błąd odczytu strony z listą transakcji." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            string shopName = this.GetShopName();
            // Shop lookup works as in the marketplace walker: the exact option text first, then
            // the HTML-encoded name. The error shows the encoded form when both fail.
            Match m3 = Regex.Match(htmlResponseBody, "<option value=\"(?<shopId>\\d+)\">" + Regex.Escape(shopName) + "</option>");
            if (!m3.Success)
            {
                shopName = HtmlEncodeExt(shopName);
                m3 = Regex.Match(htmlResponseBody, "<option value=\"(?<shopId>\\d+)\">" + Regex.Escape(shopName) + "</option>");
            }
            if (!m3.Success)
            {
                ThrowException("Nie znaleziono sklepu o podanej nazwie - '" + shopName + "'." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            string shopId = m3.Groups["shopId"].Value;

            // Search fields reused on every later post: the shop id, the creation-date range in
            // yyyy-MM-dd, and empty amount, type, id and currency filters.
            string paramStr = "billingSearchForm=billingSearchForm" +
                "&billingSearchForm%3AshopName=" + shopId +
                "&billingSearchForm%3AcreatedFrom_input=" + dateSince.ToString("yyyy-MM-dd") +
                "&billingSearchForm%3AcreatedTo_input=" + dateTo.ToString("yyyy-MM-dd") +
                "&billingSearchForm%3AcreatedFromTo=true" +
                "&billingSearchForm%3AamountFrom=" +
                "&billingSearchForm%3AamountTo=" +
                "&billingSearchForm%3AamountFromTo=true" +
                "&billingSearchForm%3AoperationType=" +
                "&billingSearchForm%3AtransId=" +
                "&billingSearchForm%3AcurrencySearchId=";

            htmlResponseBody = DoPOST(GetBaseURL() + "/cp/billing?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                paramStr +
                "&billingSearchForm%3Asearch=Szukaj" +
                "&javax.faces.ViewState=" + _viewState,
                out uriStr);
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }

            LookupTokenAndViewStateValue(htmlResponseBody);

            // Validation texts are checked in the same order as for marketplace: the 3-month range
            // error first, then any validation error, then the temporary-unavailability text.
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji") && htmlResponseBody.Contains("nie może być większy niż 3 miesiące"))
            {
                ThrowException("Przedział dat nie może być większy niż 3 miesiące.");
            }
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji"))
            {
                ThrowException("Wystąpiły błędy walidacji." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }
            if (htmlResponseBody.Contains("Spróbuj ponownie za moment"))
            {
                ThrowException("Historia transakcji jest chwilowo niedostępna.");
            }

            // The 'no operations' marker here includes a trailing period; a page without it goes
            // on to paging.
            if (!htmlResponseBody.Contains("Brak operacji do wyświetlenia."))
            {
                // The pager select is found by its onchange handler, as in the marketplace walker,
                // because its j_idt number is generated.
                m3 = Regex.Match(htmlResponseBody, "<select name=\"billingSearchForm:j_idt(?<pagerCtrlId>\\d+)\" size=\"1\" onchange=\"clickObject\\('billingSearchForm:search'\\)\">");
                if (!m3.Success)
                {
                    ThrowException("Nie znaleziono pagera danych." + "\r\n" +
                        "Dane:\r\n" + htmlResponseBody);
                }
                string pagerCrtlId = m3.Groups["pagerCtrlId"].Value;

                // Sets 50 rows per page and reposts the search; no sort parameter is sent for
                // billing.
                int recordsPerPage = 50;
                htmlResponseBody = DoPOST(
                    GetBaseURL() + "/cp/billing?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                    paramStr + String.Format("&billingSearchForm%3Aj_idt{0}={1}&billingSearchForm%3Asearch=Szukaj&javax.faces.ViewState={2}", pagerCrtlId, recordsPerPage, _viewState),
                    out uriStr);
                if (!string.IsNullOrEmpty(uriStr))
                {
                    htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                }

                LookupTokenAndViewStateValue(htmlResponseBody);

                string nextPageCtrlId = "";
                bool hasNextPage;
                bool transactionFounded = false;
                do
                {
                    // The next-page control is read before the body is narrowed to the grid table,
                    // which drops the pager link.
                    hasNextPage = htmlResponseBody.Contains("Następna ");
                    if (hasNextPage)
                    {
                        m3 = Regex.Match(htmlResponseBody, "<a href=\"#\"[^<>]+'billingSearchForm:j_idt(?<nextPageCtrlId>\\d+)'[^<>]+>Następna ");
                        if (!m3.Success)
                        {
                            ThrowException("Nie znaleziono pagera następnej strony." + "\r\n" +
                                "Dane:\r\n" + htmlResponseBody);
                        }
                        nextPageCtrlId = m3.Groups["nextPageCtrlId"].Value;
                    }

                    // The grid starts at the first table with role="grid" and is cut at the last
                    // '</table>', so tables nested inside the grid stay inside the row text.
                    int ii = htmlResponseBody.IndexOf("<table role=\"grid\"");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Substring(ii);
                    }
                    ii = htmlResponseBody.LastIndexOf("</table>");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Remove(ii);
                    }

                    // Rows are split on their 'data-ri' attribute; the first piece is the text
                    // before the first row and normally matches neither branch below.
                    string[] allTRs = htmlResponseBody.Split(new string[] { "<tr data-ri" }, StringSplitOptions.None);
                    // Advanced for every linked row, including skipped 'blokada' rows, and for
                    // matched correction rows, so the index check follows the grid's own
                    // numbering.
                    int trIndex = 0;
                    foreach (string trStr in allTRs)
                    {
                        // Detail rows have a link id of the form
                        // 'billingSearchForm:billingList:N:…' with withdrawal, trans or lock in
                        // the link attributes; the link text becomes the operation type.
                        Match m2 = Regex.Match(trStr, "<a id=\"(?<id>billingSearchForm:billingList:(?<tIndex>\\d+):[^\"]+)\"[^<>]+:(withdrawal|trans|lock)[^<>]+>(?<typOperacji>[^<>]+)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (m2.Success)
                        {
                            transactionFounded = true;

                            string trNazwa = m2.Groups["typOperacji"].Value.Trim();
                            // These rows are counted but not opened, and their own index is not
                            // checked. This lets later rows still match the expected index.
                            if (trNazwa == "blokada" || trNazwa == "zdjęcie blokady")
                            {
                                ++trIndex;
                                continue;
                            }

                            string trId = m2.Groups["id"].Value;
                            int trIndex2 = int.Parse(m2.Groups["tIndex"].Value);
                            // Example: rows 0 and 1 are 'blokada' rows and are skipped, leaving
                            // the counter at 2, so the next detail row must carry index 2.
                            if (trIndex2 != trIndex)
                            {
                                ThrowException(String.Format("Wykryto nieciągłość listy transakcji - el.: {0} oczekiwany: {1}:\r\n{2}", trIndex2, trIndex, htmlResponseBody));
                            }
                            // The row is opened by posting the search fields plus the URL-encoded
                            // link id marked 'submitted'.
                            ++trIndex;

                            // wejdź w transakcję
                            string trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/billing?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                                paramStr + String.Format("&" + UrlEncodeExt(trId) + "=submitted&javax.faces.ViewState={0}", _viewState),
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            LookupTokenAndViewStateValue(trResponseBody);

                            {
                                ITransaction.TransactionBase trans = null;
                                // Any exception from parsing is caught and reported again through
                                // ThrowException. The message carries the row id, the list-row
                                // HTML and the original message, not the detail page.
                                try
                                {
                                    trans = ParseTransactionBilling(trResponseBody);
                                }
                                catch (Exception ex)
                                {
                                    ThrowException("Błąd odczytu operacji billingowej (" + trId + ")" + "\r\n" +
                                        "TR:\r\n" + trStr + "\r\n" + 
                                        "Dane:\r\n" + ex.Message);
                                }

                                if (trans != null)
                                {
                                    // The list link text replaces the type parsed from the detail
                                    // page. The 'zwrot'/'prowizja' date rule and the 'zwroty'
                                    // filter below both test this text, and it also fills in the
                                    // empty type of withdrawals.
                                    trans.TransactionType = trNazwa;

                                    // Reads the list row's date and its kwota, kwotaRozliczenia
                                    // and saldo spans. The three amounts must appear in that order
                                    // as white-space:nowrap spans, each followed by a three-letter
                                    // upper-case code.
                                    m3 = Regex.Match(trStr, "<td [^<>]+>(?<dataOperacji>\\d{4}\\-\\d{2}\\-\\d{2} \\d{2}:\\d{2})</td>"
                                        + ".*<span style=\"white-space:nowrap\">(?<kwota>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                                        + ".*<span style=\"white-space:nowrap\">(?<kwotaRozliczenia>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                                        + ".*<span style=\"white-space:nowrap\">(?<saldo>[^<>]+)\\s*[A-Z]{3}\\s*</span>",
                                        RegexOptions.IgnoreCase | RegexOptions.Singleline);

                                    // 'Kwota' takes the first amount column. 'KwotaRozliczenia'
                                    // and any other value, including an empty one, take the
                                    // second.
                                    if (transactionAmountImportKind == "Kwota")
                                    {
                                        trans.TransactionAmount = Decimal.Parse(m3.Groups["kwota"].Value, nfPL);
                                    }
                                    else if (transactionAmountImportKind == "KwotaRozliczenia")
                                    {
                                        trans.TransactionAmount = Decimal.Parse(m3.Groups["kwotaRozliczenia"].Value, nfPL);
                                    }
                                    else
                                    {
                                        trans.TransactionAmount = Decimal.Parse(m3.Groups["kwotaRozliczenia"].Value, nfPL);
                                    }

                                    // For 'zwrot' and 'prowizja' rows, both dates come from the
                                    // list row's timestamp, keeping only its first 10 characters,
                                    // instead of from the detail page.
                                    if (trans.TransactionType.ToLower() == "zwrot" || trans.TransactionType.ToLower() == "prowizja")
                                    {
                                        trans.TransactionOperationDate = DateTime.ParseExact(m3.Groups["dataOperacji"].Value.Remove(10), "yyyy-MM-dd", nfPL);
                                        trans.TransactionBookingDate = DateTime.ParseExact(m3.Groups["dataOperacji"].Value.Remove(10), "yyyy-MM-dd", nfPL);
                                    }

                                    // The balance always comes from the list row and replaces the
                                    // zero set by ParseTransactionBilling.
                                    trans.TransactionBalance = Decimal.Parse(m3.Groups["saldo"].Value, nfPL);
                                }

                                if (trans != null)
                                {
                                    // In 'zwroty' mode, only rows whose list text is 'zwrot'
                                    // (case-insensitive) are emitted; in any other mode every
                                    // parsed row is.
                                    if (accountImportMode == "zwroty")
                                    {
                                        if (trans.TransactionType.ToLower() == "zwrot")
                                        {
                                            OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                                        }
                                    }
                                    else
                                    {
                                        OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                                    }
                                }
                            }

                            // powrót do listy operacji
                            Match m4 = Regex.Match(trResponseBody, "<a id=\"(?<formName>[^\"]+):back\" href=\"#\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                            // Back navigation works as in the marketplace walker, posted to the
                            // billing page, and needs the ':back' link on the detail page.
                            if (!m4.Success)
                            {
                                ThrowException("Brak identyfikatora powrotu do listy operacji.");
                            }
                            trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/billing?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                                m4.Groups["formName"].Value + "=" + m4.Groups["formName"].Value + "&javax.faces.ViewState=" + _viewState + "&" + m4.Groups["formName"].Value + "%3Aback=" + m4.Groups["formName"].Value + "%3Aback",
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            LookupTokenAndViewStateValue(trResponseBody);
                        }
                        else if (trStr.Contains(">korekta bilingu<") || trStr.Contains(">anulowanie wypłaty<"))
                        {
                            //bez szczegółów - dane z tabelki
                            m3 = Regex.Match(trStr, "<span style=\"white-space:nowrap\">(?<kwota>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                                + ".*<span style=\"white-space:nowrap\">(?<kwotaRozliczenia>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                                + ".*<span style=\"white-space:nowrap\">(?<saldo>[^<>]+)\\s*[A-Z]{3}\\s*</span>",
                                RegexOptions.IgnoreCase | RegexOptions.Singleline);

                            // Linkless rows are used only when they contain '>korekta bilingu<' or
                            // '>anulowanie wypłaty<' and three amount spans are found. Other
                            // linkless rows are ignored and do not advance the index.
                            if (m3.Success)
                            {
                                transactionFounded = true;
                                // Counted like a detail row so that the next linked row's index
                                // still lines up; these rows are never opened.
                                ++trIndex;

                                {
                                    ITransaction.TransactionBase trans = null;
                                    // Builds the transaction from the row alone.
                                    // ParseTransactionBillingKorekta fixes the type and
                                    // description, and its amount and balance are replaced just
                                    // below using the same column rules as for detail rows.
                                    trans = ParseTransactionBillingKorekta(trStr);

                                    if (trans != null)
                                    {
                                        if (transactionAmountImportKind == "Kwota")
                                        {
                                            trans.TransactionAmount = Decimal.Parse(m3.Groups["kwota"].Value, nfPL);
                                        }
                                        else if (transactionAmountImportKind == "KwotaRozliczenia")
                                        {
                                            trans.TransactionAmount = Decimal.Parse(m3.Groups["kwotaRozliczenia"].Value, nfPL);
                                        }
                                        else
                                        {
                                            trans.TransactionAmount = Decimal.Parse(m3.Groups["kwotaRozliczenia"].Value, nfPL);
                                        }

                                        trans.TransactionBalance = Decimal.Parse(m3.Groups["saldo"].Value, nfPL);
                                    }

                                    if (trans != null)
                                    {
                                        // These rows are typed 'korekta bilingu', so the 'zwroty'
                                        // filter never lets them through.
                                        if (accountImportMode == "zwroty")
                                        {
                                            if (trans.TransactionType.ToLower() == "zwrot")
                                            {
                                                OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                                            }
                                        }
                                        else
                                        {
                                            OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // The next-page post mirrors the marketplace one, with billing form field
                    // names.
                    if (hasNextPage)
                    {
                        htmlResponseBody = DoPOST(GetBaseURL() + "/cp/billing?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                            paramStr + String.Format("&billingSearchForm%3Aj_idt{0}=submitted&billingSearchForm%3Aj_idt{1}={2}&javax.faces.ViewState={3}", nextPageCtrlId, pagerCrtlId, recordsPerPage, _viewState),
                            out uriStr);
                        if (!string.IsNullOrEmpty(uriStr))
                        {
                            htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                        }

                        LookupTokenAndViewStateValue(htmlResponseBody);
                    }
                } while (hasNextPage);

                // Reached when the list was non-empty but no row matched either branch; skipped
                // 'blokada' rows still count as found, because the flag is set before they are
                // skipped.
                if (!transactionFounded)
                {
                    ThrowException("Brak pasujących operacji na wyciągu (matchAny)." + "\r\n" +
                        "Dane:\r\n" +
                        htmlResponseBody);
                }
            }
        }

        /// <summary>
        /// Parses a billing detail page from either a transaction form or a withdrawal form, trying
        /// patterns from the fullest to the plainest so optional fields are captured when present.
        /// It returns a TransactionBase with a zero balance, or reaches ThrowException with the
        /// trimmed form when no form marker exists or no pattern matches.
        /// </summary>
        private TransactionBase ParseTransactionBilling(string htmlString)
        {
            Match m = null;

            // 'transactionDetails' is tested first, so a page containing both markers is read as a
            // transaction.
            if (htmlString.Contains("transactionDetails"))
            {
                int ind = htmlString.IndexOf("<form id=\"transactionDetails\"");
                if (ind != -1)
                {
                    htmlString = htmlString.Substring(ind);
                }
                ind = htmlString.IndexOf("</form>");
                if (ind != -1)
                {
                    htmlString = htmlString.Remove(ind);
                }

                // Fullest pattern, requiring every label from 'ID transakcji' through 'E-mail' in
                // this order, including 'ID zamówienia', 'Imię' and 'Nazwisko'.
                m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                    + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*ID zamówienia:\\s*</td>\\s*<td>(?<idZamowienia>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Imię:\\s*</td>\\s*<td>(?<imie>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Nazwisko:\\s*</td>\\s*<td>(?<nazwisko>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*E-mail:\\s*</td>\\s*<td>(?<email>[^<>]*)</td>",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);

                // Same layout without the 'ID zamówienia' row, tried only when 'Nazwisko' is
                // present, since the name rows are still required.
                if (!m.Success && htmlString.Contains("Nazwisko"))
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Imię:\\s*</td>\\s*<td>(?<imie>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Nazwisko:\\s*</td>\\s*<td>(?<nazwisko>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*E-mail:\\s*</td>\\s*<td>(?<email>[^<>]*)</td>",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }

                // For pages showing 'Nazwa klienta' in place of the two name rows, with an 'ID
                // zamówienia' row; the trailing .* accepts anything after.
                if (!m.Success && htmlString.Contains("Nazwa klienta") && htmlString.Contains("ID zamówienia"))
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*ID zamówienia:\\s*</td>\\s*<td>(?<idZamowienia>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Nazwa klienta:\\s*</td>\\s*<td>(?<nazwaKlienta>[^<>]*)</td>.*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }

                // The same 'Nazwa klienta' layout, without an 'ID zamówienia' row.
                if (!m.Success && htmlString.Contains("Nazwa klienta"))
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Nazwa klienta:\\s*</td>\\s*<td>(?<nazwaKlienta>[^<>]*)</td>.*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
                // Plainest pattern, requiring only the fields up to 'Data odbioru'. It would also
                // match fuller pages, which is why it runs last: running it earlier would drop
                // names, e-mail and order id.
                if (!m.Success)
                {
                    m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                        + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                        + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>.*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
            }
            else if (htmlString.Contains("withdrawalDetails"))
            {
                // Withdrawal pages give only an id, a date and a possibly negative amount. Type,
                // title, names and e-mail stay empty, and the booking date equals the operation
                // date.
                int ind = htmlString.IndexOf("<form id=\"withdrawalDetails\"");
                if (ind != -1)
                {
                    htmlString = htmlString.Substring(ind);
                }
                ind = htmlString.IndexOf("</form>");
                if (ind != -1)
                {
                    htmlString = htmlString.Remove(ind);
                }

                m = Regex.Match(htmlString, "<td class=\"formTableLabel\">\\s*ID operacji:\\s*</td>\\s*<td>(?<id>\\d+)\\s*</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[\\-0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>.*",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            // m stays null when neither form marker is present, which also leads to the
            // unrecognised-operation error.
            if (m != null && m.Success)
            {
                string _transactionType = m.Groups["operationType"].Value.Trim();
                string _transactionNumber = m.Groups["id"].Value.Trim();
                // When captured, the order id is appended as the last line of the description.
                string extTransactionId = m.Groups["idZamowienia"].Value.Trim();

                // Only one name layout can match, so either 'nazwaKlienta' or 'imie' plus
                // 'nazwisko' contribute and the others read as empty.
                string customName = (m.Groups["nazwaKlienta"].Value.Trim() + " " + m.Groups["imie"].Value.Trim() + " " + m.Groups["nazwisko"].Value.Trim()).Trim();
                // The title is HTML-decoded, while names and e-mail are used as captured.
                string transTitle = HtmlDecodeExt(m.Groups["tytul"].Value.Trim());
                string customEmail = m.Groups["email"].Value.Trim();
                String _transactionDescription = "";
                if (!string.IsNullOrEmpty(customName))
                {
                    _transactionDescription += customName;
                }
                if (!string.IsNullOrEmpty(customEmail))
                {
                    _transactionDescription += Environment.NewLine + customEmail;
                }
                if (!string.IsNullOrEmpty(transTitle))
                {
                    _transactionDescription += Environment.NewLine + transTitle;
                }
                if (!string.IsNullOrEmpty(extTransactionId))
                {
                    _transactionDescription += Environment.NewLine + extTransactionId;
                }
                _transactionDescription = _transactionDescription.Trim();


                // The first 10 characters of each date are parsed as yyyy-MM-dd with the invariant
                // culture.
                DateTime _transactionOperationDate = DateTime.ParseExact(m.Groups["dataOperacji"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                DateTime _transactionBookingDate = _transactionOperationDate;
                if (!string.IsNullOrEmpty(m.Groups["dataKsiegowania"].Value))
                {
                    _transactionBookingDate = DateTime.ParseExact(m.Groups["dataKsiegowania"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                }

                // The detail amount is provisional: the billing walker always replaces it with a
                // list-row column.
                Decimal _transactionAmount = decimal.Parse(m.Groups["amount"].Value, nfPL);

                ITransaction.TransactionBase result = new TransactionBase(
                    _transactionNumber,
                    _transactionOperationDate,
                    _transactionBookingDate,
                    _transactionAmount,
                    new Decimal(0, 0, 0, false, 1),
                    _transactionType,
                    _transactionDescription,
                    customName,
                    transTitle,
                    "");

                return result;
            }

            // Reached when no form marker or pattern matched; the error shows the trimmed form, or
            // the whole page when no marker was found.
            ThrowException("Nierozpoznana operacja:\r\n" + htmlString);
            return null;
        }

        /// <summary>
        /// Builds a transaction from a list row that has no detail page. The row must hold a
        /// yyyy-MM-dd HH:mm timestamp cell followed by three amount spans in order.
        /// </summary>
        private ITransaction.TransactionBase ParseTransactionBillingKorekta(string htmlString)
        {
            Match m = null;

            m = Regex.Match(htmlString, "<td[^<>]+>(?<data>\\d{4}\\-\\d{2}\\-\\d{2} \\d{2}:\\d{2})</td>"
                + ".*<span style=\"white-space:nowrap\">(?<kwota>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                + ".*<span style=\"white-space:nowrap\">(?<kwotaRozliczenia>[^<>]+)\\s*[A-Z]{3}\\s*</span>"
                + ".*<span style=\"white-space:nowrap\">(?<saldo>[^<>]+)\\s*[A-Z]{3}\\s*</span>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (m.Success)
            {
                // These rows carry no identifier, so the number is empty. The type and description
                // are both fixed to 'korekta bilingu', also for rows selected by the '>anulowanie
                // wypłaty<' text.
                string _transactionNumber = "";

                string _transactionType = "korekta bilingu";
                string _transactionDescription = "korekta bilingu";

                DateTime _transactionOperationDate = DateTime.ParseExact(m.Groups["data"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                DateTime _transactionBookingDate = _transactionOperationDate;

                // The first amount column and the balance are parsed here, but the billing walker
                // overwrites both using the column rules it applies to detail rows.
                Decimal _transactionAmount = decimal.Parse(m.Groups["kwota"].Value, nfPL);
                Decimal _transactionBalance = decimal.Parse(m.Groups["saldo"].Value, nfPL);

                ITransaction.TransactionBase result = new TransactionBase(
                    _transactionNumber,
                    _transactionOperationDate,
                    _transactionBookingDate,
                    _transactionAmount,
                    _transactionBalance,
                    _transactionType,
                    _transactionDescription,
                    "",
                    "",
                    "");

                return result;
            }

            // Reached when the row lacks the timestamp cell or the three amount spans.
            ThrowException("Nierozpoznana operacja:\r\n" + htmlString);
            return null;
        }


        /// <summary>
        /// Transactions walker. It opens the transaction list, finds the shop id from the
        /// HTML-encoded shop name, and searches by creation date, with a test payment type for test
        /// accounts. It shows 10 rows per page and visits each row's detail page through
        /// ParseTransaction. Unlike the other walkers, it reads account.AccountNumber, so an
        /// account must be passed.
        /// </summary>
        private void PerformGetAccountHistoryImplementationTransactions(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            string uriStr = "";
            string htmlResponseBody = "";
            htmlResponseBody = DoGET(GetBaseURL() + "/cp/transactions?_token=" + _sessionToken, out uriStr);
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }

            LookupTokenAndViewStateValue(htmlResponseBody);
            // The 'Lista transakcji' heading must be present before a search is attempted.
            if (!htmlResponseBody.Contains("Lista transakcji"))
            {
                ThrowException("Błąd odczytu strony z listą transakcji." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            // Only the encoded form of the shop name is tried here, unlike the two-step lookup in
            // the other walkers.
            string shopName = HtmlEncodeExt(this.GetShopName());
            Match m3 = Regex.Match(htmlResponseBody, "<option value=\"(?<shopId>\\d+)\">" + Regex.Escape(shopName) + "</option>");

            if (!m3.Success)
            {
                ThrowException("Nie znaleziono sklepu o podanej nazwie - '" + shopName + "'." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }
            
            string shopId = m3.Groups["shopId"].Value;

            // The date range goes into the creation-date fields through DateTimeToString with the
            // 'y-M-d' format. The payment type field is 't' when the account number ends with
            // 'TEST' and empty otherwise.
            string paramStr = String.Format("transForm=transForm" +
                "&transForm%3Adesc=" +
                "&transForm%3AsearchShopId={0}" +
                "&transForm%3AsearchPosId=+" +
                "&transForm%3AamountFrom=" +
                "&transForm%3AamountTo=" +
                "&transForm%3AamountFromTo=true" +
                "&transForm%3AcFromDate_input={1}" +
                "&transForm%3AcToDate_input={2}" +
                "&transForm%3AeFromDate_input" + "" +
                "&transForm%3AeToDate_input=" +
                "&transForm%3AsearchTransStatusId=" +
                "&transForm%3ApaymentTypeCombo={3}" +
                "&transForm%3AtransId=" +
                "&transForm%3AorderId=" +
                "&transForm%3AsessionId=" +
                "&transForm%3AfromToDateValidation=true" +
                "&transForm%3AanotherDesc=" +
                "&transForm%3Aemail=" +
                "&transForm%3AcurrencyNameCombo=", shopId, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true), account.AccountNumber.EndsWith("TEST") ? "t" : "");

            // The search button value is sent URL-encoded, with the view state both in the query
            // and in the form body.
            htmlResponseBody = DoPOST(GetBaseURL() + "/cp/transactions?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                paramStr +
                "&transForm%3Asearch=Poka%C5%BC" +
                "&javax.faces.ViewState=" + _viewState,
                out uriStr);
            if (!string.IsNullOrEmpty(uriStr))
            {
                htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
            }
            
            LookupTokenAndViewStateValue(htmlResponseBody);

            // Here the unavailability text is checked before the generic validation error, so a
            // page carrying both reports unavailability.
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji") && htmlResponseBody.Contains("nie może być większy niż 3 miesiące"))
            {
                ThrowException("Przedział dat nie może być większy niż 3 miesiące.");
            }
            if (htmlResponseBody.Contains("Spróbuj ponownie za moment"))
            {
                ThrowException("Historia transakcji jest chwilowo niedostępna.");
            }
            if (htmlResponseBody.Contains("Wystąpiły błędy walidacji"))
            {
                ThrowException("Wystąpiły błędy walidacji." + "\r\n" +
                    "Dane:\r\n" + htmlResponseBody);
            }

            // The 'Brak transakcji do wyświetlenia.' marker, with its period, skips paging and
            // raises no events.
            if (!htmlResponseBody.Contains("Brak transakcji do wyświetlenia."))
            {
                // The pager select is found by its onchange handler because its j_idt number is
                // generated.
                m3 = Regex.Match(htmlResponseBody, "<select name=\"transForm:j_idt(?<pagerCtrlId>\\d+)\" size=\"1\" onchange=\"clickObject\\('transForm:search'\\)\">");
                if (!m3.Success)
                {
                    ThrowException("Nie znaleziono pagera danych." + "\r\n" +
                        "Dane:\r\n" + htmlResponseBody);
                }
                string pagerCrtlId = m3.Groups["pagerCtrlId"].Value;

                // 10 rows per page in this walker, against 50 in the other two.
                int recordsPerPage = 10;

                // Reposts the search with the page size so the loop starts from the first page in
                // that layout.
                htmlResponseBody = DoPOST(
                    GetBaseURL() + "/cp/transactions?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                    paramStr + String.Format("&transForm%3Aj_idt{0}={1}&transForm%3Asearch=Poka%C5%BC&javax.faces.ViewState=", pagerCrtlId, recordsPerPage) + _viewState,
                    out uriStr);
                if (!string.IsNullOrEmpty(uriStr))
                {
                    htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                }

                LookupTokenAndViewStateValue(htmlResponseBody);

                string nextPageCtrlId = "";
                bool hasNextPage;
                bool transactionFounded = false;
                do
                {
                    // The next-page control is read before the body is cut to the rows below.
                    hasNextPage = htmlResponseBody.Contains("Następna ");
                    if (hasNextPage)
                    {
                        m3 = Regex.Match(htmlResponseBody, "<a href=\"#\"[^<>]+'transForm:j_idt(?<nextPageCtrlId>\\d+)'[^<>]+>Następna ");
                        if (!m3.Success)
                        {
                            ThrowException("Nie znaleziono pagera następnej strony." + "\r\n" +
                                "Dane:\r\n" + htmlResponseBody);
                        }
                        nextPageCtrlId = m3.Groups["nextPageCtrlId"].Value;
                    }

                    // The row text starts just after the first row whose id begins with
                    // 'transForm:carList:ch' and ends before the last '="footer"' attribute;
                    // either cut is skipped when its marker is absent.
                    int ii = htmlResponseBody.IndexOf("<tr id=\"transForm:carList:ch");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Substring(ii + ("<tr id=\"transForm:carList:ch").Length);
                    }
                    ii = htmlResponseBody.LastIndexOf("=\"footer\"");
                    if (ii != -1)
                    {
                        htmlResponseBody = htmlResponseBody.Remove(ii);
                    }

                    // Split on row ids; each piece is then tested for a detail link, as in the
                    // marketplace walker.
                    string[] allTRs = htmlResponseBody.Split(new string[] { "<tr id=\"transForm:" }, StringSplitOptions.None);
                    int trIndex = 0;
                    foreach (string trStr in allTRs)
                    {
                        // A link id of the form 'transForm:abc:3:xyz' yields the full id for
                        // posting and 3 as the row's index on this page.
                        Match m2 = Regex.Match(trStr, "<a href=\"#\" onclick=\"mojarra.jsfcljs[^<>]+'(?<id>transForm:[a-z]+:(?<tIndex>\\d+):[^']+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (m2.Success)
                        {
                            transactionFounded = true;
                            // Rows must be numbered 0, 1, 2… per page without gaps; any jump
                            // reaches ThrowException with the row HTML.
                            int trIndex2 = int.Parse(m2.Groups["tIndex"].Value);
                            if (trIndex2 != trIndex)
                            {
                                ThrowException(String.Format("Wykryto nieciągłość listy transakcji - el.: {0} oczekiwany: {1}:\r\n{2}", trIndex2, trIndex, htmlResponseBody));
                            }
                            ++trIndex;
                            // The row is opened by posting the search fields plus the URL-encoded
                            // link id marked 'submitted'.
                            string trId = m2.Groups["id"].Value;

                            // wejdź w transakcję
                            string trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/transactions?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                                paramStr + "&" + UrlEncodeExt(trId) + "=submitted&javax.faces.ViewState=" + _viewState,
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            LookupTokenAndViewStateValue(trResponseBody);

                            // ParseTransaction returns null for pages without 'zakończona'; those
                            // rows raise no event but are still navigated back from.
                            ITransaction.TransactionBase trans = ParseTransaction(trResponseBody, account);
                            if (trans != null)
                            {
                                OnTransactionProccesed(new Events.TransactionProcessedEA(account, trans));
                            }

                            // powrót do listy operacji
                            Match m4 = Regex.Match(trResponseBody, "<a id=\"(?<formName>[^\"]+):back\" href=\"#\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                            // A missing back link stops the walk through ThrowException; the found
                            // form id builds the back post.
                            if (!m4.Success)
                            {
                                ThrowException("Brak identyfikatora powrotu do listy operacji.");
                            }
                            trResponseBody = DoPOST(
                                GetBaseURL() + "/cp/transactions?execution=" + _viewState + "&_token=" + _sessionToken + "&menu=common",
                                m4.Groups["formName"].Value + "=" + m4.Groups["formName"].Value + "&javax.faces.ViewState=" + _viewState + "&" + m4.Groups["formName"].Value + "%3Aback=" + m4.Groups["formName"].Value + "%3Aback",
                                out uriStr);
                            if (!string.IsNullOrEmpty(uriStr))
                            {
                                trResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                            }

                            LookupTokenAndViewStateValue(trResponseBody);
                        }
                    }

                    // The next page is posted as the next-link control 'submitted' plus the page
                    // size, followed by the same redirect and lookup steps.
                    if (hasNextPage)
                    {
                        htmlResponseBody = DoPOST(GetBaseURL() + "/cp/transactions?execution=" + _viewState + "&menu=common&_token=" + _sessionToken,
                            paramStr + String.Format("&transForm%3Aj_idt{0}=submitted&transForm%3Aj_idt{1}={2}&javax.faces.ViewState=", nextPageCtrlId, pagerCrtlId, recordsPerPage) + _viewState,
                            out uriStr);
                        if (!string.IsNullOrEmpty(uriStr))
                        {
                            htmlResponseBody = DoGET(uriStr.StartsWith("http") ? uriStr : GetBaseURL() + uriStr, out uriStr);
                        }

                        LookupTokenAndViewStateValue(htmlResponseBody);
                    }
                } while (hasNextPage);

                // Reached when the list was non-empty but no row on any page had a detail link.
                if (!transactionFounded)
                {
                    ThrowException("Brak pasujących operacji na wyciągu (matchAny)." + "\r\n" +
                        "Dane:\r\n" + htmlResponseBody);
                }
            }
        }

        /// <summary>
        /// Parses a transaction detail page. It returns null unless the page contains 'zakończona'.
        /// Otherwise it tries three patterns from fullest to plainest and builds a TransactionBase
        /// with a zero balance, or reaches ThrowException with the trimmed form.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(string htmlString, IAccount.IAccount account)
        {
            Match m = null;

            // The completion check runs on the whole page before trimming, so the word appearing
            // anywhere on the page lets parsing go on.
            if (!htmlString.Contains("zakończona"))
            {
                return null;
            }
            
            // Matching is limited to the details form when it is found; otherwise the whole page
            // is matched.
            int ind = htmlString.IndexOf("<form id=\"transactionDetails\"");
            if (ind != -1)
            {
                htmlString = htmlString.Substring(ind);
            }
            ind = htmlString.IndexOf("</form>");
            if (ind != -1)
            {
                htmlString = htmlString.Remove(ind);
            }
                
            // Fullest layout, with 'Imię', 'Nazwisko' and 'E-mail'; the amount may carry a minus
            // sign, unlike in the marketplace parser.
            m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[\\-0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*Imię:\\s*</td>\\s*<td>(?<imie>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*Nazwisko:\\s*</td>\\s*<td>(?<nazwisko>[^<>]*)</td>"
                + ".*<td class=\"formTableLabel\">\\s*E-mail:\\s*</td>\\s*<td>(?<email>[^<>]*)</td>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // The 'Nazwa klienta' layout; the trailing .* accepts any further rows.
            if (!m.Success)
            {
                m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                    + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[\\-0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Nazwa klienta:\\s*</td>\\s*<td>(?<nazwaKlienta>[^<>]*)</td>.*",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            // Plainest layout, tried last so it does not displace the fuller ones that also
            // capture names and e-mail.
            if (!m.Success)
            {
                m = Regex.Match(htmlString, "<div class=\"transIdTitle\">\\s*ID transakcji:\\s*<strong>(?<id>\\d+)</strong>\\s*</div>"
                    + ".*<td class=\"formTableLabel\">\\s*Tytuł transakcji:\\s*</td>\\s*<td [^<>]*>(?<tytul>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Kwota:\\s*</td>\\s*<td>\\s*<span [^<>]*>(?<amount>[\\-0-9\\s,]+) \\S{3}\\s*</span>\\s*</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Typ operacji:\\s*</td>\\s*<td>(?<operationType>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data utworzenia:\\s*</td>\\s*<td>(?<dataOperacji>[^<>]*)</td>"
                    + ".*<td class=\"formTableLabel\">\\s*Data odbioru:\\s*</td>\\s*<td>(?<dataKsiegowania>[^<>]*)</td>.*",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            if (m.Success)
            {
                string _transactionNumber = m.Groups["id"].Value.Trim();

                string _transactionType = m.Groups["operationType"].Value.Trim();
                // Same name assembly as in the other parsers: groups missing from the matched
                // pattern add nothing after the trim.
                string customName = (m.Groups["nazwaKlienta"].Value.Trim() + " " + m.Groups["imie"].Value.Trim() + " " + m.Groups["nazwisko"].Value.Trim()).Trim();
                string transTitle = HtmlDecodeExt(m.Groups["tytul"].Value.Trim());
                string customEmail = m.Groups["email"].Value.Trim();
                String _transactionDescription = "";
                if (!string.IsNullOrEmpty(customName))
                {
                    _transactionDescription += customName;
                }
                if (!string.IsNullOrEmpty(customEmail))
                {
                    _transactionDescription += Environment.NewLine + customEmail;
                }
                if (!string.IsNullOrEmpty(transTitle))
                {
                    _transactionDescription += Environment.NewLine + transTitle;
                }
                _transactionDescription = _transactionDescription.Trim();

                DateTime _transactionOperationDate = DateTime.ParseExact(m.Groups["dataOperacji"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                // Unlike the other parsers, the booking date has no fallback to the operation
                // date: an empty or shorter 'Data odbioru' value makes Substring throw.
                DateTime _transactionBookingDate = DateTime.ParseExact(m.Groups["dataKsiegowania"].Value.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                // The signed amount is used as shown; no TransactionAmountImportKind setting
                // applies in this mode.
                Decimal _transactionAmount = decimal.Parse(m.Groups["amount"].Value, nfPL);

                ITransaction.TransactionBase result = new TransactionBase(
                    _transactionNumber,
                    _transactionOperationDate,
                    _transactionBookingDate,
                    _transactionAmount,
                    new Decimal(0, 0, 0, false, 1),
                    _transactionType,
                    _transactionDescription,
                    customName,
                    transTitle,
                    "");

                return result;
            }

            // Reached when none of the three patterns matched the trimmed form.
            ThrowException("Nierozpoznana operacja:\r\n" + htmlString);
            return null;
        }


    }
}
