/*
 * Connects a user to the bank's web API over DoPOST, lists their current and savings accounts, and
 * downloads account history one transaction at a time. PerformGetAccountDetailsImplementation with
 * onlyTags set must run before PerformGetAccountHistoryImplementation, because history needs the
 * per-account tag stored in _accountsTags to choose between the savings and the operation-history
 * endpoints. History for ranges starting 90 or more days before today first goes through strong
 * customer authentication, by SMS code or mobile-app approval, with the user prompted through
 * OnAuthenticationCodeRequested. Each listed operation is then fetched in detail and turned into a
 * TransactionBase by ParseTransaction, which finds fields by their Polish labels.
 */
using dorvaRel.Crypto;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    public class CA24eBankSessionManagerProvider : CA24eBankSessionManager, ISessionManagerAccounts
    {

        /// <summary>
        /// Maps an account's nrbNumber to "S" for a savings account or "C" otherwise; it is filled
        /// only in tags mode of the details call and read by the history call, and writes are done
        /// under a lock on the dictionary itself.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>(); //dla właściwego wywołania 

        /// <summary>
        /// Only sets MinAccountHistoryDate; everything else comes from the base constructor.
        /// </summary>
        public CA24eBankSessionManagerProvider()
            : base()
        {
            //jest to https://ca24.credit-agricole.pl/web-ca24/, od nowa CA24 na service mesh, wcześniej .pl była koncernowa
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Keeps the session alive by posting registerActivity, reopening the session and retrying
        /// for as long as IsSessionBrokenAndNeedReEstablish says the reply (expected to hold "OK")
        /// shows a broken session, then hands control to PerformDelegatedAction.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            var status = "";
            string resp = "";

            // Appending to a null string yields just the literal, so the payload is the bare
            // header with lang set to pl.
            string registerActivityPayload = null;
            registerActivityPayload += "{\"header\":{\"lang\":\"pl\"}}";

            do
            {
                // A false result from OpenNewSessionIfNeeded ends the refresh without running the
                // delegated action.
                if (!OpenNewSessionIfNeeded())
                    return;

                // When authorization has already failed or a critical exception was recorded, no
                // request is sent and the loop condition sees the previous resp and status, which
                // are empty on the first pass.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    try
                    {
                        resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authentication/registerActivity", registerActivityPayload, out status);
                    }
                    catch (WebException ex)
                    {
                        // HandleWebException reports the HTTP status through the out parameter;
                        // the OK default is kept only if it sets nothing.
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        HandleWebException(ex, false, out statusCode);
                        // A 401 is turned into the marker text "Unauthorized" so the loop
                        // condition can treat it as a broken session; every other web error
                        // propagates.
                        if (statusCode == HttpStatusCode.Unauthorized)
                            resp = "Unauthorized";
                        else throw;
                    }
                }

            } while (IsSessionBrokenAndNeedReEstablish(resp, "\"OK\"", status));

            PerformDelegatedAction(args, "", true);

        }

        private string GetAccountsCall()
        {
            return "";
        }

        /// <summary>
        /// Fetches both account lists, merges them, and either rebuilds the tag map (onlyTags) or
        /// raises OnAccountProcessed for each account, or only for the requested one when account
        /// is not null. It throws when the requested account is absent, or when no account at all
        /// is returned.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            bool foundAnyAccount = false;
            bool foundUserAccount = false;
            string resp = "";
            JObject jResp = null;

            string body = "";
            string s = "";

            #region /getAccountList
            body = "";
            body += "{\"header\":{\"lang\":\"pl\"}}";
            // An empty reply counts as a failure and raises a message asking the user to retry
            // shortly.
            s = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/account/getAccountList", body);
            if (string.IsNullOrEmpty(s))
                ThrowException("Błąd pobierania informacji o rachunkach bieżących - spróbuj ponownie za chwilę.");

            // Raw replies are accumulated in resp only so they can be appended to the not-found
            // exceptions at the end.
            resp += "\r\n" + s;

            jResp = JObject.Parse(s);

            JArray jaAccount = new JArray();
            // A missing or JSON-null "accounts" key leaves an empty array, so a user without
            // current accounts is not an error at this point.
            if (jResp["accounts"] != null && jResp["accounts"].Type != JTokenType.Null)
                jaAccount = jResp["accounts"].Value<JArray>();
            #endregion

            #region /getSavingAccountList
            body = "";
            body += "{\"header\":{\"lang\":\"pl\"}}";
            s = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/savingaccount/getSavingAccountList", body);
            if (string.IsNullOrEmpty(s))
                ThrowException("Błąd pobierania informacji o rachunkach oszczędnościowych - spróbuj ponownie za chwilę.");

            resp += "\r\n" + s;

            jResp = JObject.Parse(s);

            JArray jaSavingAccount = new JArray();
            if (jResp["savingAccounts"] != null && jResp["savingAccounts"].Type != JTokenType.Null)
                jaSavingAccount = jResp["savingAccounts"].Value<JArray>();

            #endregion

            // Union on JToken uses the default equality, so the two lists are simply combined;
            // current accounts come first, followed by savings accounts.
            var union = new JArray(jaAccount.Union(jaSavingAccount));

            // In tags mode the map is emptied first, so it reflects only the latest listing.
            if (onlyTags)
                lock (_accountsTags)
                    _accountsTags.Clear();

            for (var i = 0; i < union.Count; i++)
            {
                foundAnyAccount = true;
                String accountNumber = union[i]["nrbNumber"].Value<string>();
                String accountId = union[i]["id"].Value<string>();
                // The whole account JSON is searched as text: any occurrence of ACC_SAVING_LIST
                // anywhere in the entry marks it as savings.
                String accountTag = union[i].ToString().Contains("ACC_SAVING_LIST") ? "S" : "C";

                // Matching is an exact string comparison of nrbNumber against the caller's
                // AccountNumber and is done in both modes, so the not-found check below works in
                // tags mode too.
                if (account != null && accountNumber == account.AccountNumber)
                    foundUserAccount = true;

                if (onlyTags)
                    lock (_accountsTags)
                        _accountsTags.Add(accountNumber, accountTag);
                else
                {
                    // The owner-given name wins over the bank's product name; if neither key
                    // exists, the name stays empty.
                    string accountName = "";
                    if (union[i]["ownName"] != null)
                        accountName = union[i]["ownName"].Value<string>();
                    else if (union[i]["name"] != null)
                        accountName = union[i]["name"].Value<string>();
                    decimal avaliableBalance = union[i]["availFunds"]["amount"].Value<decimal>(); //dla accountsFromCards moze byc null
                    // Ledger balance starts equal to available funds and is replaced only when a
                    // "balance" object is present.
                    decimal ledgerBalance = union[i]["availFunds"]["amount"].Value<decimal>();
                    if (union[i]["balance"] != null)
                        ledgerBalance = union[i]["balance"]["amount"].Value<decimal>(); //dla accountsFromCards moze byc null
                    string currency = union[i]["currency"].Value<string>();

                    IAccount.AccountBase accountBase = new IAccount.AccountBase(this.BankInstitution, accountNumber, accountName, ledgerBalance, avaliableBalance, currency);
                    // Events are raised for every account when no account was requested, otherwise
                    // only for the matching one.
                    if (account == null || account.AccountNumber == accountBase.AccountNumber)
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                }
            }

            // Both checks run after the loop; the requested-account check comes first, so with an
            // empty list and a given account, that message wins.
            if (!foundUserAccount && account != null)
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + resp);
            if (!foundAnyAccount)
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + resp);

        }

        /// <summary>
        /// After the base defaults are applied, the range is clamped to at most 730 days back from
        /// dateTo; for example, dateTo minus 800 days becomes dateTo minus 730, while a 700-day
        /// range is left as it is.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

            //max 2Y, CA tak ma minąć trochę 730dni i licząc po tygodni daje okolo 726, więc przyjmuje że to ma być 725 i 730 .. a że trochę problemy już byly to lepiej zachowac margines
            if (dateTo.Subtract(dateSince).TotalDays > 730)
                dateSince = dateTo.AddDays(-730);
        }

        /// <summary>
        /// Downloads history page by page, ten operations per page, after optional strong
        /// authentication. Operations come from the savings or the operation-history endpoint
        /// according to the account's tag, and details are fetched for each one before
        /// ParseTransaction runs.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            // The tag map is filled only by the details call in tags mode, so an account not seen
            // there cannot be routed and fails here.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            var body = "";
            var status = "";
            var resp = "";

            // The threshold is measured from today, not from dateTo: a range starting 100 days ago
            // needs authentication even if it ends long before today.
            if ((DateTime.Today - dateSince).TotalDays >= 90)
            {
                body = "{\"header\":{\"lang\":\"pl\"},\"mode\":\"SCA_HISTORY_TRAN\"}";
                resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/validateSCA", body, out status);

                JObject jResp = JObject.Parse(resp);

                if (jResp["header"]["status"].Value<string>() != "OK")
                    ThrowException("Błąd silnego uwierzytelniania (validateSCA).\r\nDane:\r\n" + resp);

                // The method is upper-cased before comparison, so the server's letter case does
                // not matter; "NONE" needs no further step, and any unlisted value fails.
                string authMethod = jResp["authMethod"].Value<string>().ToUpper();

                if (authMethod == "SMS")
                {
                    // businessMessageId ties initSCA, executeSCA and the status polls to one
                    // authorization.
                    string businessMessageId = jResp["businessMessageId"].Value<string>();
                    body = "{\"header\":{\"lang\":\"pl\"},\"businessMessageId\":\"" + businessMessageId + "\"}";
                    resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/initSCA", body, out status);

                    jResp = JObject.Parse(resp);
                    if (jResp["header"]["status"].Value<string>() != "OK")
                        ThrowException("Błąd silnego uwierzytelniania " + authMethod + " (initSCA).\r\nDane:\r\n" + resp);

                    // The SMS sequence number and the current time go into CodeNoHint so the user
                    // can pick the right SMS.
                    int sequenceNo = jResp["authorisation"]["params"]["sequenceNumber"].Value<int>();

                    AuthenticationCodeRequestedEA sca2 = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    sca2.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    sca2.AccountHistoryPSD2 = true;
                    // Accepts three digits, an optional dash and three more digits; the dash is
                    // stripped before the code is sent.
                    sca2.AuthCodeValidator = @"\d{3}\-{0,1}\d{3}";
                    sca2.CodeNoHint = string.Format("SMS nr {0} z dn. {1}", sequenceNo, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                    OnAuthenticationCodeRequested(sca2);

                    // A cancelled prompt ends the method silently, so no history is fetched and no
                    // exception is raised.
                    if (sca2.Cancel)
                        return;

                    string code = sca2.AuthCode.Replace("-", "");

                    body = "{\"header\":{\"lang\":\"pl\"},\"businessMessageId\":\"" + businessMessageId + "\",\"authorisationCode\":\"" + code + "\"}";
                    resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/executeSCA", body, out status);

                    // This specific error text is checked before JSON parsing and routed to
                    // ThrowAuthorizedHasFailed instead of the generic SCA error.
                    if (resp.Contains("Podano niepoprawne dane autoryzacyjne"))
                        ThrowAuthorizedHasFailed();

                    jResp = JObject.Parse(resp);
                    if (jResp["header"]["status"].Value<string>() != "OK")
                        ThrowException("Błąd silnego uwierzytelniania " + authMethod + " (executeSCA).\r\nDane:\r\n" + resp);
                }
                else if (authMethod == "SOFTWARETOKEN")
                {
                    string businessMessageId = jResp["businessMessageId"].Value<string>();
                    body = "{\"header\":{\"lang\":\"pl\"},\"businessMessageId\":\"" + businessMessageId + "\"}";
                    resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/initSCA", body, out status);

                    jResp = JObject.Parse(resp);
                    if (jResp["header"]["status"].Value<string>() != "OK")
                        ThrowException("Błąd silnego uwierzytelniania " + authMethod + " (initSCA).\r\nDane:\r\n" + resp);

                    // savStatus holds the last polled state; it starts empty so the first loop
                    // check cannot exit on it.
                    string savStatus = "";

                    AuthenticationCodeRequestedEA sca2 = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    sca2.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    sca2.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";

                    OnAuthenticationCodeRequested(sca2);

                    if (sca2.Cancel)
                        return;

                    // Gives the user a head start to approve in the app before the first poll.
                    SlowDown(3000);

                    DateTime dt = DateTime.Now;
                    do
                    {
                        // Checked before each poll: after 1.8 minutes, or once the bank reports
                        // CANCELLED or TIMEOUT, the method returns without history and without an
                        // error.
                        if ((DateTime.Now - dt).TotalMinutes > 1.80 || savStatus == "CANCELLED" || savStatus == "TIMEOUT")
                            return;

                        SlowDown(5000);

                        body = "{\"header\":{\"lang\":\"pl\"},\"businessMessageId\":\"" + businessMessageId + "\"}";
                        resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/getTokenAuthorizationStatus", body, out status);

                        jResp = JObject.Parse(resp);
                        // Any status other than VERIFIED, including unknown ones, keeps the loop
                        // polling until the time limit.
                        savStatus = jResp["status"].Value<string>();
                    }
                    while (savStatus != "VERIFIED");

                    // Approval in the app replaces the code, so executeSCA gets a JSON null
                    // authorisationCode.
                    body = "{\"header\":{\"lang\":\"pl\"},\"businessMessageId\":\"" + businessMessageId + "\",\"authorisationCode\":null}";
                    resp = DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/authorisation/executeSCA", body, out status);

                    jResp = JObject.Parse(resp);
                    if (jResp["header"]["status"].Value<string>() != "OK")
                        ThrowException("Błąd silnego uwierzytelniania " + authMethod + " (executeSCA).\r\nDane:\r\n" + resp);

                }
                else if (authMethod != "NONE")
                    ThrowException("Błąd silnego uwierzytelniania - nieznana metoda autoryzacji.\r\nDane:\r\n" + resp);

            }

            // Saving accounts use a filter with a single nrbNumber and executionDate fields, while
            // the others use an nrbNumbers array and dateFrom/dateTo.
            var isSaving = _accountsTags[account.AccountNumber] == "S";
            var page = 0;

            var foundHistory = false;

            resp = "";
            var oldResp = "";
            // Holds the ids of operations already parsed, so an operation repeated on a later page
            // is not fetched or reported twice.
            List<string> afterSCATransactions = new List<string>();

            // Paging stops at the first page with no operations; for example, 23 operations give
            // pages 0, 1 and 2 with 10, 10 and 3 entries, and then an empty page 3 ends the loop.
            do
            {
                foundHistory = false;
                // The previous page's reply is kept only to be attached to a duplicate-operation
                // error.
                oldResp = resp;

                if (isSaving)
                    body = string.Format("{{\"header\":{{\"lang\":\"pl\"}},\"filter\":{{\"nrbNumber\":\"{0}\",\"executionDateFrom\":\"{1}\",\"executionDateTo\":\"{2}\",\"creditDebitIndicatorList\":[],\"searchedText\":\"\",\"sortOrder\":\"DESC\",\"page\":{3},\"pageSize\":{4}}}}}",
                        account.AccountNumber, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true), page, 10);
                else
                    body = string.Format("{{\"header\":{{\"lang\":\"pl\"}},\"filter\":{{\"nrbNumbers\":[\"{0}\"],\"cardIdList\":[],\"filterByCardId\":true,\"paymentStatusShortCodes\":[],\"dateFrom\":\"{1}\",\"dateTo\":\"{2}\",\"creditDebitIndicatorList\":[],\"currencies\":[],\"categorySetCodes\":[],\"searchedText\":\"\",\"sortOrder\":\"DESC\",\"page\":{3},\"pageSize\":{4}}}}}",
                        account.AccountNumber, dateSince.DateTimeToString("y-M-d", true), dateTo.DateTimeToString("y-M-d", true), page, 10);

                resp = DoPOST(isSaving ? "https://ca24.credit-agricole.pl/web-ca24/resources/savingaccount/getSavingAccountHistory" : "https://ca24.credit-agricole.pl/web-ca24/resources/operationhistory/getOperationHistory", body);

                JObject jOBody = JObject.Parse(resp);
                if (jOBody["header"]["status"].Value<string>() != "OK")
                    ThrowException("Błąd pobierania historii operacji.\r\nDane:\r\n" + resp);

                // Savings history lists its items under "transactions", while operation history
                // uses "operations".
                JArray jaTransactions = isSaving ? jOBody["transactions"].Value<JArray>() : jOBody["operations"].Value<JArray>();
                if (jaTransactions.Count > 0)
                    foundHistory = true;

                for (int i = 0; i < jaTransactions.Count; i++)
                {
                    JObject jOTransaction = jaTransactions[i].Value<JObject>();

                    string transactionId = jOTransaction["id"].Value<string>();

                    string transactionType = "TRANSACTION";
                    if (jOTransaction["type"] != null)
                        transactionType = jOTransaction["type"].Value<string>();

                    // Entries typed PAYMENT are skipped without a details request; entries without
                    // "type" are treated as TRANSACTION.
                    if (transactionType == "PAYMENT" || afterSCATransactions.Contains(transactionId))
                        continue;

                    // Each details request is throttled through SlowDown, so a long history takes
                    // time in proportion to its number of operations.
                    SlowDown(1000);

                    body = "{\"header\":{\"lang\":\"pl\"},\"id\":\"" + transactionId + "\",\"operationType\":\"" + transactionType + "\"}";
                    JObject jODTransactionDetails = JObject.Parse(DoPOST("https://ca24.credit-agricole.pl/web-ca24/resources/operationhistory/getOperationDetails", body));

                    try
                    {
                        var t = ParseTransaction(jOTransaction, jODTransactionDetails);
                        if (t != null)
                            OnTransactionProccesed(new TransactionProcessedEA(account, t), "");
                        // The id is recorded even when ParseTransaction returns null, so that
                        // entry is not retried on later pages.
                        afterSCATransactions.Add(transactionId);
                    }
                    catch (Exception ex)
                    { 
                        // For the duplicate-operation message, both the current and the previous
                        // page are attached to help trace the repeat; other errors propagate
                        // unchanged.
                        if (ex.Message.Contains("duplikat operacji"))
                        {
                            throw new Exception(ex.Message + "\r\nDane:\r\n" + resp + "\r\nDane:\r\n" + oldResp);
                        }else
                            throw;
                    }
                                        
                }

                // The page index keeps advancing until an empty page comes back; a page holding
                // only skipped entries still counts as non-empty.
                page++;

            } while (foundHistory);

        }

        /// <summary>
        /// Builds a TransactionBase from a list entry plus its details, reading most fields from
        /// operationDetails.fieldValues by exact label; any failure, including a label occurring
        /// twice for SingleOrDefault, is reported through ThrowException with both JSON objects
        /// indented.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jOTransaction, JObject jOTransactionDetails)
        {
            ITransaction.TransactionBase t = null;
            try
            {
                string id = jOTransaction["id"].Value<string>();

                string categoryCode = jOTransaction["categoryCode"].Value<string>() ?? "";
                decimal amount = jOTransaction["amount"]["amount"].Value<decimal>();
                decimal saldo = 0.0m;
                // The balance after the operation is read as text, and it is 0 when the label is
                // missing.
                string saldoPoOperacji = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Saldo po operacji").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                // The last three characters are dropped, then spaces are removed: '1 250,00 PLN'
                // becomes '1 250,00 ' and then '1250,00' before parsing with nfPL.
                if (!string.IsNullOrEmpty(saldoPoOperacji))
                    saldo = decimal.Parse(saldoPoOperacji.Remove(saldoPoOperacji.Length - 3).Trim().RemoveSpaces(), SessionManagerBase.nfPL);
                // Only the first ten characters, in the day.month.year pattern, are parsed; if the
                // booking date is missing, the empty string makes Substring throw, which ends in
                // the catch below.
                DateTime dateentr = DateTime.ParseExact((jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Data księgowania").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty).Substring(0, 10), "dd.MM.yyyy", CultureInfo.InvariantCulture);
                DateTime dateop = dateentr;
                // The operation date falls back to the booking date when its label is absent.
                string dtrans = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Data operacji").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                if (!string.IsNullOrEmpty(dtrans))
                    dateop = DateTime.ParseExact(dtrans.Substring(0, 10), "dd.MM.yyyy", CultureInfo.InvariantCulture);

                string ctcaption = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Kategoria transakcji").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                // The fallback looks up the entry's categoryCode in the Polish
                // TRANSACTION_CATEGORY entries of _jADictEntries, and becomes empty if there is no
                // match.
                if (string.IsNullOrEmpty(ctcaption)) //ctcaption to opcjonalne pole, zdarzają się operacje, które nie mają Kategorii transakcji, uzupełniam więc szczątkowo listę z tableData
                    ctcaption = _jADictEntries.Where(w => ((JToken)w["dictCode"]).ToString() == "TRANSACTION_CATEGORY" && ((JToken)w["language"]).ToString() == "PL" && ((JToken)w["entryCode"]).ToString() == categoryCode).Select(s => ((JToken)s["entryValue"]).ToString()).SingleOrDefault() ?? "";

                string senderName = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Nadawca").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string senderAccountCode = (jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Rachunek nadawcy").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty).RemoveSpaces();
                // Sender and receiver addresses share one label, so the first "Adres" is taken as
                // the sender's and the last as the receiver's; with a single address, both get the
                // same value.
                string senderAdr = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Adres").Select(s => s["value"].ToString()).FirstOrDefault() ?? string.Empty;

                string receiverName = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Odbiorca").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string receiverAccountCode = (jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Rachunek odbiorcy").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty).RemoveSpaces();
                string receiverAdr = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Adres").Select(s => s["value"].ToString()).LastOrDefault() ?? string.Empty;

                // A zero or positive amount is money coming in, so the sender is the other side; a
                // negative amount uses the receiver.
                string otherSideName = amount >= decimal.Zero ? senderName : receiverName;
                string otherSideAdr = amount >= decimal.Zero ? senderAdr : receiverAdr;
                string otherSideAccountCode = amount >= decimal.Zero ? senderAccountCode : receiverAccountCode;

                string originAccountingPurpose = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Tytuł").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;

                string VATInvoiceItem = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Numer faktury").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string VATTXT = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Dodatkowy tytuł").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string VATIDB = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "NIP odbiorcy").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string VATAmount = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Kwota VAT").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                // With an invoice number present, the title gets a split-payment style suffix, for
                // example "Title /VAT/23,00/IDC/nip/INV/inv/TXT/extra", where the VAT amount loses
                // its last three characters.
                if (!string.IsNullOrEmpty(VATInvoiceItem))
                    originAccountingPurpose = (originAccountingPurpose + " /VAT/" + VATAmount.Remove(VATAmount.Length - 3).Trim() + "/IDC/" + VATIDB + "/INV/" + VATInvoiceItem + "/TXT/" + VATTXT).Trim();

                String psymbol = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Symbol formularza lub płatności").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                string okres = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Okres").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                // A form or payment symbol, such as on tax transfers, is appended to the title
                // together with the period.
                if (!string.IsNullOrEmpty(psymbol))
                    originAccountingPurpose = (originAccountingPurpose + " " + psymbol + " " + okres).Trim();

                string mtcaption = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Miejsce transakcji").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                // Card operations use the transaction place as the other side's name and put the
                // card number in front of the title.
                if (!string.IsNullOrEmpty(mtcaption)) //operacje kartowe
                {
                    otherSideName = mtcaption;

                    string inrenalTransID = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Numer karty").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                    if (!string.IsNullOrEmpty(inrenalTransID))
                        originAccountingPurpose = (inrenalTransID + " " + originAccountingPurpose).Trim();

                    string desc = jOTransactionDetails["operationDetails"]["fieldValues"].Where(w => w["label"].ToString() == "Opis").Select(s => s["value"].ToString()).SingleOrDefault() ?? string.Empty;
                }

                // The note puts name, address, account and title on separate lines, skipping the
                // empty parts, and it falls back to the category caption when everything is empty.
                string toTheirNote = "";

                if (!string.IsNullOrEmpty(otherSideName))
                    toTheirNote += otherSideName;
                if (!string.IsNullOrEmpty(otherSideAdr))
                    toTheirNote += Environment.NewLine + otherSideAdr;
                if (!string.IsNullOrEmpty(otherSideAccountCode))
                    toTheirNote += Environment.NewLine + otherSideAccountCode;
                if (!string.IsNullOrEmpty(originAccountingPurpose))
                    toTheirNote += Environment.NewLine + originAccountingPurpose;

                toTheirNote = toTheirNote.Trim();

                if (string.IsNullOrEmpty(toTheirNote))
                    toTheirNote = ctcaption; //to nie powinno sie stac

                t = new ITransaction.TransactionBase(id, dateop, dateentr, amount, saldo, ctcaption, toTheirNote, otherSideName, originAccountingPurpose, otherSideAccountCode);
            }
            catch (Exception ex)
            {
                // Every parsing error becomes a ThrowException carrying the original message and
                // both JSON objects.
                ThrowException("Wystąpił błąd podczas dekodowania jednej z operacji:\r\n" + ex.Message + "\r\nSzczegóły operacji:" + jOTransaction.ToString(Newtonsoft.Json.Formatting.Indented) + "\r\n" + jOTransactionDetails.ToString(Newtonsoft.Json.Formatting.Indented));
            }

            return t;

        }


    }
}
