/*
 * Reads accounts, balances and transaction history from a bank's JSON web API over a session held
 * by the base manager, and raises events for each account and transaction it finds. Every call
 * builds a POST with CreateJsonPOST, appends the agent block from GetAgentRequestPayload and sends
 * it with DoPOST. History is read as a server-side list: a NEWER request opens it and returns a
 * list_id, each entry's details are fetched by id, and OLDER requests page further back until a
 * page comes back empty. Error cases are reported through ThrowException with the raw reply
 * attached.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using System;
using System.Net;
using System.Linq;
using ITransaction;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.XMLHelpers;
using dorvaRel.Base.Helpers;
using SpecificExceptions;
using dorvaRel.SessionManager.Exceptions;
using dorvaRel.SessionManager.Extensions;
using System.Globalization;
using System.Xml.Serialization;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Adds the account, balance and history calls to the inherited session handling; all replies
    /// are parsed with Newtonsoft JObject.
    /// </summary>
    public class AliorOnlineSessionManagerProvider : AliorOnlineSessionManager, ISessionManagerAccounts
    {

        /// <summary>
        /// Sets the inherited MinAccountHistoryDate, the earliest date this provider gives for
        /// history.
        /// </summary>
        public AliorOnlineSessionManagerProvider(): base()
        {
            MinAccountHistoryDate = new DateTime(2012, 1, 1);
        }

        /// <summary>
        /// Keeps the session alive. On success it passes control on through PerformDelegatedAction.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string result = "";
            string jsonString;
            string testSessionAnswer = "";
            // Repeats while IsSessionBrokenAndNeedReEstablish judges the reply broken. The reply,
            // the "accounts" marker and the session test answer from DoPOST are passed to it.
            do
            {
                // If no session can be opened, the method returns without calling
                // PerformDelegatedAction.
                if (!OpenNewSessionIfNeeded()) return;

                // After an authorization failure or a critical exception no request is sent, so
                // result keeps its previous value ("" on the first pass).
                if ((!_authorizedHasFailed) && (!_criticalExceptionOccured))
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    HttpWebRequest request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/session_refresh");
                    jsonString = @"{
""request"": {""flags"":[""RESET-GLOBALS""]},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
                    try
                    {
                        result = DoPOST(request, jsonString, out testSessionAnswer);
                        // An empty reply becomes "error" so the loop condition never gets an empty
                        // string.
                        if (String.IsNullOrEmpty(result)) result = "error";
                    }
                    catch (WebException e)
                    {
                        // A transport failure is kept as its message text and handed to the loop
                        // condition instead of being rethrown.
                        result = e.Message;
                    }
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(result, "\"accounts\"", testSessionAnswer));

            // Runs only after the loop ends.
            PerformDelegatedAction(args, "");

        }

        /// <summary>
        /// Sends the same session_refresh call as PerformRefreshImplementation, but without the
        /// retry loop, and returns the raw reply. Its globals section carries the account list.
        /// </summary>
        private string GetAccountsCall()
        {
            string testSessionAnswer = "";
            HttpWebRequest request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/session_refresh");
            string jsonString = @"{
""request"": {""flags"":[""RESET-GLOBALS""]},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
            return DoPOST(request, jsonString, out testSessionAnswer);

        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            // The raw reply is kept unchanged so it can be attached to the error messages below.
            string accountsJson = GetAccountsCall();

            bool foundAnyAccount = false;
            bool foundMyAccount = false;
            string rawAccountsJson = accountsJson;
            {
                JObject jAccountsReply = JObject.Parse(accountsJson);


                // Only the globals.accounts.added array is read. If it is missing or empty,
                // foundAnyAccount stays false.
                var addedAccounts = jAccountsReply["globals"]["accounts"]["added"];

                if ((addedAccounts is JArray addedAccountList) && addedAccountList.HasValues)
                {
                    for (int i = 0; i < addedAccountList.Count; i++)
                    {
                        foundAnyAccount = true;
                        string accountNumber = addedAccountList[i]["number"].Value<string>();
                        // When a is null, every account counts. Otherwise only an exact
                        // AccountNumber string match counts.
                        if ((a != null) && (accountNumber == a.AccountNumber)) foundMyAccount = true;

                        // With onlyTags set, the loop only checks that the account exists; no
                        // AccountBase is built and no event is raised.
                        if (!onlyTags)
                        {
                            string accountName = addedAccountList[i]["account_name"].Value<string>();
                            decimal avail = addedAccountList[i]["balance"]["avail"].Value<decimal>();
                            decimal actual = addedAccountList[i]["balance"]["ledger"].Value<decimal>();
                            string currencyString = addedAccountList[i]["curr"].Value<string>();

                            AccountBase acc = new AccountBase(BankInstitution, accountNumber, accountName, actual, avail, currencyString);
                            // If a is null, an event is raised for every account; if not, only for
                            // the matching one. Example: three accounts and a set to the second
                            // one gives one AccountProcessed event.
                            if ((a == null) || (acc.AccountNumber == a.AccountNumber))
                            {
                                OnAccountProcessed(new AccountProcessedEA(acc));
                            }
                        }
                    }
                }
            }
            // The missing-account check comes before the no-accounts check, so an empty list with
            // a given account reports the first message.
            if (((!foundMyAccount) && (a != null)))
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + rawAccountsJson);
            }
            if (!foundAnyAccount)
            {
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + rawAccountsJson);
            }
        }

        /// <summary>
        /// Keeps the base class's default history dates unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// The first request opens a history list for one account and date range. The loop below
        /// then walks it page by page.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest request = null;
            string jsonString = "";
            string responseString = "";
            string testSessionAnswer = "";

            request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/account_history");
            jsonString = @"{
""request"": {""action"":""NEWER"",""filtering"":{""date"":{""from"":""" + dateSince.DateTimeToString("y-M-d") + @""",""to"":""" + dateTo.DateTimeToString("y-M-d") + @"""}},""accounts"":[""" + account.AccountNumber + @"""]},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
            // The out value testSessionAnswer is used only to enrich the error messages.
            responseString = DoPOST(request, jsonString, out testSessionAnswer);
            if (String.IsNullOrEmpty(responseString))
            {
                ThrowException("Serwis nie zwrócił żadnej odpowiedzi.\r\n" + testSessionAnswer);
            }

            JObject jo = JObject.Parse(responseString);
            // The checks go reply, then reply.list_id. Each ThrowException includes the raw reply
            // for diagnosis.
            if (jo["reply"] == null)
            {
                ThrowException("Serwis nie zwrócił żadnych danych.\r\n" + responseString + "\r\n" + testSessionAnswer);
            }
            if (jo["reply"]["list_id"] == null)
            {
                ThrowException("Serwis nie zwrócił żadnych danych o transakcjach.\r\n" + responseString + "\r\n" + testSessionAnswer);
            }

            // list_id names the server-side list. The details requests and the OLDER paging
            // requests both send it back.
            var listId = jo["reply"]["list_id"].Value<string>();
            // Marks when the session was last refreshed during the walk.
            var lastIterationDate = DateTime.Now;
            // The only exit is the break below: the loop stops when a page's list_diff.added is
            // missing or empty.
            do
            {
                var added = jo["reply"]["list_diff"]["added"] as JArray;
                if ((added == null) || (!added.HasValues)) break;
                for (int i = 0; i < added.Count; i++)
                {
                    var t = added[i] as JObject;
                    var itemId = t["_item_id"].Value<string>();
                    var transactionStatus = t["transaction_status"].Value<string>().ToUpper();
                    // Entries whose status is HOLD or REJECTED (compared in upper case) get no
                    // details request and no event.
                    if ((transactionStatus != "HOLD") && (transactionStatus != "REJECTED"))
                    {

                        request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/account_history_details");
                        // Details are fetched per entry using its _item_id as res_seq within the
                        // same list_id.
                        jsonString = @"{
""request"": {""res_seq"":""" + itemId + @""",""list_id"":""" + listId + @"""},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
                        responseString = DoPOST(request, jsonString, out testSessionAnswer);
                        if (String.IsNullOrEmpty(responseString))
                        {
                            ThrowException("Serwis nie zwrócił żadnej odpowiedzi (2).\r\n" + testSessionAnswer);
                        }
                        // A reply without a reply object is reported, together with the raw text.
                        var joTransactionRaw = JObject.Parse(responseString)["reply"] as JObject;
                        if (joTransactionRaw == null)
                        {
                            ThrowException("Wystąpił błąd przy pobieraniu szczegółow operacji.\r\nDane:\r\n" + responseString);
                        }

                        // ParseTransaction returns null when parsing failed and was reported, so
                        // no event is raised for that entry.
                        TransactionBase tt = ParseTransaction(t, joTransactionRaw);
                        if (tt != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, tt), null);
                        }

                        // Each detail fetch is followed by SlowDown(2000). The session is then
                        // refreshed once more than 30 seconds have passed since the last refresh.
                        SlowDown(2000);
                        if (DateTime.Now.Subtract(lastIterationDate).TotalSeconds > 30)
                        {
                            request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/session_refresh");
                            jsonString = @"{
""request"": {},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
                            responseString = DoPOST(request, jsonString);
                            // The timer restarts after each refresh. Example: a refresh at 31 s
                            // moves the next one to after 61 s.
                            lastIterationDate = DateTime.Now;

                        }
                    }

                }
                // Asks for the next, older page of the same list with the same date filter and
                // account. The new reply replaces jo for the next pass.
                request = CreateJsonPOST("https://system.aliorbank.pl/aib/api/account_history");
                jsonString = @"{
""request"": {""action"":""OLDER"",""list_id"":""" + listId + @""",""filtering"":{""date"":{""from"":""" + dateSince.DateTimeToString("y-M-d") + @""",""to"":""" + dateTo.DateTimeToString("y-M-d") + @"""}},""accounts"":[""" + account.AccountNumber + @"""]},
""agent"": {" + GetAgentRequestPayload() + @"}
}
";
                responseString = DoPOST(request, jsonString);
                jo = JObject.Parse(responseString);
            }
            while (true);
        }

        /// <summary>
        /// Maps one list entry plus its details reply to a TransactionBase. Any exception inside is
        /// reported through ThrowException with the entry's JSON, and null is returned.
        /// </summary>
        private TransactionBase ParseTransaction(JObject t, JObject tDetails)
        {
            TransactionBase result = null;
            try
            {
                // An entry whose class is "CREDIT" sets isDebited, which selects source_side as
                // the counterpart below; any other class selects destination_side.
                var isDebited = t["class"].Value<string>() == "CREDIT";
                var transactionDescription = t["ref_id"] != null ? t["ref_id"].Value<string>() : "";
                if (transactionDescription == null) transactionDescription = "";
                // The ref_id, or "" when absent or null, is used both as the hash and as the
                // description.
                var transactionHash = transactionDescription;
                var transactionDate = t["transaction_date"].Value<DateTime>().Date;
                var transactionValue = t["amount"]["value"].Value<decimal>();
                // A missing ending_balance gives 0.
                var endBalance = t["ending_balance"] != null ? t["ending_balance"]["value"].Value<decimal>() : 0.0m;
                var detailsParams = tDetails["details_params"] as JArray;

                // booking_date is looked up by name in details_params. If it is absent, ParseExact
                // gets "" and throws; two matches make SingleOrDefault throw. Both are caught
                // below.
                DateTime transactionBookingDate = DateTime.ParseExact(
                                ((JToken)detailsParams).Children<JObject>()
                                .Where<JObject>(w => w["name"].ToString() == "booking_date")
                                .Select(s => s["value"].ToString()).SingleOrDefault() ?? "",
                    "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                // A missing payment_type gives "" instead of failing.
                var transactionType = ((JToken)detailsParams).Children<JObject>()
                                .Where<JObject>(w => w["name"].ToString() == "payment_type")
                                .Select(s => s["value"].ToString()).SingleOrDefault() ?? "";

                string contractorName = "";
                string contractorAccount = "";
                string transactionTitle = "";
                string transactionContractor = "";
                // The counterpart's name and account each go on their own line. If that side
                // object is absent, the plain other_side value is used instead.
                var otherSideJson = (isDebited ? t["source_side"] as JObject : t["destination_side"] as JObject);
                if (otherSideJson != null)
                {
                    if (otherSideJson["name"] != null)
                    {
                        contractorName = otherSideJson["name"].Value<string>();
                        transactionContractor += contractorName;
                    }
                    if (otherSideJson["account_number"] != null)
                    {
                        contractorAccount = otherSideJson["account_number"].Value<string>();
                        transactionContractor += Environment.NewLine + contractorAccount;
                    }

                }
                else
                {
                    if (t["other_side"] != null)
                    {
                        transactionContractor += t["other_side"].Value<string>();
                    }
                }
                // The title goes on a line of its own after the counterpart lines.
                if (t["transaction_title"] != null)
                {

                    transactionTitle = t["transaction_title"].Value<string>();
                    transactionContractor += Environment.NewLine + transactionTitle;
                }

                // Trim removes the leading newline left when earlier parts are missing. Example:
                // no name, account "123", title "T" gives "123" and "T" on two lines.
                transactionContractor = transactionContractor.Trim();

                result = new TransactionBase(
                    transactionHash,
                    transactionDate,
                    transactionBookingDate,
                    transactionValue,
                    endBalance,
                    transactionType,
                    transactionContractor,
                    contractorName,
                    transactionTitle,
                    contractorAccount);
            }
            catch (Exception e)
            {
                // After this report the method falls through and returns result, still null.
                ThrowException("Błąd parsowania operacji: " + e.Message + "\r\nDane:\r\n" + t.ToString());
            }
            return result;
        }

    }
}
