/*
 * Connects the session base to the bank's web API: it keeps the session alive, lists accounts with
 * balances, and pages through one account's transaction history. A tags-only account pass fills
 * _accountsTags (account number to productId), and the history request depends on that map.
 * History comes in pages of 30 rows chained by a server cursor. A non-STANDARD "care" reply makes
 * the provider prepare an extra order, confirm it by mobile app or by an RSA-encrypted SMS code,
 * and then request the same list again. Each history row is fetched in detail and converted by
 * ParseTransaction.
 */
using System;
using System.Collections.Generic;
using System.Net;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using IAccount;
using ITransaction;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using dorvaRel.SessionManager.Cryptography;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Builds account listing, history paging and transaction parsing on the base session class,
    /// and keeps the account tag map as per-instance state.
    /// </summary>
    public class BankPocztowyNowyPocztowy24SessionManagerProvider : BankPocztowyNowyPocztowy24SessionManager, ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        /// <summary>
        /// Maps nrb account numbers to productId values. It is rebuilt only by a tags-only account
        /// pass and read when a history request is built. Dictionary.Add throws if one number
        /// appears twice in a single pass.
        /// </summary>
        private readonly Dictionary<string, string> _accountsTags = new Dictionary<string, string>();
        
        public BankPocztowyNowyPocztowy24SessionManagerProvider()
            : base()
        {
            // Sets the earliest history date this provider hands to the base class.
            this.MinAccountHistoryDate = new DateTime(2012, 1, 1);
        }

        /// <summary>
        /// Keeps the session alive by POSTing an empty JSON object to the session endpoint. The
        /// loop repeats while the base judges, from the reply text, its headers and the
        /// "sessionTimeout" marker, that the session must be re-established. If
        /// OpenNewSessionIfNeeded returns false, the method returns and the delegated action is not
        /// run.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            string resultHeaders = "";
            string result = "";
            string postData = "";

            do
            {
                if (!OpenNewSessionIfNeeded()) return;

                // The ping is skipped after failed authorization or a critical error. result then
                // keeps its earlier value ("" on the first pass) for the loop condition.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    try
                    {
                        req = CreatePOST(GetBaseURL() + "/smbm-services/api/auth/session");
                        postData = "{}";
                        result = DoPOST(req, postData, out resultHeaders);
                    }
                    catch (WebException e)
                    {
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        HandleWebException(e, false, out statusCode);

                        // A 401 is not rethrown. The text "Unauthorized" is passed to the loop
                        // condition so the base can decide to re-establish the session, and any
                        // other status propagates.
                        if (statusCode == HttpStatusCode.Unauthorized)
                        {
                            result = "Unauthorized";
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            } while(IsSessionBrokenAndNeedReEstablish(result, "sessionTimeout", resultHeaders));

            // Runs the caller's action only after the loop has exited.
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Returns a flat array of account objects. It first holds the distinct vatAccount
        /// sub-objects, keyed by nrb, and then one detail object per listed product from
        /// accountDetails. Example: two products that carry the same vatAccount nrb give one
        /// vatAccount entry plus two detail entries, three items in all. If data.accounts is absent
        /// or empty, an empty array is returned.
        /// </summary>
        private JArray GetAccountsCall()
        {
            JArray accList = new JArray();

            HttpWebRequest req = null;
            string resultHeaders = "";
            string result;
            string postData = "";

            req = CreatePOST(GetBaseURL() + "/smbm-services/api/products/accounts");
            postData = "{}";

            result = DoPOST(req, postData, out resultHeaders);

            var cjo = JObject.Parse(result);

            // The type pattern also rejects a value that is not an array, which leaves accList
            // empty.
            if (cjo["data"]["accounts"] is JArray cja && cja.HasValues)
            {
                var uniqueAccounts = new Dictionary<string, JToken>();

                for (int i = 0; i < cja.Count; i++)
                {
                    var acc = cja[i]["vatAccount"];
                    if (acc != null)
                    {
                        string number = acc["nrb"].Value<string>();
                        // Only the first vatAccount for each nrb is kept.
                        if (!uniqueAccounts.ContainsKey(number))
                        {
                            uniqueAccounts.Add(number, acc);
                            accList.Add(acc);
                        }
                    }
                }

                // The foreach casts each element to JObject, and every product costs one more
                // POST, with its productId sent as the request body.
                foreach (JObject cjt in cja)
                {
                    req = CreatePOST(GetBaseURL() + "/smbm-services/api/products/accountDetails");
                    postData = @"{""productId"":""" + cjt["productId"].Value<string>() + @"""}";

                    result = DoPOST(req, postData, out resultHeaders);

                    cjo = JObject.Parse(result);

                    accList.Add(cjo["data"]["account"].Value<JObject>());
                }
            }

            return accList;
        }

        /// <summary>
        /// Fetches the full account list on every call. With onlyTags it rebuilds _accountsTags
        /// from nrb and productId and raises nothing. Otherwise it builds an AccountBase for each
        /// entry and raises OnAccountProcessed for all of them, or only for the one whose number
        /// matches a when a is given.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            var accsl = GetAccountsCall();

            if (onlyTags)
            {
                lock (this._accountsTags)
                {
                    // The map is cleared before refilling so that numbers from an earlier pass do
                    // not linger.
                    this._accountsTags.Clear();
                }
            }

            if (accsl != null && accsl.HasValues)
            {
                for (int i = 0; i < accsl.Count; i++)
                {
                    string number = accsl[i]["nrb"].Value<string>();

                    if (onlyTags)
                    {
                        string tag = accsl[i]["productId"].Value<string>();
                        lock (this._accountsTags)
                        {
                            _accountsTags.Add(number, tag);
                        }

                    }
                    else
                    {
                        string name = "";
                        if (accsl[i]["name"] != null) name = accsl[i]["name"].Value<string>();

                        // A missing balance or funds object leaves the value at 0.
                        decimal balance = 0.0M;

                        if (accsl[i]["balance"] != null)
                        {
                            balance = accsl[i]["balance"].Value<JObject>()["amount"].Value<decimal>();
                        }

                        decimal funds = 0.0M;

                        if (accsl[i]["funds"] != null)
                        {
                            funds = accsl[i]["funds"].Value<JObject>()["amount"].Value<decimal>();
                        }

                        // Unlike name, balance and funds, currencyCode is read without a null
                        // check.
                        string currency = accsl[i]["currencyCode"].Value<string>();

                        var acc = new AccountBase(BankInstitution, number, name, balance, funds, currency);

                        // A null a means every account in the list is reported.
                        if ((a == null) || (acc.AccountNumber == a.AccountNumber))
                        {
                            OnAccountProcessed(new AccountProcessedEA(acc));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the base defaults, then limits the span to 365 days. Example: with a 400-day span,
        /// dateSince becomes dateTo minus 365 days; a 364-day span is left as it is.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

            var span = dateTo.Subtract(dateSince);
            if (span.Days >= 365)
            {
                dateSince = dateTo.AddDays(-365);
            }
        }

        /// <summary>
        /// Pages through one account's history at 30 rows per request. Each listed row is fetched
        /// from the details endpoint, parsed, and reported through OnTransactionProccesed.
        /// Returning early, when the user cancels or a mobile approval ends without OK, reports
        /// nothing for that page.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest req = null; string resultHeaders = "", result, postData = "";

            // The tag must already be in the map from a tags-only account pass. Without it,
            // ThrowNoAccountTag is called before any request is made.
            if (!_accountsTags.ContainsKey(account.AccountNumber)) ThrowNoAccountTag(account); 

            result = DoGET(GetBaseURL() + "/api/customer/products/list?filter=transactionhistory", out resultHeaders);
            
            int rowsCount;
            bool cursored = false;
            string cursor = "";
            JObject cjo = null;
            do
            {
                req = CreatePOST(GetBaseURL() + "/api/history/list");
                // The first page's body holds the tag in productIds, no cursor field, maxRows 30
                // and both dates in y-M-d form. Later pages insert "cursor":"<value>", before
                // maxRows. Doubled braces are format escapes for literal JSON braces.
                postData = string.Format(@"{{""productIds"":[""{0}""], {1}""maxRows"":{2},""dateFrom"":""{3}"",""dateTo"":""{4}"",""transactionTypes"":[]}}", _accountsTags[account.AccountNumber], cursored ? @"""cursor"":""" + cursor + @"""," : "", 30, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true));

                try
                {
                    result = DoPOST(req, postData, out resultHeaders);
               }
                catch (WebException e)
                {
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    result = HandleWebException(e, true, out statusCode);

                    // A BadRequest that carries HST_REQUEST_SPAN_LIMIT_EXCEEDED gets a readable
                    // message about the 12-month limit. Any other web error is rethrown.
                    if (statusCode == HttpStatusCode.BadRequest && result.Contains("HST_REQUEST_SPAN_LIMIT_EXCEEDED"))
                    {
                        ThrowException("Zbyt szeroki zakres dat - maksymalny 12 miesięcy.");

                    }

                    throw;
                    
                }

                if (string.IsNullOrEmpty(result))
                {
                    ThrowException("Serwis nie zwrócił żadnej odpowiedzi.\r\n" + resultHeaders);
                }


                // Reset on every page. It is set again only when a page holds at least 30 rows, so
                // paging stops after a short page.
                cursored = false;
                

                cjo = JObject.Parse(result);
                // A care value other than STANDARD means the server wants an extra authorization
                // before it shows history. An ATTENDANCE order is prepared, its authorizationType
                // picks the confirmation path, and the list is then requested again.
                if (cjo["care"] != null && cjo["care"]["care"].Value<string>() != "STANDARD")
                {
                    // preparating
                    req = CreatePOST(GetBaseURL() + "/smbm-services/api/order/prepareOrder");
                    req.Referer = GetBaseURL() + "/history/transactions";
                    postData = @"{""type"":""ATTENDANCE""}";
                    result = DoPOST(req, postData);

                    cjo = JObject.Parse(result);
                    string authorizationType = cjo["data"]["authorizationType"].Value<string>();
                    string orderId = cjo["data"]["orderId"].Value<string>();

                    // Asks the user to approve access in the mobile app. It waits 3000 at first,
                    // then polls the order's authorization status after each 5000 wait. On HTTP
                    // 200 the order is pushed and the loop ends.
                    if (authorizationType == "TOKEN" /* => Autoryzacja aplikacja mobilna */)
                    {
                        var acr = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                        acr.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;

                        acr.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
                        OnAuthenticationCodeRequested(acr);


                        if (acr.Cancel) return;

                        SlowDown(3000);
                        DateTime authTime = DateTime.Now;

                        string operationResult = "";
                        HttpStatusCode statusCode = HttpStatusCode.OK;

                        do
                        {
                            // Checked at the top of each pass. After 4.8 minutes, or once a poll
                            // has returned REJECTED or EXPIRED, the method returns without an
                            // error and history is not fetched.
                            if ((DateTime.Now - authTime).TotalMinutes > 4.8 || operationResult == "REJECTED" || operationResult == "EXPIRED") return;

                            SlowDown(5000);


                            req = CreateGET(GetBaseURL() + "/preweb/authorization/mtoken/authorizations/" + orderId);

                            try
                            {
                                result = DoGET(req, out resultHeaders, ResponseEncoding, 0, out statusCode);
                            }
                            catch (WebException e)
                            {
                                statusCode = HttpStatusCode.OK;
                                result = HandleWebException(e, true, out statusCode);
                            }

                            // Only a 200 counts as approval. Statuses not handled below leave
                            // operationResult unchanged, so polling continues until the time
                            // limit.
                            if (statusCode == HttpStatusCode.OK)
                            {
                                // Push
                                operationResult = "OK";

                                req = CreatePOST(GetBaseURL() + "/smbm-services/api/order/pushOrder");
                                req.Referer = GetBaseURL() + "/modal/additional-authorization/confirm";

                                postData = @"{""order"":{""type"":""ATTENDANCE""},""orderId"":""" + orderId + @""",""authorizationUsed"":""" + authorizationType + @"""}";

                                try
                                {
                                    result = DoPOST(req, postData);
                                }
                                catch (WebException e)
                                {
                                    statusCode = HttpStatusCode.OK;
                                    result = HandleWebException(e, true, out statusCode);

                                    ThrowException("Błąd autoryzacji mobilnej.\r\nDane:" + result);
                                }
                            }
                            else if ((int)statusCode == 422)
                            {
                                // A 422 carries the final state in its body. A 422 whose body
                                // holds neither REJECTED nor EXPIRED is reported with the response
                                // data.
                                if (result.Contains("REJECTED")) operationResult = "REJECTED";
                                else if (result.Contains("EXPIRED")) operationResult = "EXPIRED";
                                else
                                {
                                    ThrowException("Błąd autoryzacji mobilnej (status).\r\nDane:" + result);
                                }
                            }
                            else if (statusCode == HttpStatusCode.Unauthorized)
                            {
                                // A 401 during polling is treated as expiry, which ends the wait
                                // at the next check.
                                operationResult = "EXPIRED";
                            }

                        } while (operationResult != "OK");


                        
                    }
                    else if (authorizationType == "SMS")
                    {
                        // The daily SMS sequence number from the prepare reply is shown to the
                        // user, together with the current time, so they can match the right
                        // message.
                        int daySmsNumber = cjo["data"]["daySmsNumber"].Value<int>();

                        var acr = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                        acr.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                        acr.AccountHistoryPSD2 = true;
                        // Only six-digit codes are accepted.
                        acr.AuthCodeValidator = @"\d{6}";
                        acr.CodeNoHint = $"SMS nr {daySmsNumber} z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}";
                        OnAuthenticationCodeRequested(acr);

                        if (acr.Cancel) return;
                        string codeValue = acr.AuthCode;

                        // encryption
                        string data = this._sessionId + codeValue;

                        // The SMS code is appended to _sessionId, converted from UTF-8 to
                        // encryptEncoding, and RSA-encrypted with the key built from publicKeyHex
                        // and exponentHex. It is then sent as lowercase hex without dashes in the
                        // pushOrder password field.
                        System.Security.Cryptography.RSAParameters rsaParameters = RSALib.CreateRSAParametersFromHexStrings(publicKeyHex, exponentHex);

                        byte[] dataEncoded = Encoding.Convert(Encoding.UTF8, encryptEncoding, Encoding.UTF8.GetBytes(data));
                        string encrypted = BitConverter.ToString(RSALib.RSAEncrypt(dataEncoded, rsaParameters, false)).Replace("-", "").ToLower();

                        // Push (second)
                        req = CreatePOST(GetBaseURL() + "/smbm-services/api/order/pushOrder");
                        req.Referer = GetBaseURL() + "/modal/additional-authorization/confirm";

                        postData = @"{""order"":{""type"":""ATTENDANCE""},""orderId"":""" + orderId + @""",""authorizationUsed"":""" + authorizationType + @""",""password"":""" + encrypted + @"""}";

                        try
                        {
                            result = DoPOST(req, postData);
                        }
                        catch (WebException e)
                        {
                            HttpStatusCode statusCode = HttpStatusCode.OK;
                            result = HandleWebException(e, true, out statusCode);

                            ThrowException("Błąd autoryzacji SMS.\r\nDane:" + result);
                        }

                    }
                    else
                    {
                        // Any authorization type other than TOKEN or SMS is reported as unknown.
                        ThrowException("Niezany typ autoryzacji: " + authorizationType);
                    }

                        // Now that the order is confirmed, the history list is requested again
                        // with the same parameters and its reply replaces cjo.
                        req = CreatePOST(GetBaseURL() + "/api/history/list");
                    postData = string.Format(@"{{""productIds"":[""{0}""], {1}""maxRows"":{2},""dateFrom"":""{3}"",""dateTo"":""{4}"",""transactionTypes"":[]}}", _accountsTags[account.AccountNumber], cursored ? @"""cursor"":""" + cursor + @"""," : "", 30, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true));
                    result = DoPOST(req, postData, out resultHeaders);

                    cjo = JObject.Parse(result);
                }

                // cnt is the number of rows the page reports. Exactly 30 or more means another
                // page exists, and its cursor is read from this reply.
                rowsCount = cjo["cnt"].Value<int>();
                if (rowsCount > 0)
                {
                    JArray transactions = cjo["results"] as JArray;
                    // An absent or empty results array ends paging even when cnt is positive.
                    if (transactions == null || !transactions.HasValues)
                        break;


                    for (int i = 0; i < transactions.Count; i++)
                    {
                        string transactionId = transactions[i]["transactionId"].Value<string>();

                        // One extra GET per row; ParseTransaction reads the detail object, not the
                        // list row.
                        var cjoTr = JObject.Parse(DoGET(GetBaseURL() + "/api/history/details/" + transactionId));

                        var transaction = ParseTransaction(cjoTr);

                        // A null transaction is skipped.
                        if (transaction != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                        }
                    }

                    if (rowsCount >= 30)
                    {
                        cursored = true;
                        cursor = cjo["cursor"].Value<string>();
                    }
                }
            }
            while (cursored == true);

        }

        /// <summary>
        /// Turns one detail object into a TransactionBase. The amount is negated unless side is
        /// CREDIT, so a debit of 50 becomes -50. Credits take name, address and NRB from the
        /// remitter fields and debits from the beneficiary fields, with counterpartyName as a
        /// fallback name. address joins the name and a single-line address, then the NRB and the
        /// title on new lines, and is trimmed.
        /// </summary>
        private TransactionBase ParseTransaction(JObject t)
        {
            TransactionBase tr = null;

            string uniqueId = "";

            if (t["transactionId"] != null) uniqueId = t["transactionId"] != null ? t["transactionId"].Value<string>() ?? "" : "";

            // When transactionDate or bookingDate is absent, the generic date field is used
            // instead; the time part is dropped in every case.
            DateTime date = t["transactionDate"] != null ? t["transactionDate"].Value<DateTime>().Date : t["date"].Value<DateTime>().Date;
            DateTime dateBooked = t["bookingDate"] != null ? t["bookingDate"].Value<DateTime>().Date : t["date"].Value<DateTime>().Date;

            bool credit = t["side"].Value<string>() == "CREDIT";

            decimal amount = t["transactionValue"]["amount"].Value<decimal>();

            if (!credit) amount *= -1M;

            decimal balanceAfter = t["balanceAfter"]["amount"].Value<decimal>();

            string operation = t["transactionType"].Value<string>() ?? "";

            string remitter = "";
            string description = "";

            string address = "";
            string title = "";
            if (credit)
            {
                if (t["remitterName"] != null)
                {
                    remitter = t["remitterName"].Value<string>();
                    address += remitter;
                }

                if (t["remitterAddress"] != null)
                {
                    // Line breaks in the address become spaces so that it stays on the same line
                    // as the name.
                    address += " " + (t["remitterAddress"].Value<string>() ?? "").Replace("\r", " ").Replace("\n", " ");
                }

                if (t["remitterNRB"] != null)
                {
                    description = t["remitterNRB"].Value<string>();
                    address += Environment.NewLine + description;
                }
            }
            else
            {
                if (t["beneficiaryName"] != null)
                {
                    remitter = t["beneficiaryName"].Value<string>();
                    address += remitter;
                }

                if (t["beneficiaryAddress"] != null)
                {
                    address += " " + (t["beneficiaryAddress"].Value<string>() ?? "").Replace("\r", " ").Replace("\n", " ");
                }

                if (t["beneficiaryNRB"] != null)
                {
                    description = t["beneficiaryNRB"].Value<string>();
                    address += Environment.NewLine + description;
                }
            }

            if (string.IsNullOrEmpty(remitter))
            {
                if (t["counterpartyName"] != null)
                {
                    remitter = t["counterpartyName"].Value<string>() ?? "";
                }
            }

            // The title is stored on its own and also appended as the last line of address.
            if (t["title"] != null)
            {
                title = t["title"].Value<string>();
                address += Environment.NewLine + title;
            }

            address = address.Trim();

            try
            {
                tr = new TransactionBase(uniqueId, date, dateBooked, amount, balanceAfter, DecodeTransactionOperation(operation), address,
                    remitter, title, description);
            }
            catch (Exception ex)
            {
                // Any constructor exception is reported with its message and the raw JSON of the
                // transaction.
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + t.ToString());
            }

            return tr;
        }

        /// <summary>
        /// Maps three known type codes to upper-case Polish labels. Any other code, including an
        /// empty one, is returned unchanged.
        /// </summary>
        private string DecodeTransactionOperation(string transactionType)
        {
            switch (transactionType)
            {
                case "TRANSFER":
                    return "Przelew".ToUpper();
                case "TRANSFER_INCOME":
                    return "Przelew przychodzący".ToUpper();
                case "TRANSFER_OWN":
                    return "Przelew własny".ToUpper();
            }
            return transactionType;
        }
    }
}
