/*
 * Drives a browser-style session against a payment web panel. It loads the home page and follows
 * up to two redirects, then finds menu links in the returned HTML. Refresh repeats this until the
 * page shows the "<span>Transakcje</span>" marker, reopening the session when needed. Account
 * details emit one account with zero balances. History takes a CSRF field and a POST path from the
 * transactions page, then posts a JSON filter one page at a time and fetches detail JSON for each
 * row marked "zrealizowana". ParseTransaction merges a row with its details into a
 * TransactionBase, choosing the amount from provider configuration.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// GetBASEURL, GetUrlToMenu, DoGET/DoPOST and the session flags used below are inherited, since
    /// they are called unqualified and not declared here.
    /// </summary>
    public class INGINGPaySessionManagerProvider : INGINGPaySessionManager, Interfaces.ISessionManagerAccounts
    {
        private const string APP_VERSION = "1.2.4";

        public INGINGPaySessionManagerProvider()
        {
            MinAccountHistoryDate = new DateTime(2011, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string redirConnection = "";
            string content = "";

            // Each pass reopens the session if needed and returns without running the delegated
            // action if that fails; `continue` in a do-while jumps to the condition, which then
            // re-tests the previous pass's content and redirect.
            do
            {
                if (!OpenNewSessionIfNeeded())
                    return;
                if (_authorizedHasFailed || _criticalExceptionOccured)
                    continue;

                OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);

                // The home page is followed by at most two redirects; a target not starting with
                // "http" is appended to GetBASEURL(), e.g. "panel" becomes GetBASEURL() + "panel",
                // while an absolute target is used as is.
                content = DoGET(GetBASEURL(), out redirConnection);

                if (!string.IsNullOrEmpty(redirConnection))
                    content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);
                if (!string.IsNullOrEmpty(redirConnection))
                    content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);
            }
            while (IsSessionBrokenAndNeedReEstablish(content, "<span>Transakcje</span>", redirConnection));

            // The caller's action runs only after the loop has seen the transactions marker.
            PerformDelegatedAction(args, "");
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string redirConnection = "";
			string content = "";

			// Same redirect chain as refresh, but without the session-reopen loop.
			content = DoGET(GetBASEURL(), out redirConnection);

			if (!string.IsNullOrEmpty(redirConnection))
				content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);
            if (!string.IsNullOrEmpty(redirConnection))
                content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);

            // The menu link is relative; leading slashes are trimmed before joining, so "/x/y"
            // becomes GetBASEURL() + "x/y".
            string nextUrl = GetUrlToMenu("Wypłaty", content);
            content = DoGET(GetBASEURL() + nextUrl.TrimStart(new char[] { '/' }), out redirConnection);

            // A null `a` gives empty number and name; both balances are zero because no balance is
            // read from the page.
            var account = new AccountBase(
                BankInstitution,
                a?.AccountNumber ?? "",
                a?.AccountName ?? "",
                decimal.Parse("0", nfUS),
                decimal.Parse("0", nfUS)
            );

            if (a == null || account.AccountNumber == a.AccountNumber)
                OnAccountProcessed(new AccountProcessedEA(account));
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

            // The base defaults are applied first, then the end date is capped at today.
            if (dateTo > DateTime.Today)
                dateTo = DateTime.Today;
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string redirConnection = "";
            string json = "";
            string content = "";

            content = DoGET(GetBASEURL(), out redirConnection);

            if (!string.IsNullOrEmpty(redirConnection))
				content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);
            if (!string.IsNullOrEmpty(redirConnection))
                content = DoGET(!redirConnection.StartsWith("http") ? GetBASEURL() + redirConnection : redirConnection, out redirConnection);

            // The transactions page carries both the CSRF field and the path the JSON queries are
            // posted to.
            string nextUrl = GetUrlToMenu("Transakcje", content);
            content = DoGET(GetBASEURL() + nextUrl.TrimStart(new char[] { '/' }), out redirConnection);

            // The __imoje_csrf field is tried before __ingpay_csrf; whichever name matched is sent
            // back as a JSON key, and the value is the run of non-space characters up to the
            // closing quote.
            Match m = Regex.Match(content, @"name=""(?<name>__imoje_csrf)"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
            if (!m.Success)
                m = Regex.Match(content, @"name=""(?<name>__ingpay_csrf)"" value=""(?<value>\S+)""", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o polu _csrf.\r\nDane:\r\n" + content);

            string csrfName = m.Groups["name"].Value;
            string csrfValue = m.Groups["value"].Value;

            // The POST path is the first quoted path beginning with "/" inside parentheses, e.g.
            // ("/a/b") gives /a/b.
            m = Regex.Match(content, @"\(""(?<value>/\S+)""\)", RegexOptions.IgnoreCase);
            if (!m.Success)
                ThrowException("Brak informacji o polu action.\r\nDane:\r\n" + content);

            string actionDest = m.Groups["value"].Value;

            HttpWebRequest req = null;
            JObject jO = null;
            JArray jRows = null;

            bool nextPage = false;
            int page = 0;
            int pages = 0;

            do
            {
                // Template request; start, length, date range and currency are overwritten below,
                // and the CSRF pair is added as an extra top-level key.
                jO = JObject.Parse("{\"draw\":3,\"columns\":[{\"data\":0,\"name\":\"\",\"searchable\":true,\"orderable\":false,\"search\":{\"value\":\"\",\"regex\":false}}],\"order\":[],\"start\":0,\"length\":10,\"search\":{\"value\":\"\",\"regex\":false},\"TransactionFilter\":{\"search\":\"\",\"dateFrom\":\"1709334000\",\"dateTo\":\"1709938799\",\"amountFrom\":\"\",\"amountTo\":\"\",\"state\":[\"settled\"],\"currency\":[\"PLN\"]}}");
                // `page` counts rows already read, so start advances in steps of 10 rows.
                jO["start"] = page;
                jO["length"] = 10;
                jO[csrfName] = csrfValue;
                jO["TransactionFilter"]["dateFrom"] = GetEpochDateInSec(dateSince.Date);
                // The end is the last second of dateTo's day: the next midnight minus one second;
                // both bounds are sent as epoch seconds.
                jO["TransactionFilter"]["dateTo"] = GetEpochDateInSec(dateTo.Date.AddDays(1).AddSeconds(-1));
                // The currency filter comes from the account, so `account` must not be null here.
                jO["TransactionFilter"]["currency"] = new JArray(account.AccountCurrency);

                json = jO.ToString(Formatting.None);

                req = CreateJsonPOST(GetBASEURL() + actionDest.TrimStart(new char[] { '/' }));
                CreateXMLHttpRequest(req, GetBASEURL(), false);
                content = DoPOST(req, json, out redirConnection);

                jO = JObject.Parse(content);

                // A top-level "e" key marks a server-side error, reported together with the
                // response body.
                if (jO["e"] != null)
                    ThrowException("Wystąpił błąd.\r\nDane:\r\n" + content);

                // An empty row list ends paging even if fewer than recordsTotal rows have been
                // read.
                jRows = jO["d"]["data"].Value<JArray>();
                if (jRows.Count == 0)
                    break;
                // Paging continues while rows read are fewer than recordsTotal; with 23 rows,
                // start is 0, 10 and 20, and after the third page `page` is 23, so the loop stops.
                pages = jO["d"]["recordsTotal"].Value<int>();

                foreach (JObject row in jRows)
                {
                    page++;

                    // The status label is compared case-insensitively; rows with other labels are
                    // skipped but still counted in `page`.
                    if (row["s"]["l"].Value<string>().ToLower() != "zrealizowana")
                        continue;

                    // "urd" holds the relative URL of this row's detail JSON.
                    string detailsUrl = row["urd"].Value<string>();

                    //Detail:
                    req = CreateJsonGET(GetBASEURL() + detailsUrl.TrimStart(new char[] { '/' }));
                    CreateXMLHttpRequest(req, GetBASEURL(), false);
                    JObject jsonTransactionDetails = JObject.Parse(DoGET(req));

                    // Null results are not reported.
                    TransactionBase trx = ParseTransaction(row, jsonTransactionDetails);
                    if (trx != null)
                        OnTransactionProccesed(new TransactionProcessedEA(account, trx));
                }

                nextPage = page < pages;
            }
            while (nextPage);

        }

        /// <summary>
        /// Label/value pairs are read from d.d[0].b[0].r of the detail JSON and picked by label,
        /// while amounts, date and description come from the list row; any failure is reported with
        /// both JSON bodies.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jTransaction, JObject jODetails)
        {
            try
            {
                JObject jO = null;
                var details = jODetails["d"]["d"].Value<JArray>()[0]["b"].Value<JArray>()[0]["r"].Value<JArray>();

                string hexId = "";
                // A missing label leaves the field empty; a duplicated label makes SingleOrDefault
                // throw, which the catch below reports.
                jO = details.Where(w => w.ToObject<JObject>()["l"].Value<string>() == "Identyfikator transakcji").SingleOrDefault()?.ToObject<JObject>();
                if (jO != null)
                    hexId = jO["v"].Value<string>();

                string orderReference = "";
                // The payer entry's value is stored as the order reference.
                jO = details.Where(w => w.ToObject<JObject>()["l"].Value<string>() == "Płatnik").SingleOrDefault()?.ToObject<JObject>();
                if (jO != null)
                    orderReference = jO["v"].Value<string>();

                string title = "";
                jO = details.Where(w => w.ToObject<JObject>()["l"].Value<string>() == "Tytuł").SingleOrDefault()?.ToObject<JObject>();
                if (jO != null)
                    title = jO["v"].Value<string>();

                //Parse:
                decimal amount = jTransaction["a"].Value<decimal?>() ?? 0.0m;
                decimal fee = jTransaction["af"].Value<decimal?>() ?? 0.0m;
                decimal amountNet = amount;

                // GrossAmount and a missing or unknown setting keep "a"; NetAmount gives a − af;
                // FeeAmount gives af. With a=100 and af=2.5 these are 100, 97.5 and 2.5.
                var jOProdvider = GetSessionManagerProviderConfiguration();
                if (jOProdvider != null && jOProdvider["TransactionAmountImportKind"] != null)
                {
                    string kind = jOProdvider["TransactionAmountImportKind"].Value<string>();
                    if (kind == "GrossAmount")
                        amountNet = (decimal)1 * amountNet;
                    else if (kind == "NetAmount")
                        amountNet = (decimal)1 * amountNet - fee;
                    else if (kind == "FeeAmount")
                        amountNet = fee;
                }

                // "dc" holds epoch seconds; only the date part is kept.
                DateTime operationDate = GetEpochDateInSec(jTransaction["dc"].Value<long>()).Date;

                string description = jTransaction["o"].Value<string>() ?? "";
                string transactionKind = "";
                // The kind comes from t.l, else from tl, else stays empty.
                if (jTransaction["t"] != null)
                    transactionKind = jTransaction["t"]["l"].Value<string>() ?? "";
                else if (jTransaction["tl"] != null)
                    transactionKind = jTransaction["tl"].Value<string>() ?? "";

                // Trim removes the joining space when either part is empty.
                string description2 = (title + " " + description).Trim();

                //Store:
                string s = "";
                // Payer and description go on separate lines; the final Trim drops the leading
                // newline.
                if (!string.IsNullOrEmpty(orderReference))
                    s = s + Environment.NewLine + orderReference;
                if (!string.IsNullOrEmpty(description2))
                    s = s + Environment.NewLine + description2;
                s = s.Trim();

                // The transaction identifier is the id, and the operation date fills both date
                // arguments.
                return new TransactionBase(hexId, operationDate, operationDate, amountNet, 0, transactionKind, s, orderReference, description2);
            }
            catch (Exception e)
            {
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + e.Message + "\r\nDane:\r\n" + jTransaction.ToString(Formatting.None) + "\r\nDane 2:\r\n" + jODetails.ToString(Formatting.None));
            }

            return null;
        }
    }
}
