/*
 * Session provider for a JSON REST banking service: every request goes to GetBaseURL and carries
 * the session's _uniq value. Refresh polls the check-session endpoint and turns 403 and 401 into
 * statuses for the re-establish check. Account details come from the accounts endpoint, where each
 * account's VAT fields become an extra PLN account; a tags-only call fills _accountsTags, the
 * number-to-accountId map that history import requires. History is read page by page with a base64
 * filter built from a template, and ParseTransaction converts each entry.
 */
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Classes;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class IBSeBOSessionManagerProvider : IBSeBOSessionManager, ISessionManagerAccounts
    {
        #region Zmienne

        /// <summary>
        /// Maps account number (nrb) to the service's accountId; filled only by a tags-only details
        /// call and read by history import, and a second entry with the same number makes Add
        /// throw.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        #endregion

        #region Konstruktor

        public IBSeBOSessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(2012, 1, 1);
        }

        #endregion

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest request = null;
            string responseString = "";
            string refreshSessionResponseStatus = "";
            do
            {
                // Nawiąż nowe połączenie, jeżeli jeszcze nie było
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }
                if (_authorizedHasFailed || _criticalExceptionOccured)
                {
                    continue;
                }

                // Wyślij 'Refresh'
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                try
                {
                    // Each check URL carries a random t value from 0 to 998, since Next excludes
                    // its upper bound.
                    request = CreateJsonGET($"{GetBaseURL()}/restapi/auth/check-session?t={(new Random()).Next(0, 999)}&uniq={_uniq}");
                    refreshSessionResponseStatus = DoGET(request, out responseString);
                    // Any GET that does not throw counts as OK, whatever DoGET returned.
                    refreshSessionResponseStatus = "OK";
                }
                catch (WebException ex)
                {
                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                    HandleWebException(ex, false, out httpStatusCode);
                    // 403 and 401 become statuses different from OK, so
                    // IsSessionBrokenAndNeedReEstablish can decide to rebuild the session; any
                    // other web error is rethrown after HandleWebException has seen it.
                    if (httpStatusCode == HttpStatusCode.Forbidden)
                    {
                        refreshSessionResponseStatus = "Forbidden";
                    }
                    else if (httpStatusCode == HttpStatusCode.Unauthorized)
                    {
                        refreshSessionResponseStatus = "Unauthorized";
                    }
                    else
                    {
                        throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(refreshSessionResponseStatus, "OK", responseString));

            PerformDelegatedAction(args, "", true);
        }

        private string GetAccountsCall()
        {
            string responseUri = "";
            // Returns the raw JSON of the accounts list; the out value is ignored.
            HttpWebRequest request = CreateJsonGET($"{GetBaseURL()}/restapi/accounts?uniq={_uniq}");
            string jsonString = DoGET(request, out responseUri);

            return jsonString;
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount? a, string refreshString, bool onlyTags)
        {
            string responseString = GetAccountsCall();
            bool accountsFound = false, specifiedAccountFound = false;

            string jsonString = responseString;

            // A response without an accounts array gives null, so nothing is reported and the
            // method ends in the exceptions below.
            var accounts = JObject.Parse(responseString)["accounts"] as JArray;

            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    // A tags-only call rebuilds the map from scratch, so accounts no longer
                    // returned lose their tag.
                    _accountsTags.Clear();
                }
            }
            if ((accounts != null) && accounts.HasValues)
            {
                var jArrayVATAccounts = new JArray();
                foreach (JObject jObject in accounts)
                {
                    // For every account with a non-null vatAccountNrb, a VAT account object is
                    // built from the vat-prefixed fields with a fixed type name and currency PLN.
                    if ((jObject["vatAccountNrb"] != null) && (jObject["vatAccountNrb"].Type != JTokenType.Null))
                    {
                        var jObjectVATAccount = new JObject();
                        jObjectVATAccount["nrb"] = jObject["vatAccountNrb"];
                        jObjectVATAccount["accountId"] = jObject["vatAccountId"];
                        jObjectVATAccount["accountTypeName"] = "Rachunek VAT";
                        jObjectVATAccount["availableAmount"] = jObject["vatAccountAvailableAmount"];
                        jObjectVATAccount["balance"] = jObject["vatAccountBalance"];
                        jObjectVATAccount["currency"] = "PLN";
                        jArrayVATAccounts.Add(jObjectVATAccount);
                    }
                }
                // Merge uses Json.NET's default concatenation for arrays, so VAT entries follow
                // all original accounts: three accounts, one with VAT fields, give four entries
                // with the VAT one last, and it then gets a tag and an event like any other.
                accounts.Merge(jArrayVATAccounts);

                accountsFound = true;
                for (int i = 0; i < accounts.Count; ++i)
                {
                    // nrb must be present in every entry; the ! operator does no check, so a
                    // missing key throws here.
                    string accountNumber = accounts[i]["nrb"]!.Value<string>();

                    if ((a != null) && (accountNumber == a.AccountNumber))
                    {
                        specifiedAccountFound = true;
                    }

                    if (onlyTags)
                    {
                        string accountTag = accounts[i]["accountId"]!.Value<string>();
                        lock (_accountsTags)
                        {
                            _accountsTags.Add(accountNumber, accountTag);
                        }
                    }
                    else
                    {
                        string accountTypeName = accounts[i]["accountTypeName"]!.Value<string>();
                        decimal accountAvailableFunds = accounts[i]["availableAmount"]!.Value<decimal>();
                        decimal accountBalance = accounts[i]["balance"]!.Value<decimal>();
                        string currency = accounts[i]["currency"]!.Value<string>();
                        IAccount.AccountBase accntBase = new IAccount.AccountBase(this.BankInstitution, accountNumber, accountTypeName, accountBalance, accountAvailableFunds, currency);
                        // With no account given every account is reported; otherwise only the
                        // matching one.
                        if ((a == null) || (accntBase.AccountNumber == a.AccountNumber))
                        {
                            OnAccountProcessed(new AccountProcessedEA(accntBase));
                        }
                    }
                }
            }
            // Checked before the general case, so when a specific account is requested and absent,
            // even from an empty list, its message comes first.
            if (!specifiedAccountFound && (a != null))
            {
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\n" +
                    $"Dane:\r\n{jsonString}");
            }
            if (!accountsFound)
            {
                ThrowException($"Nie odnaleziono żadnych rachunków użytkownika '{UserContext}'.\r\n" +
                    $"Dane:\r\n{jsonString}");
            }
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount? account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction? latestTransaction)
        {
            // History needs a prior tags-only details call that put this account's accountId into
            // _accountsTags.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            HttpWebRequest request = null;

            string responseString = "";

            const int pageSize = 10;
            int page = 1;
            bool hasPages = false;

            //Date filtering options

            var historySearchFilterOptionsUTF8 = Convert.FromBase64String("W3siZmllbGQiOiJkb2N1bWVudERhdGUiLCJtYXRjaE1vZGUiOiJyYW5nZUJ5RGF0ZSIsInZhbHVlIjp7InJhbmdlRG93biI6IkRBVEVfU0lOQ0UiLCJyYW5nZVVwIjoiREFURV9UTyJ9LCJoZWFkZXIiOiJEYXRhIGtzacSZZ293YW5pYSJ9LHsiZmllbGQiOiJhY2NvdW50SWQiLCJoZWFkZXIiOiJJZGVudHlmaWthdG9yIHJhY2h1bmt1IiwibWF0Y2hNb2RlIjoiPSIsInZhbHVlIjoiQUNDT1VOVF9JRCJ9XQ==");
            // The decoded UTF-8 template holds the placeholders ACCOUNT_ID, DATE_SINCE and
            // DATE_TO; plain text replacement fills in the account tag and both dates as
            // yyyy-MM-dd without time, and the result is base64-encoded again for the filters
            // parameter.
            var historySearchFilterOptions = Encoding.UTF8.GetString(historySearchFilterOptionsUTF8);
            historySearchFilterOptions = historySearchFilterOptions.Replace("ACCOUNT_ID", _accountsTags[account.AccountNumber]);
            historySearchFilterOptions = historySearchFilterOptions.Replace("DATE_SINCE", dateSince.Date.ToString("yyyy-MM-dd"));
            historySearchFilterOptions = historySearchFilterOptions.Replace("DATE_TO", dateTo.Date.ToString("yyyy-MM-dd"));
            historySearchFilterOptions = Convert.ToBase64String(Encoding.UTF8.GetBytes(historySearchFilterOptions));

            // Requests pages from 1 onward, sorted by currencyDate then decreeId, both descending;
            // a page with fewer than 10 entries ends the loop, so 23 entries take pages of 10, 10
            // and 3, while exactly 20 need a third, empty request. An empty response also stops
            // it.
            do
            {
                hasPages = false;
                // page++ advances after the URL is built; the base64 filter is URL-encoded because
                // it may contain +, / and =.
                request = CreateJsonGET($"{GetBaseURL()}/restapi/history?page={page++},{pageSize}&sort=-currencyDate,-decreeId&filters={UrlEncodeExt(historySearchFilterOptions)}&uniq={_uniq}");

                responseString = DoGET(request);
                if (!string.IsNullOrEmpty(responseString))
                {
                    // history must be present as an array in every non-empty response.
                    var transactions = JObject.Parse(responseString)["history"].Value<JArray>();
                    foreach (JObject transaction in transactions)
                    {
                        ITransaction.TransactionBase transactionBase = ParseTransaction(transaction);
                        OnTransactionProccesed(new TransactionProcessedEA(account, transactionBase));
                    }
                    if (transactions.Count >= pageSize)
                    {
                        hasPages = true;
                    }
                }
            } while (hasPages);
        }

        // Rozpakuj pojedynczą transakcję z obiektu JSON
        private ITransaction.TransactionBase ParseTransaction(JObject jTransaction)
        {
            // Converts one history entry; any failure while reading it is reported through
            // ThrowException with the error message and the entry's JSON.
            try
            {
                // decreeId is read as a long and used as the reference number.
                long iRefNumber = jTransaction["decreeId"].Value<long>();
                string refNumber = iRefNumber.ToString();
                decimal transactionAmount = jTransaction["amount"].Value<decimal>();
                decimal transactionBalance = jTransaction["balance"].Value<decimal>();
                string transactionType = jTransaction["operationType"].Value<string>();
                // Both dates drop their time part.
                DateTime transactionBookingDate = jTransaction["currencyDate"].Value<DateTime>().Date;
                DateTime transactionOperationDate = jTransaction["documentDate"].Value<DateTime>().Date;

                string transactionPartnerName = "";
                string transactionPartnerAccountNo = "";
                // Positive amounts are incoming, so the partner is the sender; zero and negative
                // amounts use the beneficiary fields, and null values become empty strings.
                if (transactionAmount > 0)
                {
                    transactionPartnerName = (jTransaction["sender"].Value<string>() ?? "").RemoveWhitecharsWithTabs().Trim();
                    transactionPartnerAccountNo = (jTransaction["senderNrb"].Value<string>() ?? "").Trim();
                }
                else
                {
                    transactionPartnerName = (jTransaction["beneficiary"].Value<string>() ?? "").RemoveWhitecharsWithTabs().Trim();
                    transactionPartnerAccountNo = (jTransaction["beneficiaryNrb"].Value<string>() ?? "").Trim();
                }
                // Strips a leading PL country code, so a 28-character PL number keeps its last 26
                // characters.
                if (transactionPartnerAccountNo.StartsWith("PL"))
                {
                    transactionPartnerAccountNo = transactionPartnerAccountNo.Substring(2);
                }

                string transactionTitle = "";
                if (jTransaction["title"] != null)
                {
                    transactionTitle = (jTransaction["title"].Value<string>() ?? "").RemoveWhitecharsWithTabs().Trim();
                }
                bool splitPayment = jTransaction["splitPayment"].Value<bool>();
                // The description joins partner name, account number and title, each further part
                // on a new line; with no name but an account and a title it starts with a newline,
                // then the account, a newline and the title.
                string transactionTextIR = "";
                if (!string.IsNullOrEmpty(transactionPartnerName))
                {
                    transactionTextIR += transactionPartnerName;
                }
                if (!string.IsNullOrEmpty(transactionPartnerAccountNo))
                {
                    transactionTextIR += Environment.NewLine + transactionPartnerAccountNo;
                }
                if (!string.IsNullOrEmpty(transactionTitle))
                {
                    transactionTextIR += Environment.NewLine + transactionTitle;
                }

                {
                    return new ITransaction.TransactionBase(
                    refNumber,
                    transactionBookingDate,
                    transactionOperationDate,
                    transactionAmount,
                    transactionBalance,
                    transactionType,
                    transactionTextIR,
                    transactionPartnerName,
                    transactionTitle,
                    transactionPartnerAccountNo
                    );
                }
            }
            catch (Exception ex)
            {
                ThrowException($"Błąd podczas odczytywania informacji o transakcji:\r\n{ex.Message}\r\n" +
                    $"Dane:\r\n{jTransaction.ToString()}");
                return null;
            }
        }
    }
}
