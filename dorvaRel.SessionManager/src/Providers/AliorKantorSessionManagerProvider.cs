/*
 * Keeps a remote web session alive, reads the user's accounts from a JSON endpoint and pages
 * through account history, turning JSON items into account and transaction objects raised as
 * events. Refresh pings two session endpoints inside a loop that reopens the session until the
 * result is accepted. Account details either raise AccountProcessed events or, in tag mode, fill a
 * shared dictionary from account number to the server's account id. History requests read that
 * dictionary, so the tag-mode details call must run before history for the same account.
 */
using System;
using System.Collections.Generic;
using System.Net;
using dorvaRel.Base.Helpers;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using System.Linq;

namespace dorvaRel.SessionManager.Providers
{
    public class AliorKantorSessionManagerProvider : AliorKantorSessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Maps the 26-character account number to the server-side accountId. It is written, under
        /// a lock, only by the details call in tag mode, and is read without a lock by the history
        /// call.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();
        

        public AliorKantorSessionManagerProvider()
        {
            // Gives the base class a fixed earliest date for account history.
            MinAccountHistoryDate = new DateTime(2012, 1, 1);
        }
        

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest httpJsonGet = null;
            string res = "";
            string responseUri = "";

            // Each pass reopens the session if needed and then pings it. The loop repeats while
            // IsSessionBrokenAndNeedReEstablish judges res (compared with "OK") and the response
            // URI as a broken session.
            do
            {
                //(Re)Open session
                if (!OpenNewSessionIfNeeded())
                {
                    // If no session can be opened, the method returns without running the
                    // delegated action.
                    return;
                }

                //send request only when session is connected and there is no need to obtain new session
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        // Both GET responses are discarded. Reaching the next line without an
                        // exception is what counts as success, so res is then forced to "OK".
                        httpJsonGet = CreateJsonGET("https://systemkantor.aliorbank.pl/refreshSession");
                        res = DoGET(httpJsonGet, out responseUri);
                        httpJsonGet = CreateJsonGET("https://systemkantor.aliorbank.pl/refreshLoginSession");
                        res = DoGET(httpJsonGet, out responseUri);
                       
                        res = "OK";
                    }
                    catch (WebException ex)
                    {
                        HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                        HandleWebException(ex, false, out httpStatusCode);

                        // A 401 becomes the result "Unauthorized" instead of an exception, so the
                        // while condition sees a non-OK result and can reopen the session. Any
                        // other status is rethrown and ends the refresh.
                        if (httpStatusCode == HttpStatusCode.Unauthorized)
                        {
                            //do not throw an exception, to re-establish the session
                            res = "Unauthorized";
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            } //re-establish the session, when there has been invalid session that was detected and corrected by re-open
            while (IsSessionBrokenAndNeedReEstablish(res, "OK", responseUri));

            // Reached only when the loop exits without the early return or a rethrow.
            PerformDelegatedAction(args, "", true);
        }

        private string GetAccountsCall()
        {
            string responseUri = "";
            var httpJsonGET = CreateJsonGET("https://systemkantor.aliorbank.pl/dashboard/accounts");
            return DoGET(httpJsonGET, out responseUri);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            string result = GetAccountsCall();

            bool accountsParsed = false;
            bool selectedAccountParsed = false;

            // Raw response kept so that every error below can append the full payload.
            string beforeErrorResult = result;

            //when set onlyTags, application does not expect any account information from provider
            if (onlyTags)
                lock (_accountsTags)
                    _accountsTags.Clear();

            try
            {
                var jObj = JObject.Parse(result);
                JArray plainArray = (JArray)jObj["accounts"];
                for (int i = 0; i < plainArray.Count; i++)
                {
                    // Set as soon as the array has any element, even if every accountId in it is
                    // empty.
                    accountsParsed = true;
                    var a = (JObject)plainArray[i];
                    string accountId = a["accountId"].Value<string>();
                    if (!string.IsNullOrEmpty(accountId))
                    {
                        // Keeps 26 characters starting at index 2, so a 28-character number loses
                        // its first two characters. A shorter string throws and is caught below.
                        string accountNumber = a["accountNumber"].Value<string>().Substring(2, 26);
                        string accountCurrency = a["currency"].Value<string>().ToUpper();

                        if (account != null && accountNumber == account.AccountNumber)
                        {
                            selectedAccountParsed = true;
                        }

                        // Dictionary.Add throws on a duplicate account number, which the catch
                        // below reports as a read error.
                        if (onlyTags)
                            lock (_accountsTags)
                                _accountsTags.Add(accountNumber, accountId);
                        else
                        {
                            decimal balance = a["availableBalance"].Value<decimal>();
                            // The available balance is passed for both balance arguments.
                            AccountBase aB = new AccountBase(BankInstitution, accountNumber, String.Empty, balance, balance, accountCurrency);

                            // With no account given, every account is reported. Otherwise every
                            // account in the requested currency is reported, not only the one
                            // whose number matched.
                            if (account == null || accountCurrency == account.AccountCurrency)
                            {
                                OnAccountProcessed(new AccountProcessedEA(aB));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the loop (a missing key, a bad cast, a short number, a duplicate
                // tag) is reported together with the raw response.
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\nDane:\r\n" + beforeErrorResult);
            }

            // These checks run after parsing, so a matched account still yields an error if it was
            // never found.
            if (!selectedAccountParsed && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + beforeErrorResult);
            }

            if (!accountsParsed)
            {
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + beforeErrorResult);
            }
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string res = "";
            string responseUri = "";

            // The tag exists only if details were read earlier in tag mode.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            bool hadAnyTransaction = true;

            // Pages start at 1 and the number is incremented inside each request's format call.
            // Every request also sends a fresh GetEpochDate value.
            int pageNumber = 1;
            do
            {
                HttpWebRequest httpAccountHistoryGET = CreateJsonGET(string.Format("https://systemkantor.aliorbank.pl/history/content?from={0}&to={1}&accountId={2}&page={3}&lastTime={4}",
                                                dateSince.DateTimeToString("Y-M-d", true),
                                                dateTo.DateTimeToString("Y-M-d", true),
                                                _accountsTags[account.AccountNumber],
                                                pageNumber++,
                                                GetEpochDate()
                                            ));

                res = DoGET(httpAccountHistoryGET, out responseUri);

                if (string.IsNullOrEmpty(res))
                {
                    ThrowException("Wystąpił problem z pobraniem danych o transakcjach.\r\nDane:\r\n" + responseUri + "\r\n" + res);
                }

                // An HTML body means a page came back instead of JSON.
                if (res.StartsWith("<html"))
                {
                    ThrowException("Wystąpił problem z pobraniem danych o transakcjach.\r\nDane:\r\n" + responseUri + "\r\n" + res);
                }

                // This is a plain text search over the whole body. The page that lacks it is still
                // parsed and then ends the loop.
                if (!res.Contains("sequenceNumber"))
                {
                    hadAnyTransaction = false;
                }

                // The history response must be a top-level JSON array.
                JArray plainArray = JArray.Parse(res);

                foreach (var item in plainArray)
                {
                    TransactionBase transaction = ParseTransaction(item, account);
                    // A null result, left when parsing failed and the error call returned, is
                    // skipped.
                    if (transaction != null)
                    {
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                    }
                }
            }
            while (hadAnyTransaction);
        }

        /// <summary>
        /// Builds a TransactionBase from one history item, with the amount taken in the account's
        /// currency and the balance argument always 0.
        /// </summary>
        private TransactionBase ParseTransaction(JToken t, IAccount.IAccount account)
        {
            TransactionBase transaction = null;
            try
            {
                decimal amount = 0.0M;
                decimal curr1amount = 0.0M;
                decimal curr2amount = 0.0M;
                decimal saldo = 0.0M;

                string origin = t["origin"].Value<string>();
                string curr1 = t["currency1"].Value<string>(); //currency of amount1
                // currency2 falls back to the account currency when the key is absent, and to ""
                // when its value is null.
                string curr2 = account.AccountCurrency;
                if (t["currency2"] != null)
                    curr2 = t["currency2"].Value<string>() ?? ""; //currency of amount2 (when change)

                // Spaces are removed before parsing with nfPL. An absent or null amount leaves 0.
                if (t["amount1"] != null && t["amount1"].Type != JTokenType.Null)
                curr1amount = decimal.Parse(t["amount1"].ToString().RemoveSpaces(), nfPL);

                if (t["amount2"] != null && t["amount2"].Type != JTokenType.Null)
                curr2amount = decimal.Parse(t["amount2"].ToString().RemoveSpaces(), nfPL);

                // The currency match ignores case. Example: for a EUR account, an item with
                // currency1 PLN, amount1 -430 and currency2 EUR, amount2 100 gives amount 100.
                if (curr1.ToUpper() == account.AccountCurrency.ToUpper())
                {
                    amount = curr1amount;
                }
                else
                {
                    amount = curr2amount;
                }

                // A zero amount is treated as a failed read, which also covers the case where the
                // chosen side was missing.
                if (amount == 0.0M)
                {
                    ThrowException("Błędny odczyt kwoty transakcji dla poniższej operacji na rachunku w walucie " + account.AccountCurrency.ToUpper() + ".");
                }

                string sequenceNumber = "";
                if (t["sequenceNumber"] != null)
                    sequenceNumber = t["sequenceNumber"].Value<int>().ToString();

                string transactionType = "";
                if (t["transactionType"] != null)
                    transactionType = t["transactionType"].Value<string>() ?? "";

                string title = "";
                string typeDescriptor = "";
                string contractorDescriptor = "";

                if (origin == "TRANSFER")
                {
                    // This gives a title such as "-430 PLN <-> 100 EUR", with the amounts
                    // formatted in invariant culture.
                    title += $"{ curr1amount.ToString(System.Globalization.CultureInfo.InvariantCulture)} {curr1 } <-> { curr2amount.ToString(System.Globalization.CultureInfo.InvariantCulture) } {curr2 }";
                }
                else if (origin == "OPERATION")
                {
                    // The sign of amount1 picks between two sets of detail fields. This branch
                    // indexes "details" without a null check, so an item without it throws and is
                    // caught below.
                    if (curr1amount < 0)
                    {
                        if (t["details"]["zben1"] != null)
                        {
                            typeDescriptor = t["details"]["zben1"].Value<string>() ?? "";
                        }

                        if (t["details"]["zbennrb"] != null)
                        {
                            contractorDescriptor = t["details"]["zbennrb"].Value<string>() ?? "";
                        }
                    }
                    else
                    {
                        if (t["details"]["zsnd1"] != null)
                        {
                            typeDescriptor = t["details"]["zsnd1"].Value<string>() ?? "";
                        }

                        if (t["details"]["zsndnrb"] != null)
                        {
                            contractorDescriptor = t["details"]["zsndnrb"].Value<string>() ?? "";
                        }
                    }
                }

                string customDescriptor = "";
                if (t["description"] != null)
                {
                    customDescriptor = t["description"].Value<string>() ?? "";
                }

                // Each non-empty descriptor is appended on its own line. The Trim below removes
                // the leading newline when the title started empty.
                if (!string.IsNullOrEmpty(typeDescriptor))
                {
                    title += Environment.NewLine + typeDescriptor;
                }
                if (!string.IsNullOrEmpty(contractorDescriptor))
                {
                    title += Environment.NewLine + contractorDescriptor;
                }
                if (!string.IsNullOrEmpty(customDescriptor))
                {
                    title += Environment.NewLine + customDescriptor;
                }

                title = title.Trim();

                // The booking date comes from "date" with its time dropped. The operation date
                // uses details.bookDate when present and otherwise equals the booking date.
                DateTime dateBooking = t["date"].Value<DateTime>().Date;

                DateTime dateOperation = dateBooking;
                if (t["details"] != null && t["details"]["bookDate"] != null)
                dateOperation = t["details"]["bookDate"].Value<DateTime>().Date;

                transaction = new TransactionBase(sequenceNumber, dateBooking.Date, dateOperation.Date, amount, saldo, transactionType, title, typeDescriptor, customDescriptor, contractorDescriptor);

            }
            catch (Exception ex)
            {
                // Failures are reported together with the JSON of the single item.
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + t.ToString());
            }

            return transaction;
        }
    }
}
