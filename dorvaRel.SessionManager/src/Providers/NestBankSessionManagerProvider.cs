/*
 * Fetches one bank customer's accounts and transaction history from the bank's REST API, building
 * on the inherited session handling. A refresh opens a session if needed and pings it until the
 * session no longer needs re-establishing, then runs the delegated action. Account details come
 * from a single account-list call. Called with onlyTags true, it fills _accountsTags with each
 * account's server-side id; both history readers need that map and stop at ThrowNoAccountTag if
 * the account is not in it, so the tags call must come first. History is read page by page, with
 * one detail request per operation, and each parsed TransactionBase is raised through
 * OnTransactionProccesed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http.Headers;
using System.Xml;

using Newtonsoft.Json.Linq;

using dorvaRel;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Combines the inherited session logic with the account and history operations required by
    /// ISessionManagerAccounts and ISessionManager.
    /// </summary>
    public class NestBankSessionManagerProvider
    : NestBankSessionManager
    , ISessionManagerAccounts
    , ISessionManager
    {
        #region "Properties and fields"
        /// <summary>
        /// Maps an account number ("nrb" in the account list) to the server-side account id used in
        /// history and operation URLs. It is rebuilt only by PerformGetAccountDetailsImplementation
        /// in onlyTags mode, and writes happen under a lock on the dictionary itself. If the same
        /// nrb appears twice, Add throws, and that exception is reported through ThrowException
        /// together with the raw reply.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();
        #endregion

        #region "Constructors"
        public NestBankSessionManagerProvider()
        : base()
        {
            // Sets the inherited MinAccountHistoryDate to 1 January 2001 for every instance of
            // this provider.
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Loops until IsSessionBrokenAndNeedReEstablish accepts the ping result as healthy, then
        /// runs the requested action once. If no session can be opened, it returns without running
        /// the action.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            // pingResult keeps its previous value whenever a ping is skipped. loginResult is never
            // assigned here, so the re-establish check always receives an empty string for it.
            string pingResult = "";
            string loginResult = "";
            do
            {
                // Stops the whole refresh when a session cannot be opened. The delegated action at
                // the end is then not run.
                if ( !OpenNewSessionIfNeeded() ) return;

                // Ping session to search for first server error or exception
                if ( !_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    // Reports the in-progress status before every ping attempt, including repeated
                    // passes of the loop.
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        pingResult = PingSession();
                    }
                    catch (WebException webEx)
                    {
                        // HandleWebException returns the HTTP status through statusCode. It is
                        // initialised to OK only because it is an out argument.
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        HandleWebException(webEx, false, out statusCode);
                        // A 401 becomes the string "Unauthorized". It does not match the expected
                        // "OK", so the re-establish check can trigger another pass. Any other
                        // status rethrows the original WebException to the caller.
                        if (statusCode == HttpStatusCode.Unauthorized)
                            pingResult = "Unauthorized";
                        else throw;
                    }
                };
            }
            while ( IsSessionBrokenAndNeedReEstablish(pingResult, "OK", loginResult) );
            // Reached only after the loop condition turns false. The action runs with an empty
            // string and true.
            PerformDelegatedAction(args, "", true);
        }
        /// <summary>
        /// Extends the current session with a GET against the session-extend endpoint for
        /// _currentContextId. It returns "OK" whenever DoGET returns normally, and a WebException
        /// propagates to the caller. PerformRefreshImplementation turns a 401 into "Unauthorized".
        /// The history readers call this between pages.
        /// </summary>
        protected override string PingSession()
        {
            HttpWebRequest hRq;
            string replyStr = "";

            // The context id is placed directly into the path, so _currentContextId must already
            // be set by session setup.
            hRq = CreateGET("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/auth/session/extend");

            DoGET(hRq, out replyStr);

            string tmpStr = "OK";

            // Replaces _sessionToken only when the reply carries a Session-Token header. Otherwise
            // the previous token is kept.
            if (_lastResponseHeaders["Session-Token"] != null) _sessionToken = _lastResponseHeaders["Session-Token"];

            return tmpStr;
        }

        /// <summary>
        /// Lists the accounts of the current context. It returns DoGET's return value, which the
        /// caller parses as a JSON array of account objects.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest hRq;
            string replyStr = "";
            
            hRq = CreateGET("https://login.nestbank.pl/rest/v1/context/" + _currentContextId + "/account");

            return DoGET(hRq, out replyStr);
        }
        /// <summary>
        /// Works in two modes. With onlyTags true it only rebuilds _accountsTags and raises no
        /// events. Otherwise it builds an AccountBase for each account and raises
        /// OnAccountProcessed, for all accounts when account is null or only for the matching one.
        /// In both modes a non-null account must appear in the list.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            string replyStr = GetAccountsCall();

            bool listReceived = false;
            bool accountClaimedFound = false;

            // Keeps the untouched reply so every error message below can include the raw data.
            string replyBackup = replyStr;

            // Clears the map before filling it, so only the accounts in this reply remain as tags.
            if (onlyTags)
            {
                lock(_accountsTags)
                    _accountsTags.Clear();
            }
            try
            {
                // Expects a top-level JSON array. A parse failure or a cast failure in the loop is
                // caught below and reported together with the reply.
                JArray jAccounts = JArray.Parse(replyStr);
                for (int iter = 0; iter < jAccounts.Count; iter++)
                {
                    // Becomes true only if the array has at least one element. An empty array
                    // leaves it false and triggers the error at the end.
                    listReceived = true;
                    JObject jac = (JObject)jAccounts[iter];
                    string accountNumber = ((string)jac["nrb"]);
                    // Matches on the exact account number string. Formatting differences such as
                    // spaces would cause a miss and the not-found error below.
                    if (account != null && accountNumber == account.AccountNumber)
                    {
                        accountClaimedFound = true;
                    };
                    // In tags mode the account id is recorded and the rest of the element is
                    // ignored. No AccountBase is built and no event is raised.
                    if (onlyTags)
                    {
                        var accountTag = jac["id"].ToString();
                        lock(_accountsTags)
                            _accountsTags.Add(accountNumber, accountTag);
                        continue;
                    };
                    
                    string accountName = jac["name"].ToString();
                    // The explicit JToken casts throw if a field is missing or not numeric. That
                    // exception is caught below and the whole call fails, not just this account.
                    decimal availableFunds = (decimal)jac["availableFunds"];
                    decimal balance        = (decimal)jac["balance"];
                    // The currency is upper-cased, so a "pln" reply is stored as "PLN".
                    string currency        = ((string)jac["currency"]).ToUpper();
                    
                    AccountBase tempAccount = new AccountBase(BankInstitution, accountNumber, accountName, balance, availableFunds, currency);
                                            
                    // With a null account every account is reported; otherwise only the one whose
                    // number matches.
                    if (account == null || tempAccount.AccountNumber == account.AccountNumber)
                        OnAccountProcessed(new AccountProcessedEA(tempAccount));

                };

            
            }
            catch (Exception e)
            {
                // Wraps any failure while reading the list into a single error that carries the
                // original message and the raw reply.
                ThrowException("Błąd odczytu informacji o kontach: " + e.Message + ".\r\nDane:\r\n" + replyBackup);
            };
            
            // Runs only for a specific account. The message adds the current context id and the
            // known user contexts, to show which context was searched.
            if (!accountClaimedFound && account != null) 
                 ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + replyBackup 
                + "\r\nKonteksty:\r\n" + _currentContextId + "\r\n" + _jAUserContexts.ToString(Newtonsoft.Json.Formatting.None));

            // An empty list is reported even when account is null.
            if (!listReceived)  
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + replyBackup);

        }

        /// <summary>
        /// Adds nothing to the base defaults; it only passes the dates through.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }
        /// <summary>
        /// Always uses the v2 reader. latestTransaction is not passed on, so each call reads the
        /// full range from dateSince to dateTo.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            PerformGetAccountHistoryImplementationJSONV2(account, dateSince, dateTo);
        }

        /// <summary>
        /// Pages through the v2 history with a JSON POST per page, then fetches each operation's
        /// details with a GET and parses the pair. A page with an empty "list" ends the loop. For
        /// example, 23 operations give pages of 10, 10 and 3, then an empty page 4 stops the loop.
        /// </summary>
        private void PerformGetAccountHistoryImplementationJSONV2(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            // Precondition: PerformGetAccountDetailsImplementation must already have run with
            // onlyTags true for this account.
            if (!_accountsTags.ContainsKey(account.AccountNumber)) ThrowNoAccountTag(account);


            HttpWebRequest hRq = null;
            string JSONQuery = "";
            string replyStr  = "";
            // Pages are numbered from 1 and advanced at the bottom of the loop.
            int currentPageIter = 1;
            bool hasTransactions = false;
            
            do
            {
                hasTransactions = false;
                try
                {
                    // The template gives the body's shape. Both dates and both pagination values
                    // are overwritten just below, so the page size sent is 10.
                    JObject jOQuery = JObject.Parse("{\"dateFrom\":\"\",\"dateTo\":\"\",\"pagination\":{\"pageSize\":50,\"pageNumber\":1}}");
                    // The custom format writes day.month.year with literal dots, which matches the
                    // format ParseTransactionV2 expects when reading dates back.
                    jOQuery["dateFrom"] = dateSince.ToString("dd.MM.yyyy");
                    jOQuery["dateTo"] = dateTo.ToString("dd.MM.yyyy");
                    jOQuery["pagination"]["pageSize"] = 10;
                    jOQuery["pagination"]["pageNumber"] = currentPageIter;

                    JSONQuery = jOQuery.ToString(Newtonsoft.Json.Formatting.None);

                    // Addresses the account by its server id from _accountsTags, not by its
                    // account number.
                    hRq = CreateJsonPOST("https://api2.nestbank.pl/account-query/api/public/v2/account/" + _accountsTags[account.AccountNumber] + "/history");

                    replyStr = DoPOST(hRq, JSONQuery);
                }
                catch (WebException webEx)
                {
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    string statusDetails = HandleWebException(webEx, true, out statusCode);
                    // A strong-authentication demand is recognised by a marker string in the
                    // details returned by HandleWebException. After DisableSca the page is still
                    // reported as an error, not retried. The message mentions the cancellation
                    // flag only when the dialog was cancelled. Other web errors are rethrown
                    // unchanged.
                    if (statusDetails.Contains("authorization.user.sca.required"))
                    {
                        bool dialogCancelled = false;
                        DisableSca(ref dialogCancelled);
                        if (dialogCancelled)
                        {
                            ThrowException($"Błąd pobieranie historii operacji - wymagane silne uwierzytelnianie użytkownika. Cancellation={dialogCancelled}");
                        }
                        ThrowException("Błąd pobieranie historii operacji - wymagane silne uwierzytelnianie użytkownika.");
                    }
                    else throw;
                }
                
                // The reply must be an object with a "list" array. If it is missing, the cast
                // yields null and the Count access fails outside any handler here.
                var jso = JObject.Parse(replyStr);
                var jarr = ((JArray)jso["list"]);

                // The loop condition reads this flag, so the first empty page ends the paging.
                if (jarr.Count > 0) hasTransactions = true;
                else hasTransactions = false;

                for (int iter = 0; iter < jarr.Count; iter++)
                {
                    JObject jOT = (JObject)jarr[iter];
                    // operationNumber identifies the operation in the details URL and becomes the
                    // transaction number.
                    int transactionNr = (int)jOT["operationNumber"];

                    // HOLD_CARD_PAYMENT entries are skipped before any details request.
                    if ((string)jOT["operationType"] == "HOLD_CARD_PAYMENT") continue;

                    // Skips entries whose balanceAfterOperation key is present but explicitly JSON
                    // null. An entry without the key still goes on to parsing.
                    if (jOT["balanceAfterOperation"] != null && jOT["balanceAfterOperation"].Type == JTokenType.Null) continue;

                    // Called before each detail request that is actually made, so a page of 10
                    // reportable entries makes 10 calls.
                    SlowDown(1000);
                    try
                    {
                        string detailsStr = "";
                        try
                        {
                            hRq = CreateJsonGET(string.Format("https://api2.nestbank.pl/account-query/api/public/v1/account/{0}/operation/{1}"
                                , _accountsTags[account.AccountNumber], transactionNr));
                            detailsStr = DoGET(hRq);                        
                        }
                        catch (WebException webEx)
                        {
                            HttpStatusCode statusCode = HttpStatusCode.OK;
                            string statusDetails = HandleWebException(webEx, true, out statusCode);
                            if (statusDetails.Contains("authorization.user.sca.required"))
                            {
                                bool dialogCancelled = false;
                                DisableSca(ref dialogCancelled);
                                if (dialogCancelled)
                                {
                                    ThrowException($"Błąd pobieranie szczegółów operacji - wymagane silne uwierzytelnianie użytkownika. Cancellation={dialogCancelled}");
                                }
                                ThrowException("Błąd pobieranie szczegółów operacji - wymagane silne uwierzytelnianie użytkownika.");
                            }
                            else throw;
                        }

                        var jODetails = JObject.Parse(detailsStr);
                        TransactionBase tB = ParseTransactionV2(jOT, jODetails);

                        if (tB != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, tB), null);
                        }
                    }
                    catch (WebException webEx)
                    {
                        // Catches WebExceptions that escape the inner handler and reports them
                        // with the page and the zero-based element index. For example, the third
                        // entry on page 2 appears as str.:2, el.:2.
                        ThrowException($"Błąd podczas pobierania szczegółów transakcji (str.:{currentPageIter}, el.:{iter} z 10):\r\n" + webEx.Message
                            + "\r\nDane:\r\n"
                            + jOT.ToString(Newtonsoft.Json.Formatting.None)
                            );
                    };

                };
                currentPageIter += 1;
                // Extends the session and refreshes _sessionToken after every page, including the
                // final empty one.
                PingSession();
            } while (hasTransactions);
        }

        /// <summary>
        /// Builds a TransactionBase from a v2 list entry (jOT) and its details object (jOTDetails).
        /// Any failure is reported with both JSON objects, and the method then returns null, which
        /// the caller skips.
        /// </summary>
        private ITransaction.TransactionBase ParseTransactionV2(JObject jOT, JObject jOTDetails)
        {
            const string FMT = "dd.MM.yyyy";

            try
            {
                int iNumber                 = (int)jOT["operationNumber"];
                string transactionNr        = iNumber.ToString();

                // Compared case-insensitively through ToUpper. A missing operationSide throws here
                // and ends in the catch block.
                bool coBook = (((string)jOT["operationSide"]).ToUpper() == "CREDIT");

                string name         = "";
                string address      = "";
                string titleDetail  = "";
                string accountNumber = "";

                // For a credit the counterparty is the debtor. For anything else it is the
                // creditor, and the amount is negated below.
                if (coBook)
                {
                    // A debtor that is absent or explicitly null leaves name, address and account
                    // number empty.
                    if (jOTDetails["debtor"] != null && jOTDetails["debtor"].Type != JTokenType.Null)
                    {
                        if (jOTDetails["debtor"]["name"] != null)
                        {
                            // Newlines inside a field are replaced with spaces, so each field
                            // fills exactly one line of transactionDetails.
                            name = ((string)jOTDetails["debtor"]["name"]
                                    ?? "").Replace("\n", " ");
                        };
                        if (jOTDetails["debtor"]["address"] != null)
                        {
                            address = ((string)jOTDetails["debtor"]["address"]
                                            ?? "").Replace("\n", " ");
                        };
                        if (jOTDetails["debtor"]["accountNumber"] != null)
                        {
                            accountNumber = (string)jOTDetails["debtor"]["accountNumber"] ?? "";
                        };
                    };
                }
                else
                {
                    if (jOTDetails["creditor"] != null && jOTDetails["creditor"].Type != JTokenType.Null)
                    {
                        if (jOTDetails["creditor"]["name"] != null)
                        {
                            name = ((string)jOTDetails["creditor"]["name"]
                                            ?? "").Replace("\n", " ");
                        };
                        if (jOTDetails["creditor"]["address"] != null)
                        {
                            address = ((string)jOTDetails["creditor"]["address"]
                                            ?? "").Replace("\n", " ");
                        };
                        if (jOTDetails["creditor"]["accountNumber"] != null)
                        {
                            accountNumber = (string)jOTDetails["creditor"]["accountNumber"] ?? "";
                        };
                    };
                };

                // In v2 the title comes from the details object, not from the list entry.
                if (jOTDetails["title"] != null)
                {
                    titleDetail = (string)jOTDetails["title"] ?? "";
                };

                // Joins the non-empty parts with Environment.NewLine, and Trim drops the leading
                // separator when the name is empty. For example, an empty name, address "A" and
                // title "T" give "A", a newline, then "T".
                string transactionDetails = "";
                if ( !String.IsNullOrEmpty(name) )          transactionDetails += name;
                if ( !String.IsNullOrEmpty(address) )       transactionDetails += Environment.NewLine + address;
                if ( !String.IsNullOrEmpty(accountNumber) ) transactionDetails += Environment.NewLine + accountNumber;
                if ( !String.IsNullOrEmpty(titleDetail) )   transactionDetails += Environment.NewLine + titleDetail;
                transactionDetails = transactionDetails.Trim();

                decimal amount          = (decimal)jOT["amount"];
                // A debit is negated, so a reply amount of 25.00 on a debit operation is stored as
                // -25.00.
                if (!coBook) amount = -amount;
                decimal balance         = (decimal)jOT["balanceAfterOperation"];
                // operationDate becomes the transaction date and transactionDate becomes the value
                // date. Both must match dd.MM.yyyy exactly under the invariant culture, and .Date
                // drops the time.
                var transactionDate     = (DateTime.ParseExact(((string)jOT["operationDate"])
                                            , FMT, CultureInfo.InvariantCulture)).Date;
                var valueDate           = (DateTime.ParseExact(((string)jOT["transactionDate"])
                                            , FMT, CultureInfo.InvariantCulture)).Date;
                // The operation type is translated into a display label, with a missing type
                // treated as an empty string.
                string paymentTitle     = DecodeTransactionType((string)jOT["operationType"] ?? "");

                return new TransactionBase(transactionNr, transactionDate, valueDate, amount, balance, paymentTitle
                , transactionDetails, name, titleDetail, accountNumber);
            }
            catch (Exception e)
            {
                ThrowException("Wystąpił błąd podczas odczytywania informacji o transakcji:\r\n" + e.Message
                    + "\r\nDane:\r\n"
                    + jOT.ToString() + "\r\n" + jOTDetails.ToString()
                    );
                // Reached only if ThrowException returns. The null result tells the caller to
                // raise no event.
                return null;
            };

        }

        /// <summary>
        /// The older reader against the v1 context REST paths. It uses query-string GETs instead of
        /// a JSON POST, reads the operation "id" and parses with ParseTransaction. It pages in the
        /// same way as the v2 reader and stops on the first empty "list".
        /// </summary>
        private void PerformGetAccountHistoryImplementationJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            if (!_accountsTags.ContainsKey(account.AccountNumber)) ThrowNoAccountTag(account);


            HttpWebRequest hRq = null;
            string replyStr = "";
            int currentPageIter = 1;
            bool hasTransactions = false;
            
            do
            {
                hasTransactions = false;
                try
                {
                    // Sends pageSize 10, the current page, both dates as dd.MM.yyyy and
                    // isPSD2=false, all in the query string.
                    hRq = CreateJsonGET(string.Format("https://login.nestbank.pl/rest/v1/context/{0}/account/{1}/history?pageSize={2}&pageNumber={3}&dateFrom={4}&dateTo={5}&isPSD2=false"
                        , _currentContextId, _accountsTags[account.AccountNumber], 10, currentPageIter, dateSince.ToString("dd.MM.yyyy"), dateTo.ToString("dd.MM.yyyy")));

                    replyStr = DoGET(hRq);
                }
                catch (WebException webEx)
                {
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    // On a strong-authentication demand, DisableSca is called. Unless it reports
                    // cancellation, the same request is rebuilt and sent once more. A WebException
                    // from that retry leaves this method.
                    if (HandleWebException(webEx, true, out statusCode).Contains("authorization.user.sca.required"))
                    {
                        bool dialogCancelled = false;
                        DisableSca(ref dialogCancelled);
                        if (dialogCancelled)
                        {
                            ThrowException($"Błąd pobieranie historii operacji - wymagane silne uwierzytelnianie użytkownika. Cancellation={dialogCancelled}");
                        }
                        hRq = CreateJsonGET(string.Format("https://login.nestbank.pl/rest/v1/context/{0}/account/{1}/history?pageSize={2}&pageNumber={3}&dateFrom={4}&dateTo={5}&isPSD2=false"
                            , _currentContextId, _accountsTags[account.AccountNumber], 10, currentPageIter, dateSince.ToString("dd.MM.yyyy"), dateTo.ToString("dd.MM.yyyy")));

                        replyStr = DoGET(hRq);
                    }
                    else throw;
                }
                
                var jarr = ((JArray)JObject.Parse(replyStr)["list"]);

                if (jarr.Count > 0) hasTransactions = true;
                else hasTransactions = false;

                for (int iter = 0; iter < jarr.Count; iter++)
                {
                    JObject jOT = (JObject)jarr[iter];
                    // v1 entries are identified by "id", which is also used in the operation
                    // details URL.
                    int transactionNr = (int)jOT["id"];

                    SlowDown(1000);
                    try
                    {
                        string detailsStr = "";
                        try
                        {
                            hRq = CreateJsonGET(string.Format("https://login.nestbank.pl/rest/v1/context/{0}/account/{1}/operation/{2}"
                                , _currentContextId, _accountsTags[account.AccountNumber], transactionNr));
                            detailsStr = DoGET(hRq);                        
                        }
                        catch (WebException webEx)
                        {
                            HttpStatusCode statusCode = HttpStatusCode.OK;
                            // Same retry-once rule as for the page request. A failure of the
                            // retried request is caught by the outer WebException handler and
                            // reported with the page and the element index.
                            if (HandleWebException(webEx, true, out statusCode).Contains("authorization.user.sca.required"))
                            {
                                bool dialogCancelled = false;
                                DisableSca(ref dialogCancelled);
                                if (dialogCancelled)
                                {
                                    ThrowException($"Błąd pobieranie szczegółów operacji - wymagane silne uwierzytelnianie użytkownika. Cancellation={dialogCancelled}");
                                }
                                hRq = CreateJsonGET(string.Format("https://login.nestbank.pl/rest/v1/context/{0}/account/{1}/operation/{2}"
                                    , _currentContextId, _accountsTags[account.AccountNumber], transactionNr));
                                detailsStr = DoGET(hRq);
                            }
                            else throw;
                        }

                        var jODetails = JObject.Parse(detailsStr);
                        TransactionBase tB = ParseTransaction(jOT, jODetails);

                        if (tB != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, tB), null);
                        }
                    }
                    catch (WebException webEx)
                    {
                        ThrowException($"Błąd podczas pobierania szczegółów transakcji (str.:{currentPageIter}, el.:{iter} z 10):\r\n" + webEx.Message
                            + "\r\nDane:\r\n"
                            + jOT.ToString(Newtonsoft.Json.Formatting.None)
                            );
                    };

                };
                currentPageIter += 1;
                PingSession();
            } while (hasTransactions);
        }

        /// <summary>
        /// Builds a TransactionBase from a v1 list entry and its details. It uses flat sender and
        /// recipient fields in place of nested debtor and creditor objects, takes the title from
        /// the list entry, and converts the dates with JToken casts, not exact parsing.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jTransaction, JObject jODetails)
        {
            try
            {
                // "side" decides the direction in the same way as operationSide does in v2. A
                // missing value throws and is reported below.
                bool coBook = (((string)jTransaction["side"]).ToUpper() == "CREDIT");

                string name = "";
                string address = "";
                string titleDetail = "";
                string accountNumber = "";

                // For credits the counterparty fields come from the sender; for debits from the
                // recipient.
                if (coBook)
                {
                    if (jODetails["senderName"] != null)
                    {
                        name = ((string)jODetails["senderName"]
                                ?? "").Replace("\n", " ");
                    };
                    if (jODetails["senderAddress"] != null)
                    {
                        address = ((string)jODetails["senderAddress"]
                                        ?? "").Replace("\n", " ");
                    };
                    if (jODetails["senderAccountNumber"] != null)
                    {
                        accountNumber = (string)jODetails["senderAccountNumber"] ?? "";
                    };
                }
                else
                {
                    if (jODetails["recipientName"] != null)
                    {
                        name = ((string)jODetails["recipientName"]
                                        ?? "").Replace("\n", " ");
                    };
                    if (jODetails["recipientAddress"] != null)
                    {
                        address = ((string)jODetails["recipientAddress"]
                                        ?? "").Replace("\n", " ");
                    };
                    if (jODetails["recipientAccountNumber"] != null)
                    {
                        accountNumber = (string)jODetails["recipientAccountNumber"] ?? "";
                    };
                };

                // Unlike v2, the title is read from the list entry, not from the details object.
                if (jTransaction["title"] != null)
                {
                    titleDetail = (string)jTransaction["title"] ?? "";
                };
                
                if (jODetails["spData"] != null)
                {
                    if (jODetails["spData"]["invoiceNumber"]?.Value<string>() != null)
                    {
                        string temp = jODetails["spData"]["invoiceNumber"]?.Value<string>();
                    };
                    if (jODetails["spData"]["nip"]?.Value<string>() != null)
                    {
                        string temp = jODetails["spData"]["nip"]?.Value<string>();
                    };
                    if (jODetails["spData"]["vatAmount"]?.Value<decimal>() != null)
                    {
                        decimal temp = jODetails["spData"]["vatAmount"]?.Value<decimal>() ?? 0;
                    }
                }

                // Same joining and trimming as in ParseTransactionV2.
                string transactionDetails = "";
                if ( !String.IsNullOrEmpty(name) )          transactionDetails += name;
                if ( !String.IsNullOrEmpty(address) )       transactionDetails += Environment.NewLine + address;
                if ( !String.IsNullOrEmpty(accountNumber) ) transactionDetails += Environment.NewLine + accountNumber;
                if ( !String.IsNullOrEmpty(titleDetail) )   transactionDetails += Environment.NewLine + titleDetail;
                transactionDetails = transactionDetails.Trim();

                
                // Debit amounts are negated, as in the v2 parser.
                decimal amount = (decimal)jTransaction["amount"];
                if (!coBook) amount = -amount;

                decimal balance = (decimal)jTransaction["balanceAfterOperation"];

                string paymentTitle = DecodeTransactionType((string)jTransaction["type"] ?? "");

                // The transaction number is the "id" token as text. The explicit DateTime casts
                // throw when the tokens cannot be converted, which lands in the catch block below.
                return new TransactionBase(jTransaction["id"].ToString()
                , (DateTime)jTransaction["operationDate"], (DateTime)jTransaction["date"]
                , amount, balance, paymentTitle, transactionDetails, name, titleDetail, accountNumber);
            }
            catch (Exception e)
            {
                // Only the list entry is included in this error message, not the details object.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + e.Message
                    + "\r\nDane:\r\n"
                    + jTransaction.ToString()
                    );
                return null;
            };
            
        }

        /// <summary>
        /// Translates known operation types into display labels. "OTHER" and any unknown code,
        /// including an empty string, are returned unchanged.
        /// </summary>
        private string DecodeTransactionType(string transactionType) {
            switch (transactionType) {
                case "INCOMING_TRANSFER":
                    return "Przelewy przychodzące";
                case "OUTGOING_TRANSFER":
                    return "Przelewy wychodzące";
                case "INTEREST":
                    return "Naliczanie odsetek";
                case "OTHER":
                    return "OTHER";
                default:
                    return transactionType;
            }
        }
        #endregion
    }
}
