/*
 * Imports account balance and transaction history from a payment web panel session, building on
 * its session-manager base class. Refresh posts the session's csrf token to a dashboard endpoint
 * and repeats through the base session helpers until the reply no longer calls for a new session.
 * GetAccountDetails then reads balance and blocked amount out of that reply. History import first
 * clamps the date range, then dispatches on the ImportMode configuration value to one of several
 * readers: paged JSON tables for transactions, refunds and card sales, an HTML charges list, a
 * panel-generated CSV report or an API-generated CSV report. Every reader turns rows into
 * TransactionBase objects and raises them one by one through OnTransactionProccesed; the panel
 * table and charges readers also send the _csrf value held by the session.
 */
using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers {
    /// <summary>
    /// Implements ISessionManagerAccounts and ISessionManager by overriding the base class's
    /// Perform...Implementation hooks; _csrf, the error flags and the HTTP helpers used below are
    /// not declared here and come from the base.
    /// </summary>
    public class TPaySessionManagerProvider : TPaySessionManager, ISessionManagerAccounts, ISessionManager {
        public TPaySessionManagerProvider() : base() {
            // Fixes the inherited MinAccountHistoryDate to a constant.
            MinAccountHistoryDate = new DateTime(2011, 01, 01);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args) {
            HttpRequestMessage req = null;
            string postData = "";
            string responseString = "";
            string respFromUrl = "";
            // Each pass may open a fresh session; the loop repeats while
            // IsSessionBrokenAndNeedReEstablish, given the reply and the marker text expected on a
            // good dashboard page, says the session must be rebuilt.
            do {
                // A false result ends the refresh without calling PerformDelegatedAction.
                if (!OpenNewSessionIfNeeded())
                    return;

                // When authorization already failed or a critical exception was recorded, no
                // request is sent and respFromUrl keeps its previous value for the loop check.
                if (!_authorizedHasFailed && !_criticalExceptionOccured) {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try {
                        // The session's csrf token is the only form field of this POST.
                        postData = "csrf=" + UrlEncodeExt(_csrf);
                        req = CreatePOST2(GetBASEURL() + "/DashboardView/Get/DashboardWrapper", throwExceptionOnWebException: true);
                        SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
                        // The returned value goes to respFromUrl and the out value to
                        // responseString; both are handed to the loop check.
                        respFromUrl = DoPOST2(req, postData, out responseString);
                    }
                    catch (HttpRequestException e) {
                        // A 401 seen only in the exception text becomes the "Unauthorized" marker
                        // so the loop check can ask for a new session; any other
                        // HttpRequestException propagates.
                        if (e.Message.Contains("401"))
                            respFromUrl = "Unauthorized";
                        else
                            throw;
                    }
                    catch (WebException e) {
                        HttpStatusCode status = HttpStatusCode.OK;
                        // HandleWebException reports the HTTP status; 403 and 401 become marker
                        // strings for the loop check and every other status rethrows the original
                        // exception.
                        HandleWebException(e, false, out status);
                        if (status == HttpStatusCode.Forbidden)
                            respFromUrl = "Forbidden";
                        else if (status == HttpStatusCode.Unauthorized)
                            respFromUrl = "Unauthorized";
                        else
                            throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(respFromUrl, "Stan konta", responseString));

            // Runs the caller's delegated action with the final value of respFromUrl.
            PerformDelegatedAction(args, respFromUrl);
        }

        /// <summary>
        /// Extracts balance and blocked amount from the dashboard reply and raises at most one
        /// AccountProcessed event; rspSource keeps the untouched reply for the error text.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string responseString, bool onlyTags) {
            bool success = false;
            string rspSource = responseString;

            // Narrows the reply to the block from the balance label up to the last-login label so
            // the regex scans only that part; either cut is skipped when its label is missing.
            int pos1 = responseString.IndexOf("Stan konta");
            if (pos1 != -1)
                responseString = responseString.Substring(pos1);

            pos1 = responseString.IndexOf("Ostatnie logowanie");
            if (pos1 != -1)
                responseString = responseString.Remove(pos1);

            // The removed sequences are literal backslash escapes, not real line breaks, matching
            // markup carried inside a JSON string; the pattern likewise expects escaped closing
            // div tags.
            responseString = responseString.Replace(@"\r\n", "");
            responseString = responseString.Replace(@"\n", "");
            // Each amount is captured up to a space followed by three non-space characters, which
            // are dropped; Singleline lets .* span from the balance block to the blocked-amount
            // block.
            Match m = Regex.Match(responseString, @"Stan konta\s*<\\\/div>\s*<div [^<>]*>\s*(?<stan>[^<>]+) \S{3}\s*<\\\/div>.*Kwota zablokowana\s*<\\\/div>\s*<div [^<>]*>\s*(?<zablokowane>[^<>]+) \S{3}\s*<\\\/div>", RegexOptions.Singleline);
            if (m.Success) {
                success = true;
                string stan = m.Groups["stan"].Value;
                string zablokowane = m.Groups["zablokowane"].Value;

                // The balance is the "stan" value; the available balance is the "stan" value less
                // the "zablokowane" value.
                AccountBase account = new AccountBase(BankInstitution, a?.AccountNumber ?? "", a?.AccountName ?? "", decimal.Parse(stan, nfPL), decimal.Parse(stan, nfPL) - decimal.Parse(zablokowane, nfPL));
                // With no account given the parsed account is always reported; otherwise it is
                // built with a's number and reported only when that number comes back equal.
                if (a == null || account.AccountNumber == a.AccountNumber)
                    OnAccountProcessed(new AccountProcessedEA(account));
            }

            // A reply without both labels in the expected shape ends in ThrowException with the
            // raw reply attached.
            if (!success)
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika." + Environment.NewLine + "Dane:" + Environment.NewLine + rspSource);
        }

        /// <summary>
        /// Applies the base defaults, then caps the end date at today and the span at 180 days by
        /// moving the start forward. For example, with dateTo today and dateSince 200 days back,
        /// dateSince becomes 180 days back; a 179-day span is left alone.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo) {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            if (dateTo > DateTime.Today)
                dateTo = DateTime.Today;

            if (dateTo.Subtract(dateSince).TotalDays >= 180) {
                dateSince = dateTo.AddDays(-180);
            }
        }

        /// <summary>
        /// Chooses the reader from the ImportMode configuration string; a missing configuration,
        /// missing key or unknown value falls back to the JSON transaction table, as do "JSON" and
        /// "transakcje". Matching is exact and case-sensitive.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction) {
            string ImportMode = "";
            JObject configSM = GetSessionManagerProviderConfiguration();
            if (configSM != null && configSM["ImportMode"] != null)
                ImportMode = configSM["ImportMode"].Value<string>() ?? "";

            if (ImportMode == "JSON") {
                PerformGetAccountHistoryImplementationFromJSONTransactions(account, dateSince, dateTo);
            }
            else if (ImportMode == "FILE") {
                PerformGetAccountHistoryImplementationFromFile(account, dateSince, dateTo);
            }
            else if (ImportMode == "transakcje") {
                PerformGetAccountHistoryImplementationFromJSONTransactions(account, dateSince, dateTo);
            }
            else if (ImportMode == "zwroty") {
                PerformGetAccountHistoryImplementationFromJSONZwroty(account, dateSince, dateTo);
            }
            else if (ImportMode == "API") {
                PerformGetAccountHistoryImplementationFromAPIReport(account, dateSince, dateTo);
            }
            else if (ImportMode == "karty") {
                PerformGetAccountHistoryImplementationFromJSONCards(account, dateSince, dateTo);
            }
            else if (ImportMode == "obciążenia") {
                PerformGetAccountHistoryImplementationFromJSONHTMLObciazenia(account, dateSince, dateTo);
            }
            else {
                PerformGetAccountHistoryImplementationFromJSONTransactions(account, dateSince, dateTo);
            }
        }

        /// <summary>
        /// Reads the transactions table page by page. A first small probe (page 1, limit 5) over
        /// the whole range only compares the table's total with maxRowsForExport; when the total
        /// exceeds it, the range is walked one day at a time instead.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromJSONTransactions(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            HttpRequestMessage req = null;
            JObject json = null;
            string postData = "";
            string response = "";
            bool splitByDates = false;

            // The date filter is URL-encoded and upper-cased, which can only touch hex escapes in
            // a string of digits and separators; %2B is then turned back into a literal plus,
            // which form decoding reads as a space between date and time.
            postData = $"table=tpayPop%5CTransaction%5CTable%5CTransactionListElasticTable&orderBy=tra_time_create&orderWay={"asc"}&page={1}&limit={5}&search%5Btra_time_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&order%5Btra_time_create%5D%5BisDefault%5D=true&order%5Btra_time_create%5D%5BcolumnName%5D=tra_time_create&order%5Btra_time_create%5D%5BorderWay%5D=desc&order%5Btra_time_create%5D%5Bposition%5D=1&uniqueId=tpayPop_Transaction_Table_TransactionListElasticTableundefined&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";
            req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
            SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
            // The out argument and the result share response, so the returned body is what remains
            // and is parsed.
            response = DoPOST2(req, postData, out response);

            json = JObject.Parse(response);
            int MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
            if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT)
                splitByDates = true;

            // Outer loop: one pass for the whole range, or one pass per day from dateSince to
            // dateTo when splitting; the dateSince parameter itself is advanced.
            do {
                bool fetchAgain = false;
                int page = 1;
                int rowsFetched = 0;
                // Inner loop requests 100 rows per page, restarting at page 1 for each day.
                do {
                    fetchAgain = false;

                    // In split mode both ends of the filter are dateSince, so each request covers
                    // a single day.
                    if (splitByDates)
                        postData = $"table=tpayPop%5CTransaction%5CTable%5CTransactionListElasticTable&orderBy=tra_time_create&orderWay={"asc"}&page={page}&limit={100}&search%5Btra_time_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateSince.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&order%5Btra_time_create%5D%5BisDefault%5D=true&order%5Btra_time_create%5D%5BcolumnName%5D=tra_time_create&order%5Btra_time_create%5D%5BorderWay%5D=desc&order%5Btra_time_create%5D%5Bposition%5D=1&uniqueId=tpayPop_Transaction_Table_TransactionListElasticTableundefined&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";
                    else
                        postData = $"table=tpayPop%5CTransaction%5CTable%5CTransactionListElasticTable&orderBy=tra_time_create&orderWay={"asc"}&page={page}&limit={100}&search%5Btra_time_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&order%5Btra_time_create%5D%5BisDefault%5D=true&order%5Btra_time_create%5D%5BcolumnName%5D=tra_time_create&order%5Btra_time_create%5D%5BorderWay%5D=desc&order%5Btra_time_create%5D%5Bposition%5D=1&uniqueId=tpayPop_Transaction_Table_TransactionListElasticTableundefined&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";

                    req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
                    SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
                    response = DoPOST2(req, postData, out response);

                    json = JObject.Parse(response);
                    MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
                    // If one day, or the whole range when not splitting, still holds more rows
                    // than maxRowsForExport, the import stops with an error asking for a narrower
                    // range.
                    if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT) {
                        ThrowException($"Przekroczono limit operacji, który wynosi {MAX_ROWS_COUNT} pozycji." + Environment.NewLine + "Zawęź zakres historii operacji.");
                    }

                    JArray jTransactions = json["GetTableUsecase"]["data"]["data"].Value<JArray>();
                    foreach (JObject jTransaction in jTransactions) {
                        rowsFetched++;

                        long traId = (long)jTransaction["tra_id"];

                        byte transactionStatus = jTransaction["tra_status"].Value<byte>();
                        // Only rows with status 2 become transactions; rows with other statuses
                        // are skipped.
                        if (transactionStatus == 2) {
                            TransactionBase transaction = ParseTransaction(jTransaction);
                            if (transaction != null) {
                                string refNumber = transaction.TransactionRefNumber;
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), refNumber);
                            }
                        }
                    }

                    int MAX_PAGE_COUNT = json["GetTableUsecase"]["data"]["pagination"]["max"].Value<int>();
                    int CURRENT_PAGE = json["GetTableUsecase"]["data"]["pagination"]["page"].Value<int>();
                    // Another page is requested only when this one had rows and the reported page
                    // number is below the reported maximum; with max 3, pages 1 and 2 set
                    // fetchAgain and page 3 ends the loop.
                    if (jTransactions.Count > 0 && CURRENT_PAGE < MAX_PAGE_COUNT)
                        fetchAgain = true;

                    page++;
                } while (fetchAgain); // end of do-while loop (Raw)

                // Moves to the next day; the outer condition stops once dateTo has been processed,
                // so a three-day range split by days takes three outer passes.
                if (splitByDates)
                    dateSince = dateSince.AddDays(1);
            } while (splitByDates && dateSince <= dateTo); // end of do-while loop (Split Days)
        }

        /// <summary>
        /// Maps the numeric currency codes found in card rows to the letter codes compared against
        /// the account currency; any other code throws, which aborts the whole card import.
        /// </summary>
        private static string DecodeCurrencyCode(int code) {
            switch (code) {
                case 840:
                    return "USD";
                case 978:
                    return "EUR";
                case 985:
                    return "PLN";
                case 826:
                    return "GBP";
                default:
                    throw new Exception(string.Format("Nieznany kod waluty ({0}).", code));
            }
        }

        /// <summary>
        /// Follows the same probe, day splitting and paging scheme as the transaction reader, but
        /// over the refunds table ordered by chb_id and filtered on time_create, with a fixed
        /// uniqueId in the form.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromJSONZwroty(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            HttpRequestMessage req = null;
            JObject json = null;
            string response = "";
            string postData = "";
            JObject configSM = GetSessionManagerProviderConfiguration();
            if (configSM != null && configSM["DebugMode"] != null)
                configSM["DebugMode"].Value<string>();

            bool splitByDates = false;

            // USD 840
            // EUR 978
            // PLN 985
            // GBP 826

            postData = $"table=tpayPop%5CRefundElastic%5CTable%5CRefundElasticTable&orderBy=chb_id&orderWay={"asc"}&page={1}&limit={5}&search%5Btime_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&uniqueId={"34dbcae02257b5cd713c0206f091ec5e"}&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0&order%5Bchb_id%5D%5BisDefault%5D=true&order%5Bchb_id%5D%5BcolumnName%5D=chb_id&order%5Bchb_id%5D%5BorderWay%5D=asc&order%5Bchb_id%5D%5Bposition%5D=1";
            req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
            SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
            response = DoPOST2(req, postData, out response);

            json = JObject.Parse(response);
            int MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
            if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT)
                splitByDates = true;

            do {
                bool fetchAgain = false;
                int page = 1;
                int rowsFetched = 0;
                do {
                    fetchAgain = false;

                    if (splitByDates)
                        postData = $"table=tpayPop%5CRefundElastic%5CTable%5CRefundElasticTable&orderBy=chb_id&orderWay={"asc"}&page={page}&limit={100}&search%5Btime_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateSince.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&uniqueId={"34dbcae02257b5cd713c0206f091ec5e"}&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0&order%5Bchb_id%5D%5BisDefault%5D=true&order%5Bchb_id%5D%5BcolumnName%5D=chb_id&order%5Bchb_id%5D%5BorderWay%5D=asc&order%5Bchb_id%5D%5Bposition%5D=1";
                    else
                        postData = $"table=tpayPop%5CRefundElastic%5CTable%5CRefundElasticTable&orderBy=chb_id&orderWay={"asc"}&page={page}&limit={100}&search%5Btime_create%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&filterBox=true&uniqueId={"34dbcae02257b5cd713c0206f091ec5e"}&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0&order%5Bchb_id%5D%5BisDefault%5D=true&order%5Bchb_id%5D%5BcolumnName%5D=chb_id&order%5Bchb_id%5D%5BorderWay%5D=asc&order%5Bchb_id%5D%5Bposition%5D=1";

                    req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
                    SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
                    response = DoPOST2(req, postData, out response);

                    json = JObject.Parse(response);
                    MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
                    if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT) {
                        ThrowException($"Przekroczono limit operacji, który wynosi {MAX_ROWS_COUNT} pozycji." + Environment.NewLine + "Zawęź zakres historii operacji.");
                    }

                    JArray jTransactions = json["GetTableUsecase"]["data"]["data"].Value<JArray>();
                    foreach (JObject jTransaction in jTransactions) {
                        rowsFetched++;
                        long chbId = (long)jTransaction["chb_id"];

                        byte chbStatus = jTransaction["chb_status"].Value<byte>();
                        // Only refunds with status 5, 6 or 10 are imported; ParseZwrot makes their
                        // amounts negative.
                        if (chbStatus == 5 || chbStatus == 6 || chbStatus == 10) {
                            TransactionBase transaction = ParseZwrot(jTransaction);
                            if (transaction != null) {
                                string refNumber = transaction.TransactionRefNumber;
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), refNumber);
                            }
                        }
                    }

                    int MAX_PAGE_COUNT = json["GetTableUsecase"]["data"]["pagination"]["max"].Value<int>();
                    int CURRENT_PAGE = json["GetTableUsecase"]["data"]["pagination"]["page"].Value<int>();
                    if (jTransactions.Count > 0 && CURRENT_PAGE < MAX_PAGE_COUNT)
                        fetchAgain = true;

                    page++;
                } while (fetchAgain); // end of do-while loop (Raw)

                if (splitByDates)
                    dateSince = dateSince.AddDays(1);
            } while (splitByDates && dateSince <= dateTo); // end of do-while loop (Split Days)
        }



        /// <summary>
        /// Reads card sales with the same probe, day splitting and paging as the transaction
        /// reader, filtered and ordered on csa_time_end.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromJSONCards(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            HttpRequestMessage req = null;
            JObject json = null;
            string postData = "";
            string response = "";
            JObject configSM = GetSessionManagerProviderConfiguration();
            bool TestMode = false;
            // A true TestMode value switches to the sandbox table; the table name goes into both
            // the table field and uniqueId.
            if (configSM != null && configSM["TestMode"] != null)
                TestMode = configSM["TestMode"].Value<bool>();

            string table = "CardSalesTable";
            if (TestMode)
                table = "CardSalesSandboxTable";

            bool splitByDates = false;

            postData = $"table=tpayPop%5CCardSales%5CTable%5CElastic%5C{table}&orderBy=csa_time_end&orderWay={"asc"}&page={1}&limit={5}&search%5Bcsa_time_end%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&custom%5Bdef%5D=&filterBox=true&tableType=&order%5Bcsa_time_end%5D%5BcolumnName%5D=csa_time_end&order%5Bcsa_time_end%5D%5BorderWay%5D=asc&order%5Bcsa_time_end%5D%5Bposition%5D=1&uniqueId=tpayPop_CardSales_Table_Elastic_{table}card-sales-list-table-id&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";
            req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
            SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
            response = DoPOST2(req, postData, out response);

            json = JObject.Parse(response);

            int MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
            if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT)
                splitByDates = true;

            do {
                bool fetchAgain = false;
                int page = 1;
                do {
                    fetchAgain = false;

                    if (splitByDates)
                        postData = $"table=tpayPop%5CCardSales%5CTable%5CElastic%5C{table}&orderBy=csa_time_end&orderWay={"asc"}&page={page}&limit={100}&search%5Bcsa_time_end%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateSince.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&custom%5Bdef%5D=&filterBox=true&tableType=&order%5Bcsa_time_end%5D%5BcolumnName%5D=csa_time_end&order%5Bcsa_time_end%5D%5BorderWay%5D=asc&order%5Bcsa_time_end%5D%5Bposition%5D=1&uniqueId=tpayPop_CardSales_Table_Elastic_{table}card-sales-list-table-id&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";
                    else
                        postData = $"table=tpayPop%5CCardSales%5CTable%5CElastic%5C{table}&orderBy=csa_time_end&orderWay={"asc"}&page={page}&limit={100}&search%5Bcsa_time_end%5D={UrlEncodeExt(dateSince.ToString("dd.MM.yyyy") + "+00:00:00|" + dateTo.ToString("dd.MM.yyyy") + "+23:59:59").ToUpper().Replace("%2B", "+")}&custom%5Bdef%5D=&filterBox=true&tableType=&order%5Bcsa_time_end%5D%5BcolumnName%5D=csa_time_end&order%5Bcsa_time_end%5D%5BorderWay%5D=asc&order%5Bcsa_time_end%5D%5Bposition%5D=1&uniqueId=tpayPop_CardSales_Table_Elastic_{table}card-sales-list-table-id&simplePagination=false&doubleInitRequest=false&firstRequest=false&csrf={UrlEncodeExt(_csrf)}&viewId=0";

                    req = CreatePOST2(GetBASEURL() + "/Table/Index/index", throwExceptionOnWebException: true);
                    SetPOST2Content(req, postData, "application/x-www-form-urlencoded");
                    response = DoPOST2(req, postData, out response);

                    json = JObject.Parse(response);
                    MAX_ROWS_COUNT = json["GetTableUsecase"]["data"]["maxRowsForExport"].Value<int>();
                    if (json["GetTableUsecase"]["data"]["pagination"]["total"].Value<int>() > MAX_ROWS_COUNT) {
                        ThrowException($"Przekroczono limit operacji, który wynosi {MAX_ROWS_COUNT} pozycji." + Environment.NewLine + "Zawęź zakres historii operacji.");
                    }

                    JArray jTransactions = json["GetTableUsecase"]["data"]["data"].Value<JArray>();
                    foreach (JObject jTransaction in jTransactions) {
                        long csaId = (long)jTransaction["csa_id"];
                        byte csaStatus = jTransaction["csa_status"].Value<byte>();
                        // The currency test runs before the status test, so a row with an unknown
                        // currency code throws through DecodeCurrencyCode even if its status would
                        // have excluded it; rows in another known currency are skipped.
                        if (DecodeCurrencyCode(jTransaction["csa_currency"].Value<int>()) != account.AccountCurrency)
                            continue;

                        // Only status 2 sales are imported.
                        if (csaStatus == 2) {
                            TransactionBase transaction = ParseCardTransaction(jTransaction);
                            if (transaction != null) {
                                string refNumber = transaction.TransactionRefNumber;
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), refNumber);
                            }
                        }
                    }

                    int MAX_PAGE_COUNT = json["GetTableUsecase"]["data"]["pagination"]["max"].Value<int>();
                    int CURRENT_PAGE = json["GetTableUsecase"]["data"]["pagination"]["page"].Value<int>();
                    if (jTransactions.Count > 0 && CURRENT_PAGE < MAX_PAGE_COUNT)
                        fetchAgain = true;

                    page++;
                } while (fetchAgain); // end of do-while loop (Raw)

                if (splitByDates)
                    dateSince = dateSince.AddDays(1);
            } while (splitByDates && dateSince <= dateTo); // end of do-while loop (Split Days)
        }



        /// <summary>
        /// Builds a TransactionBase from a transactions-table row. Times are epoch seconds
        /// converted to local time and cut to dates: creation gives the first date, completion the
        /// second.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jTransaction) {
            try {
                long traId = (long)jTransaction["tra_id"];
                string traTitle = jTransaction["tra_title"].Value<string>();
                if (traTitle == null)
                    traTitle = "";

                decimal traAmount = jTransaction["tra_amount"].Value<decimal>();
                int traChannel = jTransaction["tra_channel"].Value<int>();

                DateTime traTimeCreate = GetEpochDateInSec(jTransaction["tra_time_create"].Value<long>()).ToLocalTime();
                DateTime transactionDate1 = traTimeCreate.Date;

                DateTime traTimeEnd = GetEpochDateInSec(jTransaction["tra_time_end"].Value<long>()).ToLocalTime();
                DateTime transactionDate2 = traTimeEnd.Date;

                // Missing name, email and description become empty strings so they can be tested
                // and joined below.
                string tpdName = jTransaction["tpd_name"].Value<string>() ?? "";
                string tpdEmail = jTransaction["tpd_email"].Value<string>() ?? "";
                string traDesc = jTransaction["tra_desc"].Value<string>() ?? "";

                string payerNameOrEmail = "";
                payerNameOrEmail = tpdName;

                string description = "";
                description = traDesc;

                // Non-empty parts are joined with new lines and the leading line break is removed
                // by Trim; name "A", no email and description "B" give "A", a new line, then "B".
                string details = "";
                if (!String.IsNullOrEmpty(tpdName))
                    details += Environment.NewLine + tpdName;
                if (!String.IsNullOrEmpty(tpdEmail))
                    details += Environment.NewLine + tpdEmail;
                if (!String.IsNullOrEmpty(traDesc))
                    details += Environment.NewLine + traDesc;
                details = details.Trim();
                
                // tra_title goes in the first position, which the file readers fill with the
                // reference number; the balance is 0 and several text fields stay empty.
                return new TransactionBase(traTitle, transactionDate1, transactionDate2, traAmount, 0.0m, "", details, payerNameOrEmail, description, "");
            }
            catch (Exception e) {
                // Any read or conversion failure is reported with the raw row; the null return is
                // reached only if ThrowException returns, and callers skip a null result.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:" + Environment.NewLine + e.Message + Environment.NewLine + "Dane:" + Environment.NewLine + jTransaction.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds a TransactionBase from a refund row; the amount is negated so a refund of 25.00
        /// is stored as -25.00, and the two dates come from creation and last modification.
        /// </summary>
        private TransactionBase ParseZwrot(JObject jTransaction) {
            try {
                long chbId = (long)jTransaction["chb_id"];
                string chbTitle = jTransaction["chb_title"].Value<string>();
                if (chbTitle == null)
                    chbTitle = "";

                decimal chbAmount = -1 * jTransaction["chb_amount"].Value<decimal>();

                DateTime timeCreate = GetEpochDateInSec(jTransaction["time_create"].Value<long>()).ToLocalTime();
                DateTime transactionDate1 = timeCreate.Date;

                DateTime timeModify = GetEpochDateInSec(jTransaction["time_modify"].Value<long>()).ToLocalTime();
                DateTime transactionDate2 = timeModify.Date;

                string chbAddress = jTransaction["chb_address"].Value<string>() ?? "";
                string chbTraTitle = jTransaction["chb_tra_title"].Value<string>() ?? "";

                string payerNameOrEmail = "";
                payerNameOrEmail = chbAddress;
                
                string description = "";
                description = chbTraTitle;

                string details = "";
                if (!String.IsNullOrEmpty(chbAddress))
                    details += Environment.NewLine + chbAddress;
                if (!String.IsNullOrEmpty(chbTraTitle))
                    details += Environment.NewLine + chbTraTitle;
                details = details.Trim();

                return new TransactionBase(chbTitle, transactionDate1, transactionDate2, chbAmount, 0.0m, "", details, payerNameOrEmail, description, "");
            }
            catch (Exception e) {
                ThrowException("Błąd podczas odczytywania informacji o zwrocie:" + Environment.NewLine + e.Message + Environment.NewLine + "Dane:" + Environment.NewLine + jTransaction.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds a TransactionBase from a card sale row, using csa_id as text for the reference
        /// position and the add and end times as the two dates.
        /// </summary>
        private TransactionBase ParseCardTransaction(JObject jCardTransaction) {
            try {
                long csaId = (long)jCardTransaction["csa_id"];
                string csaIdToString = csaId.ToString();

                string csaSaleType = jCardTransaction["csa_sale_type"].Value<string>();
                decimal csaAmount = jCardTransaction["csa_amount"].Value<decimal>();

                DateTime timeAdd = GetEpochDateInSec(jCardTransaction["csa_time_add"].Value<long>()).ToLocalTime();
                DateTime transactionDate1 = timeAdd.Date;

                DateTime timeEnd = GetEpochDateInSec(jCardTransaction["csa_time_end"].Value<long>()).ToLocalTime();
                DateTime transactionDate2 = timeEnd.Date;

                // Refund sales are stored as negative amounts; every other sale type keeps the
                // sign received.
                if (csaSaleType == "refund")
                    csaAmount *= -1m;

                string cclName = jCardTransaction["ccl_name"].Value<string>() ?? "";
                string cclEmail = jCardTransaction["ccl_email"].Value<string>() ?? "";
                string csaDescription = jCardTransaction["csa_description"].Value<string>() ?? "";

                string payerNameOrEmail = "";
                payerNameOrEmail = cclName;

                string description = "";
                description = csaDescription;

                string details = "";
                if (!String.IsNullOrEmpty(cclName))
                    details += Environment.NewLine + cclName;
                if (!String.IsNullOrEmpty(cclEmail))
                    details += Environment.NewLine + cclEmail;
                if (!String.IsNullOrEmpty(csaDescription))
                    details += Environment.NewLine + csaDescription;
                details = details.Trim();

                return new TransactionBase(csaIdToString, transactionDate1, transactionDate2, csaAmount, 0.0m, "", details, payerNameOrEmail, description, "");
            }
            catch (Exception e) {
                ThrowException("Błąd podczas odczytywania informacji o transakcji kartą:" + Environment.NewLine + e.Message + Environment.NewLine + "Dane:" + Environment.NewLine + jCardTransaction.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reads charges from an HTML table embedded in JSON, 200 rows per page, collecting all
        /// pages before raising any transaction.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromJSONHTMLObciazenia(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            HttpRequestMessage req = null;
            string postData = "";
            string response = "";
            List<TransactionBase> cachedTransactions = new List<TransactionBase>();


            bool fetchAgain = false;
            int page = 1;
            int rowsFetched = 0;
            do {
                fetchAgain = false;
                // Dates use dd-MM-yyyy over the whole range; this reader does no day splitting.
                postData = $"from={UrlEncodeExt(dateSince.ToString("dd-MM-yyyy"))}&to={UrlEncodeExt(dateTo.ToString("dd-MM-yyyy"))}&page={page}&limit={200}&csrf={UrlEncodeExt(_csrf)}";
                req = CreatePOST2(GetBASEURL() + "/Charges/Get/ChargesList", throwExceptionOnWebException: true);
                SetPOST2Content(req, postData, "application/x-www-form-urlencoded");

                response = DoPOST2(req, postData, out string respFromUrl);
                JObject json = JObject.Parse(response);
                string htmlDataTable = "";
                // A missing or empty chargesTableView leaves fetchAgain false and ends the loop.
                if (json["GetChargesDataTableUsecase"]["data"]["chargesTableView"] != null)
                    htmlDataTable = json["GetChargesDataTableUsecase"]["data"]["chargesTableView"].Value<string>();

                if (!String.IsNullOrEmpty(htmlDataTable)) {
                    // Drops everything before the description header cell so the row regex starts
                    // at the data rows; the header must be present, as an IndexOf result of -1
                    // makes Remove throw.
                    htmlDataTable = htmlDataTable.Remove(0, htmlDataTable.IndexOf("<p>Opis</p>"));

                    // Each match is three consecutive cells: date, amount and description.
                    foreach (Match m in Regex.Matches(htmlDataTable, @"<div [^<>]+>\s*<p>(?<data>[^<>]+)</p>\s*</div>\s*<div [^<>]+>\s*<p>(?<kwota>[^<>]+)</p>\s*</div>\s*<div [^<>]+>\s*<p[^<>]*>(?<opis>[^<>]+)</p>\s*</div>")) {
                        rowsFetched++;
                        // Only the first ten characters of the date cell are parsed, as
                        // yyyy-MM-dd; the amount is parsed with nfUS and negated, so a charge of
                        // 12.50 becomes -12.50.
                        DateTime date = DateTime.ParseExact(m.Groups["data"].Value.Trim().Substring(0, 10), "yyyy-MM-dd", nfUS);
                        decimal amount = -1.0m * decimal.Parse(m.Groups["kwota"].Value.Trim(), nfUS);
                        string description = m.Groups["opis"].Value.Trim();
                        cachedTransactions.Add(new TransactionBase("", date, date, amount, 0.0m, "", description, "", "", ""));
                    }

                    // Sprawdzenie czy jest jeszcze wiecej stron
                    int MAX_PAGE_COUNT = json["GetChargesDataTableUsecase"]["data"]["pages"].Value<JArray>().Count;
                    // The page maximum is the length of the pages array, and the count test uses
                    // all rows collected so far rather than just this page.
                    int CURRENT_PAGE = json["GetChargesDataTableUsecase"]["data"]["page"].Value<int>();
                    if (cachedTransactions.Count > 0 && CURRENT_PAGE < MAX_PAGE_COUNT)
                        fetchAgain = true;

                    page++;
                }
            } while (fetchAgain); // end of do-while loop

            // Rows are reversed before being raised, so they go out in the opposite order to the
            // listing; no reference number is passed for them.
            cachedTransactions.Reverse();

            foreach (TransactionBase t in cachedTransactions) {
                OnTransactionProccesed(new TransactionProcessedEA(account, t), null);
            }
        }

        /// <summary>
        /// Gets a CSV report from the panel's reports page: starts generation unless a report
        /// stamped today is already processing, polls until it is ready, downloads it and hands it
        /// to the CSV importer.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromFile(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            string strCSVContent = "";
            string respFromUrl = "";
            strCSVContent = DoGET("https://secure.tpay.com/panel/raporty.htm");

            // Matches a reports-table row stamped with today's date and any time whose status cell
            // reads "Przetwarzany"; while it matches, a report is still being built.
            string reportPattern = $@"<td class=""abnormal"">{Regex.Escape(FormatExt.DateTimeToString(DateTime.Now, "y-M-d", true))} \d{{2}}:\d{{2}}</td>\s*<td class=""abnormal"">\s*Przetwarzany\s*</td>";
            Match m = Regex.Match(strCSVContent, reportPattern, RegexOptions.IgnoreCase);
            if (!m.Success) {
                // Requests a report for the range with a semicolon field separator and a comma
                // decimal mark, reading the reply in code page 1250.
                string postData = $"from_date={FormatExt.DateTimeToString(dateSince, "y-M-d", true)}&to_date={FormatExt.DateTimeToString(dateTo, "y-M-d", true)}&sep=%3B&dec=%2C";
                HttpRequestMessage req = CreatePOST2("https://secure.tpay.com/panel/raporty.htm");
                strCSVContent = DoPOST2(req, postData, out respFromUrl, encoding: Encoding.GetEncoding(1250));
                // An error text in a reply that did not end on the reports page aborts the import.
                if (!respFromUrl.Contains("raporty.htm") && strCSVContent.Contains("Wybrany zakres jest niepoprawny!"))
                    ThrowException("Wybrany okres raportu jest niepoprawny.");
            }

            DateTime startCheckReport = DateTime.Now;
            bool checkAgain = false;
            // Polls the reports page, calling SlowDown(5000) before each check, the first
            // included.
            do {
                checkAgain = false;
                SlowDown(5000);
                strCSVContent = DoGET("https://secure.tpay.com/panel/raporty.htm");
                m = Regex.Match(strCSVContent, reportPattern, RegexOptions.IgnoreCase);
                if (m.Success) { // csv report is still processing
                    checkAgain = true;
                    // Gives up with an error once the Minutes part of the elapsed waiting time
                    // reaches 5.
                    if (DateTime.Now.Subtract(startCheckReport).Minutes >= 5) // gdy raport jest robiony powyżej 5 min.
                        ThrowException($"Nie można pobrać raportu - upłynął czas przeznaczony na wygenerowanie raportu (max {5} min.).");
                    continue;
                }
                else {
                    // When nothing is processing, the first download button's data-id picks the
                    // report; with no button, the page is attached to the error.
                    m = Regex.Match(strCSVContent, @"<button class=""button"" type=""button"" data-id=""(?<raportId>\d+)"">\s*<img [^<>]+>\s*Pobierz", RegexOptions.IgnoreCase);
                    if (!m.Success)
                        ThrowException("Nie odnaleziono żadanego raportu." + Environment.NewLine + "Dane:" + Environment.NewLine + strCSVContent);

                    HttpRequestMessage req = CreatePOST2("https://secure.tpay.com/panel/raporty.htm");
                    // The download reply becomes strCSVContent and checkAgain stays false, which
                    // ends the loop.
                    strCSVContent = DoPOST2(req, $"sellerReportId={m.Groups["raportId"].Value}", out respFromUrl, encoding: Encoding.GetEncoding(1250));
                }
            } while (checkAgain);

            // The importer parses the CSV in the account currency; each row is copied field by
            // field into a TransactionBase and raised, until GetNextTransaction returns null.
            IFileImporter fileImporter = ImporterTools.GetFileImporterInstance(typeof(Imports.CSV.ImportCSVTPay));
            fileImporter.AccountCurrency = account.AccountCurrency;
            fileImporter.Prepare(strCSVContent, fileImporter.Encoding);
            ITransaction.ITransaction t = null;
            int row = 0;
            do {
                row++;
                t = fileImporter.GetNextTransaction();
                if (t == null)
                    break;

                TransactionBase tt = new TransactionBase(t.TransactionRefNumber, t.TransactionOperationDate, t.TransactionBookingDate, t.TransactionAmount, t.TransactionBalance, t.TransactionType, t.TransactionDescription, t.TransactionPartnerName, t.TransactionPaymentDetails, t.TransactionPartnerAccountNo);

                OnTransactionProccesed(new TransactionProcessedEA(account, tt), null);
            } while (true);
        }

        /// <summary>
        /// Gets the CSV report through the HTTP API: the date range and API password go in a JSON
        /// body, the key goes in the request path, and the reply carries the CSV as base64.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromAPIReport(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
            // UWAGA!
            // Do generowania raportu przez API wymagane jest utworzenie "Hasła do API":
            // https://secure.tpay.com/panel/moje-konto.htm

            HttpRequestMessage req = null;
            string postData = "";
            string response = "";
            string strCSVContent = "";

            string apiKey = "YOUR_API_KEY";
            string apiPassword = "YOUR_API_PASSWORD";

            JObject json = null;
            // Starts from a template with the three fields, then fills them with the dates and
            // password.
            json = JObject.Parse("{\"from_date\":\"\",\"to_date\":\"\",\"api_password\":\"\"}");
            json["from_date"] = FormatExt.DateTimeToString(dateSince, "y-M-d", true);
            json["to_date"] = FormatExt.DateTimeToString(dateTo, "y-M-d", true);
            json["api_password"] = apiPassword;

            postData = json.ToString(Newtonsoft.Json.Formatting.None);
            req = CreatePOST2("https://secure.tpay.com/api/gw/" + apiKey + "/transaction/report", throwExceptionOnWebException: true);
            
            try {
                response = DoPOST2(req, postData);
            }
            catch (WebException e) {
                // Maps an HTTP error to a message: 401 and 404 get fixed texts and anything else
                // the exception message; each path ends in ThrowException.
                HttpStatusCode status = HttpStatusCode.OK;
                response = HandleWebException(e, true, out status);

                if (status == HttpStatusCode.Unauthorized)
                    ThrowException("Wystąpił błąd przy pobieraniu raportu z API: Api password is incorrect");
                else if (status == HttpStatusCode.NotFound)
                    ThrowException("Wystąpił błąd przy pobieraniu raportu z API: Invalid api key or password");
                else
                    ThrowException("Wystąpił błąd przy pobieraniu raportu z API: " + e.Message);
            }

            json = JObject.Parse(response);
            // An err field in the reply aborts with its text.
            if (json["err"] != null)
                ThrowException("Wystąpił błąd przy pobieraniu raportu z API: " + json["err"].Value<string>());

            // Without a report field nothing is imported and the method returns normally.
            if (json["report"] != null) {
                // The base64 payload is decoded to UTF-8 text before parsing; invalid base64 makes
                // Convert.FromBase64String throw.
                strCSVContent = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(json["report"].Value<string>()));

                IFileImporter fileImporter = ImporterTools.GetFileImporterInstance(typeof(Imports.CSV.ImportCSVTPay));
                fileImporter.AccountCurrency = account.AccountCurrency;
                fileImporter.Prepare(strCSVContent, fileImporter.Encoding);
                ITransaction.ITransaction t = null;
                int row = 0;
                do {
                    row++;
                    t = fileImporter.GetNextTransaction();
                    if (t == null)
                        break;

                    TransactionBase tt = new TransactionBase(t.TransactionRefNumber, t.TransactionOperationDate, t.TransactionBookingDate, t.TransactionAmount, t.TransactionBalance, t.TransactionType, t.TransactionDescription, t.TransactionPartnerName, t.TransactionPaymentDetails, t.TransactionPartnerAccountNo);

                    OnTransactionProccesed(new TransactionProcessedEA(account, tt), null);
                } while (true);

            }
        }
    }
}
