/*
 * Talks to a bank's JSON REST service to keep a session alive, list the user's accounts with
 * balances, and page through one account's history. All requests are POSTs built by CreateJsonPOST
 * and sent by DoPOST, with a body carrying the shared _jsonToken, an empty trace and the PL
 * locale. PerformRefreshImplementation loops until a session is open and its probe replies are
 * accepted by IsSessionBrokenAndNeedReEstablish; the account and history methods reuse the same
 * token without checking it. CheckJSONResponse rejects replies whose status is not OK. Results are
 * reported through OnAccountProcessed and OnTransactionProccesed events rather than returned.
 */
using System;
using System.Globalization;
using System.Linq;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Supplies the request and parsing steps for the refresh, account-details and account-history
    /// hooks that the base session manager calls.
    /// </summary>
    public class INGBankMojeINGSessionManagerProvider : INGBankMojeINGSessionManager, Interfaces.ISessionManagerAccounts, Interfaces.ISessionManager
    {
        /// <summary>
        /// Provider for bank 'INGBankMojeING'
        /// </summary>
        public INGBankMojeINGSessionManagerProvider()
        {
            // Sets the lower bound kept in MinAccountHistoryDate; the base class reads it, so a
            // history range is not built here.
            this.MinAccountHistoryDate = new DateTime(2003, 02, 1);
        }

        /// <summary>
        /// Keeps the session usable before running the delegated action in args. Each pass may open
        /// a new session, sends three probe calls with the current token, and hands the last reply
        /// to IsSessionBrokenAndNeedReEstablish. A broken session sends control back to the top of
        /// the loop, so the session is reopened and probed again. The action runs only once a reply
        /// is judged healthy. If OpenNewSessionIfNeeded returns false, the method returns at once
        /// and the action is skipped.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            // Declared outside the loop so that the last reply and its URI from a pass are still
            // set when the session check after the try block reads them.
            System.Net.HttpWebRequest req = null;
            string jsonString = "";
            string responseUri = "";
            string responseString = "";

            // The loop has no counter; it ends only when a session cannot be opened or a reply is
            // judged healthy.
            while (true)
            {
                if (!OpenNewSessionIfNeeded())
                {
                    // nie udało się otworzyć sesji
                    return;
                }

                // jeżeli nie ma żadnego błędu - sprawdzamy że sesja jest jeszcze aktywna
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    try
                    {
                        // Every later request embeds this token, so an empty token is reported
                        // here before any network call.
                        if (string.IsNullOrEmpty(_jsonToken))
                        {
                            ThrowException("Brak tokena sesji.");
                        }

                        // Doubled braces are literal braces for string.Format; only {0} is
                        // replaced, with the token.
                        jsonString = string.Format("{{\"token\":\"{0}\",\"trace\":\"\",\"locale\":\"PL\"}}", _jsonToken);

                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/renping");
                        // The reply is overwritten by the next call, so only the rengetallaccounts
                        // reply and its URI reach the session check. The earlier calls matter only
                        // for whether they throw.
                        responseString = DoPOST(req, jsonString, out responseUri);

                        // Requests a first page of notifications: 25 items starting at index 0.
                        jsonString = string.Format("{{\"token\":\"{0}\",\"trace\":\"\",\"data\":{{\"from\":0,\"maxSize\":25}},\"locale\":\"PL\"}}", _jsonToken);

                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetnotifs");
                        responseString = DoPOST(req, jsonString, out responseUri);

                        jsonString = string.Format("{{\"token\":\"{0}\",\"trace\":\"\",\"locale\":\"PL\"}}", _jsonToken);

                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetallaccounts");
                        responseString = DoPOST(req, jsonString, out responseUri);
                    }
                    catch (System.Net.WebException ex)
                    {
                        // Starts as OK and is set by HandleWebException through its out parameter.
                        System.Net.HttpStatusCode sC = System.Net.HttpStatusCode.OK;

                        HandleWebException(ex, false, out sC);
                        // An internal server error is not rethrown. Its message, tagged with the
                        // token, becomes the reply text for the session check, which can then
                        // decide that the session needs re-establishing. Any other status is
                        // rethrown unchanged.
                        if (sC == System.Net.HttpStatusCode.InternalServerError)
                        {
                            responseString = ex.Message + " (InternalServerError), token: " + _jsonToken;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // The "acct" marker and the final response URI are the inputs the check uses to
                // tell a healthy account-list reply from one that signals a lost session.
                if (!IsSessionBrokenAndNeedReEstablish(responseString, "acct", responseUri))
                {
                    break;
                }
            }

            // jeśli przekazala arg, to wykonac zadana akcje.
            PerformDelegatedAction(args, "");
        }
        /// <summary>
        /// Gates every parsed reply. TIMEOUT gets its own retry-later message, and any other value
        /// besides OK is reported with the full JSON dump.
        /// </summary>
        private void CheckJSONResponse(JObject jO)
        {
            string status = jO["status"].Value<string>();
            if (status == "TIMEOUT")
            {
                ThrowException("Upłynął czas na odpowiedź z serwera - spróbuj ponownie za chwilę.");
            }
            if (status != "OK")
            {
                ThrowException("Wystąpił nieznany błąd.\r\nDane:\r\n" + jO.ToString());
            }
        }

        /// <summary>
        /// Fetches the raw account list with the current token. The response URI is read into a
        /// local and discarded.
        /// </summary>
        private string GetAccountsCall()
        {
            string responseUri = "";
            string jsonString = string.Format("{{\"token\":\"{0}\",\"trace\":\"\",\"locale\":\"PL\"}}", _jsonToken);

            System.Net.HttpWebRequest req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetallaccounts");

            return DoPOST(req, jsonString, out responseUri);
        }

        /// <summary>
        /// Lists every account, then fetches per-account details and raises OnAccountProcessed.
        /// When account is null, every account is reported; otherwise only the matching number is
        /// reported, though details are still fetched for each account. With onlyTags true, the
        /// detail calls are still made and checked, but no event is raised. Any exception inside
        /// the try block, including ones from CheckJSONResponse, is re-reported with the raw list
        /// reply and the last reply appended.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            string jsonResponse = GetAccountsCall();

            bool hasFoundAnyAccount = false;
            bool hasFoundRequestedAccount = false;
            // Holds the account-list reply for error messages, because jsonResponse is overwritten
            // by each detail call.
            string unexpectedResult = jsonResponse;

            try
            {
                JObject jO = JObject.Parse(jsonResponse);

                CheckJSONResponse(jO);

                // The list groups accounts into "cur", "sav" and "vat" arrays; any of them may be
                // absent, in which case as JArray yields null.
                JArray jA_cur = jO["data"]["cur"] as JArray;
                JArray jA_sav = jO["data"]["sav"] as JArray;
                JArray jA_vat = jO["data"]["vat"] as JArray;

                // Builds one array in the order cur, sav, vat; missing groups are skipped, so an
                // empty list leaves jA empty and the loop below never runs.
                JArray jA = new JArray();
                if (jA_cur != null)
                    jA = new JArray(jA.Union(jA_cur)) ;
                if (jA_sav != null)
                    jA = new JArray(jA.Union(jA_sav));
                if (jA_vat != null)
                    jA = new JArray(jA.Union(jA_vat));

                for (int i = 0; i < jA.Count; i++)
                {
                    // Set inside the loop, so it stays false only when all three groups are
                    // missing or empty.
                    hasFoundAnyAccount = true;

                    JObject accountInfo = (JObject)jA[i];

                    string acctNr = (string)accountInfo["acct"];
                    string type = (string)accountInfo["type"];

                    if ((account != null) && (acctNr == account.AccountNumber))
                    {
                        hasFoundRequestedAccount = true;
                    }

                    string jsonString = string.Format("{{" +
                            "\"token\":\"{0}\"," +
                            "\"trace\":\"\"," +
                            "\"data\":" +
                                "{{" +
                                    "\"rach\":\"{1}\"" +
                                "}}," +
                                "\"locale\":\"PL\"" +
                            "}}", _jsonToken, acctNr);

                    System.Net.HttpWebRequest req = null;
                    // Accounts of type "S" use the saving-details endpoint; every other type,
                    // including a missing one, uses the general details endpoint.
                    if (type == "S")
                    {
                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetsavingacctdetails");
                    }
                    else
                    {
                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetacctdetails");
                    }
                    jsonResponse = DoPOST(req, jsonString);

                    JObject jO2 = JObject.Parse(jsonResponse);

                    CheckJSONResponse(jO2);

                    if (!onlyTags)
                    {
                        // Detail replies keep the account fields under "vat" when that key exists
                        // and under "curs" otherwise.
                        string detailsSection = "curs";
                        if (jO2["data"]["vat"] != null)
                        {
                            detailsSection = "vat";
                        }

                        string userName = jO2["data"][detailsSection]["custName"].Value<string>(); ;
                        string currency = jO2["data"][detailsSection]["curr"].Value<string>();

                        // Balance sources are tried in order: the details curBal, then the list
                        // entry's curBal, then the list entry's avbal; with none present it stays
                        // 0. For example, details without curBal and a list entry with avbal
                        // 120.50 give a current balance of 120.50.
                        decimal currentBalance = 0.0M;

                        if (jO2["data"][detailsSection]["curBal"] != null)
                        {
                            currentBalance = jO2["data"][detailsSection]["curBal"].Value<decimal>();
                        }
                        else if (accountInfo["curBal"] != null)
                        {
                            currentBalance = accountInfo["curBal"].Value<decimal>();
                        }
                        else if (accountInfo["avbal"] != null)
                        {
                            currentBalance = accountInfo["avbal"].Value<decimal>();
                        }

                        // The available balance defaults to the current balance and is replaced
                        // only when the details carry avBal.
                        decimal availBalance = currentBalance;

                        if (jO2["data"][detailsSection]["avBal"] != null)
                        {
                            availBalance = jO2["data"][detailsSection]["avBal"].Value<decimal>();
                        }

                        var accountFinal = new IAccount.AccountBase(BankInstitution, acctNr, userName, currentBalance, availBalance, currency);

                        // W przypadku wątku głównego zawsze uznajemy że konto zostało odnalezione
                        if (account == null || accountFinal.AccountNumber == account.AccountNumber)
                        {
                            OnAccountProcessed(new AccountProcessedEA(accountFinal));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowException(ex.Message + "\r\nDane:" + unexpectedResult + "\r\n" + jsonResponse);
            }

            // When a specific account was requested, this check comes before the no-accounts
            // check, so an empty list reports the requested account as not found.
            if (!hasFoundRequestedAccount && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + unexpectedResult);
            }
            if (!hasFoundAnyAccount)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + unexpectedResult);
            }
        }
        /// <summary>
        /// Leaves the default history range to the base class unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }
        /// <summary>
        /// Pages through the account's operations between dateSince and dateTo, 34 list entries per
        /// request. Each entry's main record is fetched in full via rengetfurydet, while its "cm"
        /// and "ds" siblings are parsed straight from the list. Every entry that ParseTransaction
        /// accepts raises OnTransactionProccesed. skipTransactions counts list entries, not raised
        /// events, and is fed back as skipTrn until it reaches numtrns.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string jsonString = "";
            string jsonResponse = "";
            string responseUri = "";
            int skipTransactions = 0;

            // A verbatim string with string.Format placeholders: {0} token, {1} and {2} dates, {3}
            // account number, {4} page size, {5} entries to skip. Doubled braces are literal JSON
            // braces, and doubled quotes are literal quotes. minamt and maxamt span the whole
            // amount range.
            string jsonString1 = @"{{
    ""token"": ""{0}"",
    ""trace"": """",
    ""data"": {{
        ""fromDate"": ""{1}"",
        ""toDate"": ""{2}"",
        ""accountsIds"": [""{3}""],
        ""conx"": ""T"",
        ""search"": """",
        ""minamt"": 0,
        ""maxamt"": 9999999999999,
        ""maxTrn"": {4},
        ""skipTrn"": {5},
        ""maxsug"": 0
    }},
    ""locale"": ""PL""
}}";

            int numberOfTransactions = 34;

            // Parsed into a JObject so that later pages can change only data.skipTrn and
            // reserialize, keeping the dates, account and page size identical across requests.
            JObject jO = JObject.Parse(string.Format(jsonString1, _jsonToken, dateSince.ToString("yyyy-MM-dd"), dateTo.ToString("yyyy-MM-dd"), account.AccountNumber, numberOfTransactions, skipTransactions));

            jO["data"]["skipTrn"] = skipTransactions;
            jsonString = jO.ToString(Formatting.None);

            System.Net.HttpWebRequest req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetfury");
            jsonResponse = DoPOST(req, jsonString, out responseUri, System.Text.Encoding.UTF8);

            JObject jResponse = JObject.Parse(jsonResponse);

            CheckJSONResponse(jResponse);

            if (jResponse["data"] == null)
            {
                ThrowException("Serwis banku nie zwrócił danych o operacjach.\r\nDane:\r\n" + jsonResponse);
            }

            if (jResponse["data"]["numtrns"] == null)
            {
                ThrowException("Serwis banku nie zwrócił danych o operacjach (2).\r\nDane:\r\n" + jsonResponse);
            }

            // numtrns is the total across all pages. It is read once, from the first reply, and
            // drives the stop condition below.
            int iNumberOfTransactions = jResponse["data"]["numtrns"].Value<int>();

            if (iNumberOfTransactions > 0)
            {
                bool hasNextTransactions = false;

                do
                {
                    // Each list entry holds its main record under "m" and may hold extra records
                    // under "cm" and "ds".
                    for (int i = 0; i < ((JArray)jResponse["data"]["trns"]).Count; i++)
                    {
                        JObject jTransaction = (JObject)(((JArray)jResponse["data"]["trns"])[i]["m"]);
                        string transactionId = jTransaction["id"].ToString();

                        // The id is inserted into the JSON text as-is; only the token and this id
                        // vary between detail requests.
                        jsonString = "{\"token\":\"" + _jsonToken + "\",\"trace\":\"\",\"data\":{\"id\":\"" + transactionId + "\"},\"locale\":\"PL\"}";

                        JObject jTransactionDetails = null;
                        try
                        {
                            req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetfurydet");
                            jsonResponse = DoPOST(req, jsonString, out responseUri, System.Text.Encoding.UTF8);

                            JObject jResponse2 = JObject.Parse(jsonResponse);

                            CheckJSONResponse(jResponse2);

                            jTransactionDetails = jResponse2["data"].Value<JObject>();
                        }
                        catch (System.Net.WebException ex)
                        {
                            ThrowException("Wystąpił błąd podczas pobierania szczegółów operacji: " + transactionId + ".\r\n" + ex.Message + "\r\nDane:\r\n" + jsonResponse);
                        }

                        // The fetched detail object, not the list entry, decides whether this
                        // operation is reported.
                        var transaction = this.ParseTransaction(jTransactionDetails);
                        if (transaction != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                        }

                        jTransactionDetails = (JObject)(((JArray)jResponse["data"]["trns"])[i]["cm"]);
                        if (jTransactionDetails != null)
                        {
                            transactionId = jTransactionDetails["id"].ToString();

                            // The sibling record gets its parent's "irf" so that ParseTransaction
                            // applies the same accept rule to it as to the main record.
                            jTransactionDetails["irf"] = jTransaction["irf"];

                            transaction = ParseTransaction(jTransactionDetails);
                            if (transaction != null)
                            {
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                            }
                        }

                        jTransactionDetails = (JObject)(((JArray)jResponse["data"]["trns"])[i]["ds"]);
                        if (jTransactionDetails != null)
                        {
                            transactionId = jTransactionDetails["id"].ToString();

                            jTransactionDetails["irf"] = jTransaction["irf"];

                            transaction = ParseTransaction(jTransactionDetails);
                            if (transaction != null)
                            {
                                OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                            }
                        }


                        // Advances once per list entry, whatever the main, "cm" and "ds" parsing
                        // produced, so the next page starts right after this one.
                        skipTransactions++;
                    }

                    hasNextTransactions = false;
                    // For example, with numtrns 80 the requests skip 0, 34 and 68 entries. After
                    // the third page skipTransactions is 80, and the loop ends.
                    if (skipTransactions < iNumberOfTransactions)
                    {
                        hasNextTransactions = true;

                        jO["data"]["skipTrn"] = skipTransactions;
                        jsonString = jO.ToString(Formatting.None);

                        req = CreateJsonPOST("https://login.ingbank.pl/mojeing/rest/rengetfury");
                        jsonResponse = DoPOST(req, jsonString, out responseUri, System.Text.Encoding.UTF8);

                        jResponse = JObject.Parse(jsonResponse);
                    }
                } while (hasNextTransactions);
            }
        }

        /// <summary>
        /// Turns one operation object into a TransactionBase, or returns null when the object has
        /// no "irf" key. "date", "amt" and "uo" must be present when "irf" is; a missing one or a
        /// bad date raises an exception that is caught below and reported with the whole object.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jTransactionDetails)
        {
            ITransaction.TransactionBase transaction = null;

            try
            {
                string id = jTransactionDetails["id"].Value<string>();

                // The rejection rules below return null before anything is built, so they only
                // take effect for objects without "irf".
                if (jTransactionDetails["irf"] != null)
                {

                    DateTime requsted = DateTime.ParseExact(jTransactionDetails["date"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture);

                    // The execution date falls back to the booking date when "efdr" is absent.
                    DateTime executed = requsted;

                    if (jTransactionDetails["efdr"] != null)
                    {
                        executed = DateTime.ParseExact(jTransactionDetails["efdr"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }

                    decimal amount = jTransactionDetails["amt"].Value<decimal>();
                    // "amt" is unsigned; a "-" in "uo" makes it a debit. For example, amt 25.00
                    // with uo "-" gives -25.00.
                    if (jTransactionDetails["uo"].ToString() == "-")
                    {
                        amount *= -1;
                    }

                    decimal balance = 0.0M;
                    if (jTransactionDetails["bal"] != null)
                    {
                        balance = jTransactionDetails["bal"].Value<decimal>();
                    }

                    // A missing key becomes an empty string through the implicit string-to-JToken
                    // conversion, which avoids a null cast.
                    string header = (string)(jTransactionDetails["tpn"] ?? string.Empty);
                    JToken jToken = null;

                    // m1 to m4 are joined with newlines into one block. Each present key adds a
                    // line, even if its value is null.
                    string line1 = (string)(jTransactionDetails["m1"] ?? string.Empty);     // m1
                    jToken = jTransactionDetails["m2"];                                     // m2
                    if (jToken != null)
                    {
                        line1 += Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }

                    jToken = jTransactionDetails["m3"];                                     // m3
                    if (jToken != null)
                    {
                        line1 += Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }

                    jToken = jTransactionDetails["m4"];                                     // m4
                    if (jToken != null)
                    {
                        line1 += Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }



                    // w1 to w4 are joined the same way into a second block.
                    string line2 = (string)(jTransactionDetails["w1"] ?? string.Empty);     // w1
                    jToken = jTransactionDetails["w2"];                                     // w2
                    if (jToken != null)
                    {
                        line2 = line2 + Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }

                    jToken = jTransactionDetails["w3"];                                     // w3
                    if (jToken != null)
                    {
                        line2 = line2 + Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }

                    jToken = jTransactionDetails["w4"];                                     // w4
                    if (jToken != null)
                    {
                        line2 = line2 + Environment.NewLine + (jToken.ToObject<string>() ?? string.Empty);
                    }

                    string line3 = (string)(jTransactionDetails["aw"] ?? string.Empty);    // aw
                    string line4 = (string)(jTransactionDetails["am"] ?? string.Empty);    // am

                    string memo = "";

                    string title = "";

                    string description = "";

                    // t1 to t4 are concatenated with no separator and trimmed afterwards, so any
                    // spacing between parts must come from the data.
                    jToken = jTransactionDetails["t1"];                                     // t1
                    if (jToken != null)
                    {
                        description = description + (jToken.ToObject<string>() ?? string.Empty);
                    }
                    jToken = jTransactionDetails["t2"];                                     // t2
                    if (jToken != null)
                    {
                        description = description + (jToken.ToObject<string>() ?? string.Empty);
                    }
                    jToken = jTransactionDetails["t3"];                                     // t3
                    if (jToken != null)
                    {
                        description = description + (jToken.ToObject<string>() ?? string.Empty);
                    }
                    jToken = jTransactionDetails["t4"];                                     // t4
                    if (jToken != null)
                    {
                        description = description + (jToken.ToObject<string>() ?? string.Empty);
                    }
                    description = description.Trim();
                    string result = "";
                    // The sign chooses which blocks apply. Debits take "am" as memo and the m
                    // block as title. Credits and zero amounts take "aw" and the w block.
                    if (amount < 0)
                    {
                        memo = line4;
                        if (!string.IsNullOrEmpty(line1))
                        {
                            title = line1;
                        }
                    }
                    else
                    {
                        memo = line3;
                        if (!string.IsNullOrEmpty(line2))
                        {
                            title = line2;
                        }
                    }
                    if (!string.IsNullOrEmpty(title))
                    {
                        result = result + title;
                    }
                    if (!string.IsNullOrEmpty(memo))
                    {
                        result = result + Environment.NewLine + memo;
                    }
                    if (!string.IsNullOrEmpty(description))
                    {
                        result = result + Environment.NewLine + description;
                    }
                    // The trim removes the leading newline left when there is no title. For
                    // example, title "A", no memo and description "foo bar" give "A\nfoo bar".
                    result = result.Trim();

                    transaction = new ITransaction.TransactionBase(id, requsted, executed, amount, balance, header, result, title, description, memo);
                }
                else
                {

                    // Every path in this branch returns null. Type names containing the listed
                    // markers, or equal to "Zwrot obciążenia" ignoring case, return early; a
                    // transactioncancel flag also yields null.
                    if (jTransactionDetails["tpn"] != null)
                    {
                        if (jTransactionDetails["tpn"].Value<string>().ToUpper().Contains("BLOKADA"))
                        {
                            return null;
                        }
                        if (jTransactionDetails["tpn"].Value<string>().ToUpper().Contains("BLOKADY"))
                        {
                            return null;
                        }
                        if (jTransactionDetails["tpn"].Value<string>().ToUpper().Contains("ZABEZPIECZENIE"))
                        {
                            return null;
                        }
                        if (jTransactionDetails["tpn"].Value<string>().ToUpper().Contains("ZABEZPIECZENIA"))
                        {
                            return null;
                        }
                        if (jTransactionDetails["tpn"].Value<string>().ToUpper() == "Zwrot obciążenia".ToUpper())
                        {
                            return null;
                        }
                    }

                    if (jTransactionDetails["transactioncancel"] != null)
                    {
                        bool isTransactionCancel = jTransactionDetails["transactioncancel"].Value<string>().ToUpper() == "T";
                        return null;
                    }

                    return null;
                }

            }
            catch (Exception ex)
            {
                // Any parsing failure is reported with the raw operation JSON so the failing entry
                // can be found.
                ThrowException("Wystąpił błąd podczas dekodowania operacji:\r\n" + ex.Message + "\r\nSzczegóły operacji:\r\n" + jTransactionDetails.ToString());
            }
            // Still null if the catch block above does not throw.
            return transaction;
        }
    }
}
