/*
 * Connects to a business online-banking site by scraping its HTML and CSV export, behind a
 * session-manager base class. A refresh polls a session-check endpoint until the session is judged
 * healthy, then runs the delegated action. The account-details method parses the accounts page
 * either to report balances or to fill _accountsTags with each account's internal id. History
 * download reads that map, so tags must be collected before history is requested for an account;
 * the export response is handed to a CSV importer and each transaction is raised as an event.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Providers;
using dorvaRel.Base.Helpers;
using System;
using System.Collections.Generic;
using IAccount;
using ITransaction;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using System.Text.RegularExpressions;
using System.Net;

namespace dorvaRel.SessionManager.Providers
{
    public class VeloBankGB24SessionManagerProvider : VeloBankGB24SessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        /// <summary>
        /// Maps the space-stripped account number to the idRachunku value found in its row. It is
        /// rebuilt only on a tags-only scan and locked while written; a repeated account number on
        /// one page makes Add throw.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public VeloBankGB24SessionManagerProvider() : base()
        {
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string responseUri = "";
            string checkResult = ""; 

            // Repeats until IsSessionBrokenAndNeedReEstablish accepts checkResult against the
            // quoted "OK" body and responseUri. If OpenNewSessionIfNeeded returns false, the
            // method returns without running the action.
            do
            {
                if (!OpenNewSessionIfNeeded())
                    return;
                
                // When a failed authorization or critical exception is flagged, no request is made
                // and checkResult keeps its previous value, which is empty on the first pass.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
                    try
                    {
                        checkResult = DoGET("https://przedsiebiorstwa.velobank.pl/ceb-web/start.do?action=checkSession", out responseUri);
                    }
                    catch (WebException webEx)
                    { 
                        // 403 and 401 become marker strings so the loop condition can decide the
                        // session must be re-established; any other status is rethrown.
                        var exStatus = HttpStatusCode.OK;
                        HandleWebException(webEx, false, out exStatus);

                        switch (exStatus)
                        { 
                            case HttpStatusCode.Forbidden:
                                checkResult = "Forbidden";
                                break;

                            case HttpStatusCode.Unauthorized:
                                checkResult = "Unauthorized";
                                break;

                            default:
                                throw;
                        }
                    }
                }

            } while (IsSessionBrokenAndNeedReEstablish(checkResult, @"""OK""", responseUri));
            
            PerformDelegatedAction(args, "", true);
        }

        private string GetAccountsCall()
        {
            string responseUri = "";

            return DoGET("https://przedsiebiorstwa.velobank.pl/ceb-web/rachunki.do", out responseUri);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            string result = GetAccountsCall();
            bool accsFound = false;
            bool accFound = false;

            string originalResult = result;

            // Keeps only the text from the statement-column header up to the first </center>; if
            // either marker is missing, that end is left as it was.
            int i = result.IndexOf(">Ostatni wyciąg<");
            if (i != -1)
            {
                result = result.Substring(i);
            }

            i = result.IndexOf("</center>");
            if (i != -1)
            {
                result = result.Remove(i);
            }


            if (onlyTags)
            {
                // Cleared before the scan so accounts no longer on the page do not keep stale
                // tags.
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }
            }

            while (true)
            {
                // Each pass cuts out one row, from this <tr> to the next <tr>, or to </table> for
                // the last row. The cut is removed at the end of the pass, so the loop stops when
                // no <tr> is left.
                int tr_s = result.IndexOf("<tr>");
                if (tr_s == -1)
                {
                    break;
                }

                string list = result.Substring(tr_s, result.IndexOf("<tr>", tr_s + 1) == -1 ? result.IndexOf("</table>") - tr_s : result.IndexOf("<tr>", tr_s + 1) - tr_s);
                // Captures a 26-digit number written in space-separated groups, a three-letter
                // currency, the numeric idRachunku, and two balances of digits, minus signs,
                // spaces and commas. Rows that do not match, such as headers, are skipped but
                // still removed.
                Match m = Regex.Match(list.Substring(list.IndexOf("<tr>")), @"(?<accountNr>\d{2} \d{4} \d{4} \d{4} \d{4} \d{4} \d{4}).*<td [^<>]+>\s*&#160;(?<accountCurrency>[A-Z]{3})\s*</td>.*idRachunku=(?<accountTag>\d+)'[^<>]+>(?<saldo>[\-\d\s,]{3,})</a>\s*&#160;\s*</td>\s*<td [^<>]+>(?<dostepne>[\-\d\s,]{3,})&#160;\s*</td>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

                if (m.Success)
                {
                    accsFound = true;
                    
                    string tag = m.Groups["accountTag"].Value;
                    // The spaceless number is compared with account.AccountNumber and used as the
                    // tag key, so history lookups must use the same format.
                    string number = m.Groups["accountNr"].Value.RemoveSpaces();

                    if (account != null && number == account.AccountNumber)
                    {
                        accFound = true;
                    }


                    if (onlyTags)
                    {
                        lock (_accountsTags)
                        { 
                            _accountsTags.Add(number, tag);
                        }
                    }
                    else 
                    { 
                        string saldo = m.Groups["saldo"].Value.Trim();
                        string dostepne = m.Groups["dostepne"].Value.Trim();
                        string cur = m.Groups["accountCurrency"].Value.Trim().ToUpper();

                        // The balances are parsed with Polish number format, e.g. "1 234,56" becomes
                        // 1234.56; the ledger and available balances are passed as the two balance arguments.
                        var acc = new AccountBase(BankInstitution, number, "", decimal.Parse(saldo, nfPL), decimal.Parse(dostepne, nfPL), cur);

                        // With no account given, every parsed account is reported; otherwise only
                        // the matching one.
                        if (account == null || acc.AccountNumber == account.AccountNumber)
                        { 
                            OnAccountProcessed(new AccountProcessedEA(acc));
                        }
                    }
                }

                result = result.Remove(tr_s, list.Length);
            }

            // The check for a requested account runs before the no-accounts check. Both messages
            // include the unfiltered page for diagnosis.
            if (!accFound && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + originalResult);
            }

            if (!accsFound)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + originalResult);
            }
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            // Limits the range to 84 days ending at dateTo; a 180-day request keeps dateTo and
            // moves dateSince forward by 96 days, while exactly 84 days is kept.
            if (dateTo.Subtract(dateSince).TotalDays > 84)
            {
                dateSince = dateTo.AddDays(-84);
            }
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string result = "";

            // A missing tag means no tags-only details scan has seen this account.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            { 
                ThrowNoAccountTag(account);
            }

            // Requested with the account's tag before the search POST, which carries no account
            // id; its body is replaced by the POST response.
            result = DoGET(String.Format
                (
                    @"https://przedsiebiorstwa.velobank.pl/ceb-web/eksport_wirt_akcja.do?action=szukajPrzygotuj&idRachunku={0}&eksport=histRach",
                    _accountsTags[account.AccountNumber]
                )
            );
            string postData = String.Format
            (
                @"operacja=ER&dataOd={0}&dataDo={1}&rodzajOperacji=ALL&konwersja=BK",
               dateSince.DateTimeToString("y-M-d", true),
               dateTo.DateTimeToString("y-M-d", true)
            );


            result = DoPOST("https://przedsiebiorstwa.velobank.pl/ceb-web/eksport_wirt_wyszukiwanie.do?action=szukaj", postData);


            // The site reports validation errors inside a normal page, so the phrase is searched
            // for and the whole response is thrown.
            if (result.Contains("Wystąpiły następujące błędy"))
            {
                ThrowException("Wystąpił błąd przy pobieraniu historii operacji:" + "\r\n" + "Szczegóły:\r\n" + result);
            }
            
            if (result.Length > 0)
            {
                // The importer parses the export using its own Encoding, with number and currency
                // taken from the requested account rather than from the file.
                var importer = ImporterTools.GetFileImporterInstance(typeof(ImportCSVGetinNobleBankGB24));
                importer.AccountNumber = account.AccountNumber;
                importer.AccountCurrency = account.AccountCurrency;

                importer.Prepare(result, importer.Encoding);

                ITransaction.ITransaction tr = null;
                int curInd = 0;
                while (true)
                {
                    ++curInd;
                    tr = importer.GetNextTransaction();
                    if (tr == null)
                    {
                        break;
                    }


                    // Each parsed transaction is copied field by field into a TransactionBase
                    // before being raised with the account.
                    var trResone = new TransactionBase(tr.TransactionRefNumber, tr.TransactionOperationDate, tr.TransactionBookingDate, tr.TransactionAmount, tr.TransactionBalance, tr.TransactionType, tr.TransactionDescription,
                                                               tr.TransactionPartnerName, tr.TransactionPaymentDetails, tr.TransactionPartnerAccountNo);

                    OnTransactionProccesed(new TransactionProcessedEA(account, trResone), null);
                }
            }
        }
    }
}
