/*
 * Reads accounts from the payment portal on top of the login logic it inherits. A refresh loop
 * keeps the session usable, balances are scraped from the service balance page, and transaction
 * history is read page by page with optional per-transaction detail requests. UserContext, the
 * service ID, links these steps: it selects which listed service counts as the user's account and
 * filters the history query. All data is cut out of HTML with string searches and regular
 * expressions. Unexpected markup therefore ends in exceptions that carry the page text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using dorvaRel.SessionManager.Interfaces;
using IAccount;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using ITransaction;
using dorvaRel.Crypto;
using Newtonsoft.Json;
using System.Runtime.ConstrainedExecution;


namespace dorvaRel.SessionManager.Providers
{
    public class AutopayPlatnosciOnlineSessionManagerProvider : AutopayPlatnosciOnlineSessionManager, ISessionManagerAccounts
    {
        public AutopayPlatnosciOnlineSessionManagerProvider() : base()
        {
            // Earliest date accepted for history. SetAccountHistoryDefaultDates narrows the
            // default start further, to at most 365 days back.
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }


        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest webRequest = null;
            string finalUri = "";
            string responseString = "";


            // Repeats while IsSessionBrokenAndNeedReEstablish judges the response, expected to
            // contain ">Transakcje<", as a lost session. OpenNewSessionIfNeeded returning false
            // abandons the refresh. After an authorization failure or critical exception no
            // request is sent, and the loop test sees the previous response text.
            do
            {
                if (!OpenNewSessionIfNeeded()) { return; }
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        webRequest = CreateGET(GetBASEURL() + "/admin/transaction/");
                        responseString = DoGET(webRequest, out finalUri);
                    }
                    catch (WebException ex)
                    {
                        // A 401 becomes the text "Unauthorized" so the loop condition treats it as
                        // a broken session and tries again. Any other web error is rethrown.
                        HttpStatusCode statusCode;
                        HandleWebException(ex, false, out statusCode);
                        if (statusCode == HttpStatusCode.Unauthorized)
                            responseString = "Unauthorized";
                        else
                            throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(responseString, ">Transakcje<", finalUri));


            // The queued action runs only after the session check has let the loop finish.
            PerformDelegatedAction(args, "");
        }


        /// <summary>
        /// When a is null, every service row is reported as an account. When a is given, only the
        /// row whose service ID equals UserContext is reported, under a's own account number. With
        /// onlyTags the rows are still matched and checked but no accounts are built.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string responseString = DoGET(GetBASEURL() + "/admin/balance/service/");
            bool wszystkieRachunkiPobrane = false;
            bool rachunekZListyZnajdzionyWsrod_Rachunkow = false;


            // Keeps the untrimmed page for the error messages below, since responseString is cut
            // down during parsing.
            string sredni = responseString;


            // Narrows the page to the text between the balance column header and the last payout
            // modal, so the link search only meets table rows. A missing marker leaves that end
            // uncut.
            int index = responseString.IndexOf("<th>saldo</th>");
            if (index != -1)
                responseString = responseString.Remove(0, index);
            index = responseString.LastIndexOf("balance_payout_modal");
            if (index != -1)
                responseString = responseString.Substring(0, index);


            Match m = null;
            while (true)
            {
                // Each pass takes the text from one service link up to the next link, or up to
                // </tbody> for the last link, then removes that chunk, so the loop stops once no
                // link remains. Example: links at offsets 100 and 450 give a first chunk of 350
                // characters starting at 100.
                int index2 = responseString.IndexOf("<a id=\"service_show_url\"");
                if (index2 == -1) break;
                string serviceHtml = responseString.Substring(index2, responseString.IndexOf("<a id=\"service_show_url\"", index2+1) == -1 ? responseString.IndexOf("</tbody>")-index2 : responseString.IndexOf("<a id=\"service_show_url\"", index2+1)-index2);
                // Captures the service ID from the link's URL, the link text as name, and the
                // balance and three-letter currency cells. A chunk that does not match is still
                // removed and simply skipped.
                m = Regex.Match(serviceHtml.Substring(serviceHtml.IndexOf("<a id=\"service_show_url\"")), "<a [^<>]+/admin/service/(?<serviceID>[0-9]+)[^<>]+>(?<serviceName>[^<>]+)</a>.*<td [^<>]+>(?<balance>[^<>]+)</td>\\s*<td [^<>]+>(?<currency>[A-Z]{3})\\s*</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);


                if (m.Success)
                {
                    // Set by any matched row, so the final check only fails when no row at all
                    // could be parsed.
                    wszystkieRachunkiPobrane = true;
                    string numerRachunku = m.Groups["serviceID"].Value;
                    if (a != null && numerRachunku == UserContext)
                        rachunekZListyZnajdzionyWsrod_Rachunkow = true;


                    if (!onlyTags)
                    {
                        string nazwaRachunku = m.Groups["serviceName"].Value;
                        // The balance is HTML-decoded, trimmed and stripped of spaces before being
                        // parsed with the shared nfUS format.
                        string stanRachunku = HtmlDecodeExt(m.Groups["balance"].Value).Trim().RemoveSpaces();
                        string currency = m.Groups["currency"].Value.Trim().ToUpper();
                        // The same parsed balance is passed for both balance arguments.
                        IAccount.AccountBase accountBase = new IAccount.AccountBase(BankInstitution, a?.AccountNumber ?? numerRachunku, nazwaRachunku, decimal.Parse(stanRachunku, SessionManagerBase.nfUS), decimal.Parse(stanRachunku, SessionManagerBase.nfUS), currency);
                        if (a == null || numerRachunku == UserContext)
                            OnAccountProcessed(new AccountProcessedEA(accountBase));
                    }
                }
                responseString = responseString.Remove(index2, serviceHtml.Length);
            }


            // A requested account whose service ID was not among the rows is an error, and so is a
            // page with no parsable rows.
            if (!rachunekZListyZnajdzionyWsrod_Rachunkow && a != null)
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + sredni);
            if (!wszystkieRachunkiPobrane)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + sredni);
        }


        /// <summary>
        /// Example: a start 400 days before today moves to exactly 365 days before today, while a
        /// start 300 days back is left as is.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);


            DateTime dzisiaj = DateTime.Today;
            if (dzisiaj.Subtract(dateSince).TotalDays >= 365)
                dateSince = dzisiaj.AddDays(-365);
        }


        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest webRequest = null;
            string finalUri = "";
            string responseString = "";
            string uzytkownikRachunku = UserContext;





            // When the ImportData setting contains "details" (any case), each successful
            // transaction's payer tab is also fetched to get sender name and account.
            string importData = "";
            JObject sessionManagerProviderConfiguration = GetSessionManagerProviderConfiguration();
            if (sessionManagerProviderConfiguration != null && sessionManagerProviderConfiguration["ImportData"] != null)
                importData = sessionManagerProviderConfiguration["ImportData"].Value<string>();


            // Pages are numbered from 1. The loop continues only while a page shows the operations
            // header and no "no results" text, so the first empty page ends it.
            int pageIndex = 1;
            bool exitWhile = false;
            do
            {
                exitWhile = false;
                // Covers whole days from 00:00:00 on the start date to 23:59:59 on the end date.
                // It filters on service UserContext and the account's upper-cased currency, sorted
                // by creation time ascending.
                responseString = DoGET(
                                        GetBASEURL() + "/admin/transaction/?transaction_filter%5BcreateTime%5D%5BleftDatetime%5D=" + dateSince.DateTimeToString("y-M-d", true) + "%2000%3A00%3A00" +
                                        "&transaction_filter%5BcreateTime%5D%5BrightDatetime%5D=" + dateTo.DateTimeToString("y-M-d", true) + "%2023%3A59%3A59" +
                                        string.Format("&transaction_filter%5BtimeBy%5D=1&transaction_filter%5Bservice%5D%5B0%5D={0}&page={1}&sort=t.createTime&direction=asc&transaction_filter%5Bcurrency%5D=", uzytkownikRachunku, pageIndex) + account.AccountCurrency.ToUpper(),
                                        out finalUri
                                      );


                if (responseString.Contains("Operacje na transakcjach") && !responseString.Contains("Brak wyników"))
                {
                    exitWhile = true;
                    string csrf_token = "";
                    // The page script exposes a CSRF token that the detail requests must send as a
                    // header.
                    Match m = Regex.Match(responseString, "'CSRF-TOKEN-VALUE': '(?<csrf_token>[^']+)'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (!m.Success)
                        ThrowException("Brak parametru CSRF_TOKEN.\r\nDane:\r\n" + responseString);
                    csrf_token = m.Groups["csrf_token"].Value;


                    // Keeps only the table body and splits it into rows at each </tr>. Fragments
                    // without <tr> are ignored.
                    int index2 = responseString.IndexOf("<tbody>");
                    if (index2 != -1)
                        responseString = responseString.Substring(index2);
                    index2 = responseString.LastIndexOf("</table>");
                    if (index2 != -1)
                        responseString = responseString.Remove(index2);
                    string nextTransactionDetails = "";
                    foreach (string wierszDanych in responseString.Split(new string[] { "</tr>" }, StringSplitOptions.None))
                    {
                        // Only rows whose status-icon block, up to its first closing </i>, shows
                        // the success icon are imported. Rows with other statuses are skipped.
                        if (wierszDanych.Contains("<tr>") && wierszDanych.Remove(wierszDanych.IndexOf("</i>", wierszDanych.IndexOf("<div class=\"payment-status-icons\">"))).Contains("icon-status-success"))
                        {
                            if (importData.ToLower().Contains("details"))
                            {
                                Match m3 = Regex.Match(wierszDanych, "<a href=\"(?<link>[^\"]+)\">", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                if (m3.Success)
                                {
                                    // The row's link has "?referer" replaced with "/tab/payer" to
                                    // ask for the payer tab. It is sent as an XMLHttpRequest
                                    // carrying the CSRF header.
                                    webRequest = CreateGET(GetBASEURL() + m3.Groups["link"].Value.Replace("?referer", "/tab/payer"));
                                    CreateXMLHttpRequest(webRequest, "", false);
                                    webRequest.Headers["CSRF-TOKEN-VALUE"] = csrf_token;
                                    nextTransactionDetails = DoGET(webRequest, out finalUri);
                                }
                            }



                            TransactionBase transaction = ParseTransaction(wierszDanych, nextTransactionDetails);
                            if (transaction != null)
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                        }
                    }
                }
                pageIndex++;
            } while (exitWhile);
        }


        /// <summary>
        /// Matches the whole row with one pattern: transaction ID, payment ID, optional order ID,
        /// start and status-change dates, start amount, amount to pay, currency and type. A row
        /// that does not match throws with its text, so the trailing return is not reached.
        /// </summary>
        private TransactionBase ParseTransaction(string tableRowString, string responseStringDetails)
        {
            Match m = null;


            m = Regex.Match(tableRowString, "<input type=\"checkbox\" value=\"(?<transactionId>\\d+)\"[^<>]*>.*<td>\\s*<a href=\"(?<link>[^\"]+)\">(?<IdWplaty>[^<>]+)</a>\\s*</td>\\s*<td>(?<IdZamowienia>([^<>]+|))</td>\\s*<td>(?<dataRozpoczecia>[^<>]+)</td>.*payment-status-icons.*<td>(?<dataZmianyStatusu>[^<>]+)</td>\\s*<td[^<>]+>(?<kwotaStartowa>[^<>]+)</td>\\s*<td[^<>]+>(?<kwotaDoZaplaty>[^<>]+)</td>\\s*<td>(?<waluta>[A-Z]{3})</td>\\s*<td>(?<typ>[^<>]+)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
            {
                string nrOperacji = m.Groups["IdWplaty"].Value.Trim();
                string sessionId = m.Groups["IdZamowienia"].Value.Trim();
                // Only the first ten characters, in yyyy-MM-dd form, are read, so the time of day
                // is dropped. The start date becomes the transaction date and the status-change
                // date the value date.
                DateTime dDateTransaction = DateTime.ParseExact(m.Groups["dataRozpoczecia"].Value.Trim().Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                DateTime dDateValue = DateTime.ParseExact(m.Groups["dataZmianyStatusu"].Value.Trim().Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // The start amount is used unless the amount-to-pay cell holds something other
                // than "-". Both are parsed with the shared nfPL format after decoding and space
                // removal.
                decimal kwota = decimal.Parse(HtmlDecodeExt(m.Groups["kwotaStartowa"].Value).RemoveSpaces().Trim(), SessionManagerBase.nfPL);
                string kwotaToPay = HtmlDecodeExt(m.Groups["kwotaDoZaplaty"].Value).RemoveSpaces().Trim();
                if (kwotaToPay != "-")
                    kwota = decimal.Parse(kwotaToPay, SessionManagerBase.nfPL);
                string typ = m.Groups["typ"].Value.Trim();

                // The sign follows the type prefix: IN stays positive, while OUT and the three
                // refund types become negative. Any other type keeps the amount as parsed.
                if (typ.StartsWith("IN"))
                    kwota *= 1;
                else if (typ.StartsWith("OUT"))
                    kwota *= -1;
                else if (typ.StartsWith("REFUND") || typ.StartsWith("EXTERNAL_REFUND") || typ.StartsWith("RECURRING_REFUND"))
                    kwota *= -1;


                string nazwaKontrahenta = "";
                string numerRachunkuKontrahenta = "";
                // Sender name and account come from the payer tab and are optional. A "-" or "- -"
                // placeholder becomes empty, and runs of whitespace in the name collapse to one
                // space.
                Match m2 = Regex.Match(responseStringDetails, "<td><span[^<>]*>nazwa nadawcy</span></td>\\s*<td>(?<nazwaNadawcy>[^<>]*)</td>.*<td><span[^<>]*>rachunek nadawcy</span></td>\\s*<td>(?<rachunekNadawcy>[^<>]*)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m2.Success)
                {
                    nazwaKontrahenta = m2.Groups["nazwaNadawcy"].Value.Trim();
                    nazwaKontrahenta = Regex.Replace(nazwaKontrahenta, "\\s{2,}", " ");
                    if (nazwaKontrahenta == "-" || nazwaKontrahenta == "- -")
                        nazwaKontrahenta = "";
                    numerRachunkuKontrahenta = m2.Groups["rachunekNadawcy"].Value.Trim();
                    if (numerRachunkuKontrahenta == "-")
                        numerRachunkuKontrahenta = "";
                }


                // The reference always contains both ID labels, so it is never empty and always
                // ends up in the title.
                string sredniTemp = "BM ID:" + nrOperacji + " ZAM ID:" + sessionId;
                sredniTemp = sredniTemp.Trim();


                // The title joins name, account and reference on separate lines. The final Trim
                // drops the leading newline when the name is empty, e.g. giving "account⏎BM ID:12
                // ZAM ID:" when only the account is known.
                string tytul = "";
                if (!String.IsNullOrEmpty(nazwaKontrahenta))
                    tytul += nazwaKontrahenta;
                if (!String.IsNullOrEmpty(numerRachunkuKontrahenta))
                    tytul += Environment.NewLine + numerRachunkuKontrahenta;
                if (!String.IsNullOrEmpty(sredniTemp))
                    tytul += Environment.NewLine + sredniTemp;
                tytul = tytul.Trim();


                return new TransactionBase(nrOperacji, dDateTransaction, dDateValue, kwota, 0.0M, typ, tytul, nazwaKontrahenta, sredniTemp, numerRachunkuKontrahenta);
            }
            ThrowException("Nierozpoznana operacja:\r\n" + tableRowString);
            return null;
        }
    }
}
