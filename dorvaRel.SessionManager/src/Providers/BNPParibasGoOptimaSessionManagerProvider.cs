/*
 * Connects the shared session base to the bank's JSON gateway: it keeps the session alive, lists
 * accounts and downloads account history. Account listing runs in two modes over one product call.
 * The tags-only mode fills _accountsTags with each account number's arrangement id, and history
 * download needs that mapping, so it must already have run for the account. History older than the
 * PSD2 limit first goes through an extra authorization, either a mobile app confirmation that is
 * polled or an SMS code hashed with BCrypt. Transactions are then fetched page by page, with a
 * detail call where one is offered. ParseTransaction turns each one into a TransactionBase, which
 * is raised as an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using dorvaRel.Base;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Cryptography;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;

using IAccount;
using IFileImports;

using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    public class BNPParibasGoOptimaSessionManagerProvider : BNPParibasGoOptimaSessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Maps the account number (nrb) to the gateway's arrangementId. Only the tags-only account
        /// call clears and refills it, and history download reads it.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public BNPParibasGoOptimaSessionManagerProvider() : base()
        {
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        /// <summary>
        /// Refreshes the token and checks the auth status, re-establishing the session and retrying
        /// while the status response calls for it, then runs the delegated action passed in args.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest request = null;
            string responseUri = "";
            string response = "";

            //jeżeli poniższe pętla wykona się dwukrotnie to znaczy że nie udało się poprawnie wykonać żądania zwiazane z własciwą czynnością (PerformRefreshImplementation) - gdy takie poleceni wykona się nie prawidłowo to dopiero wtedy zostanie zwrócony komunikat odmowy zalogowania
            do
            {
                // When no usable session can be opened, the refresh stops here without running the
                // delegated action.
                if (!OpenNewSessionIfNeeded()) return;

                // If a login has already failed or a critical exception was recorded, no request
                // is made and response keeps its previous value, which is empty on the first pass.
                if (!(_authorizedHasFailed || _criticalExceptionOccured))
                {
                    OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
                    try
                    {
                        // The token refresh call is made before the status check, and its result
                        // is discarded.
                        PingSession();

                        request = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/auth/status");
                        response = DoGET(request, out responseUri);
                    }
                    catch (WebException ex)
                    {
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        // A 401 or 403 is turned into marker text, so the loop condition receives
                        // it instead of an exception; any other failing status is rethrown to the
                        // caller.
                        HandleWebException(ex, false, out statusCode);
                        if (statusCode == HttpStatusCode.Unauthorized)
                        {
                            response = "Unauthorized";
                        }
                        else if (statusCode == HttpStatusCode.Forbidden)
                        {
                            response = "Forbidden";
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(response, "expires_in", responseUri));

            // Reached once the status response no longer needs the session to be re-established.
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Calls the token refresh endpoint and returns the raw body; history download also calls
        /// it after every page.
        /// </summary>
        protected override string PingSession()
        {
            string responseUri = "";
            var request = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/auth/refresh");

            return DoGET(request, out responseUri);
        }

        /// <summary>
        /// Fetches the product list as raw JSON; both account modes parse the same body.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest request = null;
            string responseUri = "";

            request = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/bnp-nib-products-service/v4/accounts");

            return DoGET(request, out responseUri);

        }

        /// <summary>
        /// With onlyTags true it only rebuilds _accountsTags; otherwise it raises AccountProcessed
        /// for every account, or only for the one whose number matches account. In both modes, a
        /// requested account that is absent or a list with no accounts is reported through
        /// ThrowException together with the raw response.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            var response = GetAccountsCall();
            bool hasAnyAccount = false;
            bool hasSelectedAccount = false;
            string errorResponseBody = response;

            // The map is cleared before parsing, so tags from an earlier call do not survive.
            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }
            }

            // These section lookups sit outside the try, so a missing currentAccounts,
            // savingsAccounts or vatAccounts section fails with a plain exception instead of the
            // formatted message below.
            JObject r = JObject.Parse(response);
            var currentAccounts = (JArray)r["currentAccounts"]["products"];
            var savingsAccounts = (JArray)r["savingsAccounts"]["products"];
            var otherAccounts = new JArray();
            var vatAccounts = (JArray)r["vatAccounts"]["products"];

            try
            {

                // Combines the groups in the order current, savings, the empty otherAccounts
                // array, VAT, so the loop sees current accounts first.
                JArray allAccounts = new JArray(
                    currentAccounts.Union(
                        savingsAccounts.Union(
                            otherAccounts.Union(
                                vatAccounts)))
                    );

                for (int i = 0; i < allAccounts.Count; i++)
                {
                    hasAnyAccount = true;
                    JObject o = (JObject)allAccounts[i];

                    // nrb serves both as the map key and for matching the requested account.
                    string accNo = o["nrb"].Value<string>();

                    if (account != null && accNo == account.AccountNumber) hasSelectedAccount = true;

                    if (onlyTags)
                    {
                        var accTag = o["arrangementId"].ToString();
                        lock (_accountsTags)
                        {
                            // Dictionary.Add throws on a repeated account number, and the catch
                            // below turns that into the read-error message.
                            _accountsTags.Add(accNo, accTag);
                        }
                        continue;
                    }

                    string desc = o["name"].ToString();
                    decimal dost = o["availableBalance"].Value<decimal>();
                    decimal ogol = o["bookedBalance"].Value<decimal>();
                    string currency = o["currency"].Value<string>().ToUpper();
                    AccountBase acc = new AccountBase(BankInstitution, accNo, desc, ogol, dost, currency);
                    if (account == null || acc.AccountNumber == account.AccountNumber)
                    {
                        OnAccountProcessed(new AccountProcessedEA(acc));
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\nDane:\r\n" + response + "");
            }

            // Checked after the loop so the whole list is scanned first; errorResponseBody holds
            // the same body as response.
            if (!hasSelectedAccount && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + errorResponseBody + "");
            }
            if (!hasAnyAccount)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + errorResponseBody + "");
            }
        }

        /// <summary>
        /// Downloads the transactions between dateSince and dateTo for one account, which the
        /// gateway identifies by the cached arrangement id. If the extra authorization is
        /// cancelled, rejected, expires or times out, the method returns without raising any
        /// transaction.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            // Only PerformGetAccountDetailsImplementation with onlyTags true fills the tag map, so
            // that call must have run for this account first.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            HttpWebRequest request = null;
            string requestBody = "";
            string response = "";
            JObject r = null;
            string nextPage = "";
            bool hasNextPage;

            // historia starsza niż 90 dni wymaga dodatkowej autoryzacji
            if ((DateTime.Today - dateSince).TotalDays >= PSD2_HISTORY_DAYS)
            {
                // The role request is built as a PUT but sent through DoPOST with an empty JSON
                // object as its body.
                request = CreateJsonPUT("https://gooptima.bnpparibas.pl/gateway/api/auth/role/fullAccountDetails");
                string authRef;
                try
                {
                    requestBody = "{}";
                    response = DoPOST(request, requestBody);
                }
                catch (WebException ex)
                {
                    string errorBody = "";
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    errorBody = HandleWebException(ex, true, out statusCode);
                    // A 403 response body is kept as the input for the authorization request; any
                    // other failing status is rethrown.
                    if (statusCode == HttpStatusCode.Forbidden)
                    {
                        response = errorBody;
                    }
                    else
                    {
                        throw;
                    }
                }

                // The role response (or the 403 body) is wrapped as a payload property and posted
                // to the authorization service, which returns authRef and the authorization type.
                r = JObject.Parse("{\"payload\":null}");
                r["payload"] = JObject.Parse(response);
                requestBody = r.ToString(Formatting.None);
                request = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/bnp-nib-authorization-service/v2/authorizations");
                response = DoPOST(request, requestBody);
                r = JObject.Parse(response);
                authRef = r["authRef"].Value<string>();

                // Mobile app path: the user is asked to confirm in the app, and the status is then
                // polled.
                if (r["authorizationType"].Value<string>() == "MOBILE_TOKEN")
                {
                    AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    ea.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel) return;

                    // Waits 3 s, then checks the status every 5 s. The loop exits on AUTHORIZED
                    // and returns without any history after about 4.8 minutes or on REJECTED or
                    // EXPIRED. Example: EXPIRED read on the third poll ends the method at the
                    // start of the fourth pass.
                    SlowDown(3000);
                    DateTime startTime = DateTime.Now;
                    string status = "";
                    do
                    {
                        if ((DateTime.Now - startTime).TotalMinutes > 4.8 || status == "REJECTED" || status == "EXPIRED") return;

                        SlowDown(5000);
                        request = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/bnp-nib-authorization-service/v2/authorizations/" + authRef);
                        response = DoGET(request);
                        r = JObject.Parse(response);
                        status = r["status"].ToString();
                    } while (status != "AUTHORIZED");
                }
                else
                {
                    // SMS path: the hint shows the operation number and the current time, and the
                    // entered code must match six digits.
                    string operationNumber = r["operationNumber"].Value<string>();
                    AuthenticationCodeRequestedEA ea = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    ea.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    ea.AccountHistoryPSD2 = true;
                    ea.AuthCodeValidator = "\\d{6}";
                    ea.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", operationNumber, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                    OnAuthenticationCodeRequested(ea);
                    if (ea.Cancel) return;

                    // The code is hashed with BCrypt using the salt from the authorization
                    // response, and only the hash is posted to verify-otp.
                    string authCode = ea.AuthCode;
                    string salt = r["salt"].Value<string>();
                    string hashedCode = BCrypt.HashPassword(authCode, salt);
                    request = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/bnp-nib-authorization-service/v2/authorizations/" + authRef + "/verify-otp");
                    requestBody = "{\"otp\":\"" + hashedCode + "\"}";
                    response = DoPOST(request, requestBody);
                }

                // The role request is repeated with the authRef header. Any WebException here is
                // ignored and the download continues.
                request = CreateJsonPUT("https://gooptima.bnpparibas.pl/gateway/api/auth/role/fullAccountDetails");
                request.Headers.Add("authRef", authRef);
                try
                {
                    requestBody = "{}";
                    response = DoPOST(request, requestBody);
                }
                catch (WebException)
                {
                }
            }

            // Each pass posts the query with the arrangement id, the dates as yyyy-MM-dd and 20
            // items per page. From the second pass on, pageId carries the previous nextPage value.
            hasNextPage = false;
            do
            {
                request = CreateJsonPOST("https://gooptima.bnpparibas.pl/gateway/api/bnp-transactions-service/v4/transactions");
                JObject query = JObject.Parse("{\"arrangementIds\":[],\"cardIds\":[],\"transactionId\":null,\"minTransactionDate\":null,\"maxTransactionDate\":null,\"minAmount\":null,\"maxAmount\":null,\"transactionTypes\":[],\"query\":\"\",\"pageId\":null,\"pageSize\":20,\"sortBy\":\"DATE\",\"sortOrder\":\"DESC\"}");
                query["arrangementIds"] = new JArray(new JValue(_accountsTags[account.AccountNumber]));
                query["minTransactionDate"] = dateSince.ToString("yyyy-MM-dd");
                query["maxTransactionDate"] = dateTo.ToString("yyyy-MM-dd");
                query["pageSize"] = 20;
                if (hasNextPage)
                {
                    query["pageId"] = nextPage;
                }
                requestBody = query.ToString(Formatting.None);
                response = DoPOST(request, requestBody);
                r = JObject.Parse(response);

                hasNextPage = false;
                // A null or empty nextPage ends the loop after this page is processed.
                nextPage = r["nextPage"].Value<string>();
                if (!string.IsNullOrEmpty(nextPage)) hasNextPage = true;

                JArray transactions = r["transactionList"].Value<JArray>();
                for (int i = 0; i < transactions.Count; i++)
                {
                    JObject jTransaction = transactions[i].Value<JObject>();
                    JObject jDetails = null;
                    // Only entries flagged haveDetails get an extra GET for details; the others
                    // are parsed from the header alone.
                    if (jTransaction["haveDetails"].Value<bool>())
                    {
                        string arrangementId = jTransaction["header"]["arrangementId"].Value<string>();
                        string transactionId = jTransaction["header"]["id"].Value<string>();
                        request = CreateJsonGET("https://gooptima.bnpparibas.pl/gateway/api/bnp-transactions-service/v4/transactions/" + transactionId + "?arrangementId=" + arrangementId);
                        response = DoGET(request);
                        jDetails = JObject.Parse(response)["details"].Value<JObject>();
                    }

                    TransactionBase transaction = ParseTransaction(jTransaction, jDetails);
                    // ParseTransaction returns null only from its error path, and such entries are
                    // skipped.
                    if (transaction != null)
                    {
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                    }
                }

                // Pauses 1 s and refreshes the token after every page, including the last.
                SlowDown(1000);
                PingSession();
            } while (hasNextPage);
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Maps the two transfer direction codes to Polish labels and returns any other code
        /// unchanged.
        /// </summary>
        private string DecodeTransactionType(string transactionType)
        {
            switch (transactionType)
            {
                case "INCOMING_TRANSFER":
                    return "Przelewy przychodzące";
                case "OUTGOING_TRANSFER":
                    return "Przelewy wychodzące";
                default:
                    return transactionType;
            }
        }
        /// <summary>
        /// Builds a TransactionBase from a list entry and, when present, its details. Without
        /// details, only the signed amount and the header date are filled; the text fields stay
        /// empty and the balance is zero.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jTransaction, JObject jODetails)
        {
            try
            {
                // The amount is negated when side is anything other than INCOMING; for example, an
                // outgoing 150.00 becomes -150.00.
                bool isReceived = jTransaction["header"]["side"].Value<string>().ToUpper() == "INCOMING";
                decimal amount = jTransaction["header"]["amount"].Value<decimal>();
                if (!isReceived) amount = -amount;

                string opID = "";
                // operationDate keeps the header date, while postingDate is replaced by
                // bookingDate when details exist, so the two can differ.
                DateTime postingDate = jTransaction["header"]["date"].Value<DateTime>().Date, operationDate = postingDate;
                decimal balanceAfterTransaction = 0.0M;
                string operationType = "", details = "", payerData, recipientData = "", description = "";
                string otherAccount = "";

                if (jODetails != null)
                {
                    if (jODetails["numberOfTransaction"] != null) opID = jODetails["numberOfTransaction"].Value<string>();
                    postingDate = jODetails["bookingDate"].Value<DateTime>().Date;

                    if (jODetails["balanceAfterTransaction"] != null)
                    {
                        balanceAfterTransaction = jODetails["balanceAfterTransaction"]["value"].Value<decimal>();
                    }
                    operationType = jODetails["type"].Value<string>() ?? "";

                    // The counterparty is the debtor for incoming entries and the creditor for
                    // outgoing ones. Its first address line becomes recipientData, and lines two
                    // and three form details, with embedded newlines flattened to spaces.
                    if (isReceived)
                    {
                        var add = jODetails["debtor"]["address"].Value<JArray>();
                        if (add.Count > 0) recipientData = (add[0].Value<string>() ?? "").Replace("\n", " ");
                        if (add.Count > 1) details = (add[1].Value<string>() ?? "").Replace("\n", " ");
                        if (add.Count > 2) details = details + "\r\n" + (add[2].Value<string>() ?? "").Replace("\n", " ");

                        if (jODetails["debtor"]["account"]["number"] != null) otherAccount = jODetails["debtor"]["account"]["number"].Value<string>() ?? "";
                    }
                    else
                    {
                        var add = jODetails["creditor"]["address"].Value<JArray>();
                        if (add.Count > 0) recipientData = (add[0].Value<string>() ?? "").Replace("\n", " ");
                        if (add.Count > 1) details = (add[1].Value<string>() ?? "").Replace("\n", " ");
                        if (add.Count > 2) details = details + "\r\n" + (add[2].Value<string>() ?? "").Replace("\n", " ");

                        if (jODetails["creditor"]["account"]["number"] != null) otherAccount = jODetails["creditor"]["account"]["number"].Value<string>() ?? "";
                    }

                    // The title is preferred; the header subTitle is used only when the title is
                    // missing or empty.
                    if (jODetails["title"] != null)
                    {
                        description = jODetails["title"].Value<string>() ?? "";
                    }
                    if (string.IsNullOrEmpty(description))
                    {
                        if (jTransaction["header"]["subTitle"] != null)
                        {
                            description = jTransaction["header"]["subTitle"].Value<string>() ?? "";
                        }
                    }
                }

                recipientData = recipientData.Trim();
                details = details.Trim();
                otherAccount = otherAccount.Trim();
                description = description.TrimEnd();

                // payerData joins the name, address, counterparty account and title with newlines,
                // skipping empty parts. Example: name X, no address, account 123 and title Rent
                // give X, 123 and Rent on three lines. The final Trim removes a leading newline
                // when the name is empty.
                payerData = "";
                if (!string.IsNullOrEmpty(recipientData)) payerData += recipientData;
                if (!string.IsNullOrEmpty(details)) payerData = payerData + Environment.NewLine + details;
                if (!string.IsNullOrEmpty(otherAccount)) payerData = payerData + Environment.NewLine + otherAccount;
                if (!string.IsNullOrEmpty(description)) payerData = payerData + Environment.NewLine + description;
                payerData = payerData.Trim();

                return new TransactionBase(opID, operationDate, postingDate, amount, balanceAfterTransaction, operationType, payerData, recipientData, description, otherAccount);

            }
            catch (Exception ex)
            {
                // The error message carries both JSON objects, and null is returned for the caller
                // to skip.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString(Formatting.Indented) + "\r\nDane 2:\r\n" + (jODetails == null ? "" : jODetails.ToString(Formatting.Indented)));
                return null;
            }
        }
    }
}
