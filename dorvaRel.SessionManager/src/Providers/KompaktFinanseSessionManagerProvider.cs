/*
 * Keeps a banking web session alive, lists the user's accounts, and streams account history into
 * the import pipeline through OnAccountProcessed and OnTransactionProccesed events. Accounts come
 * from one JSON list call, plus a card list when the configuration asks for credit cards. History
 * takes one of two paths, chosen by the ImportMode setting. The JSON path pages through history
 * endpoints and fetches details for each transaction. The HTML path pages through a rendered
 * transaction list and matches each detail page against a chain of regular-expression templates.
 * Both paths build requests with the base class helpers, read settings from
 * GetSessionManagerProviderConfiguration and report failures through ThrowException.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Adds the account and history operations to KompaktFinanseSessionManager and exposes them
    /// through ISessionManagerAccounts. The only per-instance state of its own is the query-value
    /// counter and the random generator that seeds it.
    /// </summary>
    public class KompaktFinanseSessionManagerProvider : KompaktFinanseSessionManager, ISessionManagerAccounts
    {
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();
        /// <summary>
        /// Last value handed out by GetRRandomValue. Zero means no value has been produced yet, so
        /// the next call seeds it from _random instead of incrementing it.
        /// </summary>
        private int _rValue = 0;
        /// <summary>
        /// Used only to seed _rValue, which happens while _rValue is still zero.
        /// </summary>
        private Random _random = new Random();

        /// <summary>
        /// Sets the earliest history date the base class may use. SetAccountHistoryDefaultDates
        /// below relies on the base class for the rest of its date defaults.
        /// </summary>
        public KompaktFinanseSessionManagerProvider()
        {
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }

        /// <summary>
        /// Resets the tab id and anti-forgery token held in base-class fields to empty strings
        /// whenever the session token is cleared.
        /// </summary>
        protected override void ClearSessionToken()
        {
            _ajaxTabId = "";
            _antiForgeryToken = "";
        }

        /// <summary>
        /// Sends the keep-alive request and repeats the whole cycle, including opening a new
        /// session if needed, for as long as IsSessionBrokenAndNeedReEstablish judges the result to
        /// mean a broken session. It runs the action carried by args only once that loop ends
        /// normally.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest request = null;
            var errorMessage = "";
            string sResult = "";

            do
            {
                // When no session can be opened, the refresh ends here and the delegated action in
                // args is never run.
                if (!OpenNewSessionIfNeeded())
                    return;
                // Once authorization has failed or a critical exception has been recorded, no
                // request is sent. sResult then keeps its previous value, empty on the first pass,
                // for the loop test below.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
                    try
                    {

                        // The keep-alive endpoint is posted with an empty body. Its response text
                        // is what the loop compares against the expected "success".
                        request = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonSessionKeepAlive");
                        try {
                            sResult = DoPOST(request, string.Empty);
                        }
                        catch (WebException)
                        {
                            // Closing the connection group drops the pooled connections behind
                            // this request before the error propagates, so the next attempt does
                            // not reuse a connection that just failed.
                            request.ServicePoint.CloseConnectionGroup(request.ConnectionGroupName);
                            throw;
                        }
                    }
                    catch (WebException webEx)
                    {
                        HttpStatusCode hsc = HttpStatusCode.OK;
                        // HandleWebException reports the HTTP status through hsc. hsc starts as
                        // OK, so a case it leaves unchanged falls into the rethrow branch below.
                        HandleWebException(webEx, false, out hsc);
                        if (hsc == HttpStatusCode.Unauthorized)
                        {
                            // 401 and 520 are turned into marker strings instead of errors, so
                            // that IsSessionBrokenAndNeedReEstablish can see them and decide
                            // whether to rebuild the session and try again. Any other status is
                            // rethrown to the caller.
                            sResult = "Unauthorized";
                        }
                        else if (hsc == (HttpStatusCode)520)
                        {
                            sResult = "520";
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(sResult, "success", errorMessage));
            // Reached only after the loop condition reports the session as usable. The empty
            // string is passed on as the second argument of PerformDelegatedAction.
            PerformDelegatedAction(args, "");
        }


        #region Get Accounts

        /// <summary>
        /// Posts to the accounts list endpoint with a Referer pointing at the accounts view and
        /// returns the raw JSON text that PerformGetAccountDetailsImplementation parses.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest request = null;
            var errorMessage = "";
            var httpStatusCode = "";
            request = CreateJsonPOST(GetBaseURL() + "/Accounts/Accounts/List");
            request.Referer = GetBaseURL() + "#/accounts";
            // errorMessage is still empty here and goes in as the POST body. The status code
            // returned through httpStatusCode is not used.
            return DoPOST(request, errorMessage, out httpStatusCode);
        }

        /// <summary>
        /// Fetches the card list with a GET to a fixed absolute address instead of one built from
        /// GetBaseURL(). The request is prepared by CreateXMLHttpRequest, and the final address
        /// reported through responseUri is discarded.
        /// </summary>
        private string GetCreditCardsCall()
        {
            HttpWebRequest request = null;
            var responseUri = "";

            // Get cards
            request = CreateJsonGET(
                "https://online.kompaktfinanse.pl/api/cards/ib/v2/Cards/GetCardList");
            CreateXMLHttpRequest(request, "", false);
            request.Referer = "https://online.kompaktfinanse.pl/cards2";
            return DoGET(request, out responseUri);
        }

        /// <summary>
        /// Lists every account of the user and reports each one through OnAccountProcessed. When a
        /// is given, only the matching account is reported, and the method throws if that account
        /// is absent. With onlyTags set, nothing is reported and the call only checks presence. Raw
        /// responses are collected in errorMessage, so the exception text carries the data the
        /// decision was based on.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            var accountFound = false;
            var foundAny = false;

            var errorMessage = "";
            string accountsJSONResponse = "";
            string cardsJSONResponse = "";

            string accountType = "";
            // The optional AccountType setting decides below whether card accounts are fetched in
            // addition to the bank accounts.
            var ticketObject = this.GetSessionManagerProviderConfiguration();
            if (ticketObject != null && ticketObject["AccountType"] != null)
            {
                accountType = ticketObject["AccountType"].Value<string>();
            }
            
            accountsJSONResponse = GetAccountsCall();
            errorMessage += accountsJSONResponse;
            // Each of the three lists under properties may be missing or not an array. The as-cast
            // then yields null, and that list is skipped when the arrays are merged.
            Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(accountsJSONResponse);
            
            Newtonsoft.Json.Linq.JArray accounts = o["properties"]["CurrentAccountsList"] as JArray;
            Newtonsoft.Json.Linq.JArray accountsSaving = o["properties"]["SavingAccountsList"] as JArray;
            Newtonsoft.Json.Linq.JArray accountsVat = o["properties"]["VatAccountsList"] as JArray;
            Newtonsoft.Json.Linq.JArray accountsCards = new JArray();

            // Card accounts are fetched only when AccountType equals "CreditCard" exactly, with
            // case significant. Otherwise accountsCards stays an empty array and adds nothing.
            if(accountType == "CreditCard")
            {
                cardsJSONResponse = GetCreditCardsCall();
                errorMessage += cardsJSONResponse;
                Newtonsoft.Json.Linq.JObject jCards = Newtonsoft.Json.Linq.JObject.Parse(cardsJSONResponse);
                accountsCards = jCards["creditCards"] as JArray;
            }
            // The lists are merged in a fixed order: current, savings, VAT, cards. Each step
            // builds a new JArray from the previous result and the next list, so reported accounts
            // keep that order.
            JArray allAccounts = new JArray();
            if (accounts != null) allAccounts = new JArray(allAccounts.Union(accounts));
            if (accountsSaving != null) allAccounts = new JArray(allAccounts.Union(accountsSaving));
            if (accountsVat != null) allAccounts = new JArray(allAccounts.Union(accountsVat));
            if (accountsCards != null) allAccounts = new JArray(allAccounts.Union(accountsCards));
            for (int i = 0; i < allAccounts.Count; i++)
            {
                // foundAny becomes true as soon as any entry exists, whether or not it matches a.
                // So the "no accounts at all" error fires only for a truly empty result.
                foundAny = true;
                var acc = allAccounts[i];
                string accountNumber = "";
                // Bank accounts carry their identifier in cID. Card entries have none and are
                // keyed by their card number, trimmed and passed through RemoveSpaces. A missing
                // card number gives an empty key.
                if(acc["cID"] != null)
                {
                    accountNumber = acc["cID"].ToString();
                }
                else
                {
                    accountNumber = (((acc["cardNumber"]?.Value<string>()) ?? "").Trim()).RemoveSpaces();
                }
                // The match is an exact, case-sensitive string comparison with the stored account
                // number, so the stored form must equal cID or the processed card number.
                if (a != null && accountNumber == a.AccountNumber)
                {
                    accountFound = true;
                }
                // With onlyTags the balance and currency fields are never read, so an entry
                // missing them cannot fail in that mode.
                if (!onlyTags)
                {
                    var accountNumberFormated = "";
                    decimal balance = 0.0M;
                    decimal available = 0.0M;
                    string currency = "";
                    // Card entries use the card limit as balance, the available limit as the
                    // available amount, and the contract currency. Bank entries use the booked
                    // balance, the available balance and the account currency. In both cases the
                    // currency is trimmed and upper-cased, e.g. " pln " becomes "PLN".
                    if(acc["cardNumber"] != null)
                    {
                        accountNumberFormated = acc["cardNumber"].ToString().RemoveSpaces();
                        balance = acc["cardLimit"].Value<decimal>();
                        available = acc["cardAvailableLimit"].Value<decimal>();
                        currency = acc["currencyContract"].ToString().Trim().ToUpper();
                    }
                    else
                    {
                        accountNumberFormated = acc["cAccountNumberForDisp"].ToString().RemoveSpaces();
                        balance = acc["mBalance"].Value<decimal>();
                        available = acc["mAvailableBalance"].Value<decimal>();
                        currency = acc["cCurrency"].ToString().Trim().ToUpper();
                    }
                    var accountBase = new AccountBase(BankInstitution, accountNumber, accountNumberFormated,
                        balance, available, currency);
                    // With no account requested, every entry is reported. Otherwise only the entry
                    // whose number equals a.AccountNumber is reported.
                    if (a == null || accountBase.AccountNumber == a.AccountNumber)
                    {
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                    }
                }
            }
            // This check runs before the empty check. When a is given and the bank returned no
            // accounts at all, the message naming that account is the one raised.
            if(!accountFound && a != null)
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\nDane:\r\n{errorMessage}");
            if (!foundAny)
                ThrowException($"Nie odnaleziono żadnych rachunków użytkownika '{UserContext}'.\r\nDane:\r\n{errorMessage}");
        }

        #endregion Get Accounts

        /// <summary>
        /// Produces the value for the "_" query parameter. The first call picks a random number
        /// from 1000000000 up to 1009999999, and each later call adds 10000000 to the previous
        /// value. For example, a first value of 1000500000 is followed by 1010500000 and then
        /// 1020500000, so successive requests on one instance never repeat a value.
        /// </summary>
        private int GetRRandomValue()
        {
            if (_rValue == 0)
                _rValue = _random.Next(1000000000, 1010000000);
            else
                _rValue += 10000000;
            return _rValue;
        }

        /// <summary>
        /// Fetches the HTML history page whose product list PerformGetAccountHistoryVenezia
        /// searches to find the product id for the account.
        /// </summary>
        private string GetAccountHistoryFilterOptions()
        {
            string url = GetBaseURL() + "/Pfm/TransactionHistory?_=" + GetRRandomValue();
            var request = CreateJsonGET(url);
            return DoGET(request);
        }

        /// <summary>
        /// Adjusts the requested history range in three steps. It first extends the end past today
        /// on the first call. It then lets the base class fill its defaults. Finally it keeps the
        /// start no later than today and the whole range no longer than five calendar years.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            // DateTime.MaxValue for dateTo marks the first call. The end is then set six days past
            // today before the base class applies its own defaults.
            if (dateTo == DateTime.MaxValue)
            {
                //first call
                dateTo = DateTime.Today.AddDays(6);
            }
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

            // A start date in the future is pulled back to today, so the range never begins after
            // the current day.
            if (dateSince > DateTime.Today)
            {
                dateSince = DateTime.Today;
            }
            var days = (dateTo - dateSince).Days;

            // maxDays is the length of the five calendar years ending at dateTo. That is 1826 or
            // 1827 days, depending on how many leap days fall inside, so the cap follows the
            // calendar rather than a fixed count.
            var maxDays = (dateTo - dateTo.AddYears(-5)).Days;
            if (days > maxDays)
            {
                // A longer range keeps dateTo and moves dateSince forward. For example, a 2000-day
                // request with maxDays of 1826 ends up starting 1826 days before dateTo.
                dateSince = dateTo.AddDays(-1 * maxDays);
            }
        }

        /// <summary>
        /// Picks the history path from the ImportMode setting, compared case-insensitively.
        /// "Venezia" selects the HTML path. "JSON", any other value or no setting at all selects
        /// the JSON path. latestTransaction is not passed on to either path.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince,
            DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            var importMode = "";

            var ticketObject = this.GetSessionManagerProviderConfiguration();
            if (ticketObject != null && ticketObject["ImportMode"] != null)
            {
                importMode = ticketObject["ImportMode"].Value<string>();
            }
            if (importMode.ToUpper() == "Venezia".ToUpper())
            {
                PerformGetAccountHistoryVenezia(account, dateSince, dateTo);
            }
            else if (importMode.ToUpper() == "JSON".ToUpper())
            {
                PerformGetAccountHistoryJSON(account, dateSince, dateTo);
            }
            else
            {
                PerformGetAccountHistoryJSON(account, dateSince, dateTo);
            }
            

            return;
        }
        /// <summary>
        /// Groups a 26-digit run as 2 digits followed by six groups of 4. For example,
        /// "12345678901234567890123456" becomes "12 3456 7890 1234 5678 9012 3456". A string
        /// without 26 consecutive digits comes back unchanged.
        /// </summary>
        private static string GetAccountNumberFormatted(string accountNumber)
        {
            string phoneFormula = @"(\d{2})(\d{4})(\d{4})(\d{4})(\d{4})(\d{4})(\d{4})";
            string phoneReplacement = "$1 $2 $3 $4 $5 $6 $7";
            return Regex.Replace(accountNumber, phoneFormula, phoneReplacement);
        }
        /// <summary>
        /// Reads history through the JSON endpoints in a fixed order. It first primes the history
        /// view. It then looks the account up among host products and PFM products and picks one
        /// query URL. Finally it pages through the operations, fetching details for every entry and
        /// raising OnTransactionProccesed for each parsed transaction.
        /// </summary>
        private void PerformGetAccountHistoryJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;
            JObject o = null;
            // Only account numbers whose length is not 16 first post the grouped account number to
            // GetAccountHistory. 16-character numbers go straight to the history-mode request. The
            // response of this post is discarded.
            if(account.AccountNumber.Length != 16)
            {
                request = CreateJsonPOST(GetBaseURL() + "/Accounts/Accounts/GetAccountHistory");
                DoPOST(request, "{\"senderAccount\":\"" + GetAccountNumberFormatted(account.AccountNumber) + "\"}");
            }
            // The history-mode and host-data requests run before the PFM data request. The
            // history-mode response is not read, while the host and PFM responses are parsed for
            // product ids.
            request = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetHistoryModeInfo?shouldOverWriteFilters=true");
            DoGET(request);
            request = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetHostInitialData");
            o = JObject.Parse(DoGET(request));
            // hostProductId is the contractAlias of the host product whose contractNumber equals
            // the account number. SingleOrDefault gives null when no product matches and throws
            // when more than one does.
            var hostProductId = o["hostProducts"].Value<JArray>().Where(w => ((JObject)w)["contractNumber"].Value<string>() == account.AccountNumber).Select(s => ((JObject)s)["contractAlias"].Value<string>()).SingleOrDefault();
            request = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetPfmInitialData?shouldOverWriteFilters=true&transactionTypes=");
            o = JObject.Parse(DoGET(request));
            var pfm = o["pfmProducts"].Value<JArray>();
            // productId must match both number and currency, and a null contractCurrency counts as
            // "PLN". For example, a EUR account does not match a product whose currency is null,
            // while a PLN account does.
            var productId = pfm.Where(w => ((JObject)w)["contractNumber"].Value<string>() == account.AccountNumber && (((JObject)w)["contractCurrency"].Value<string>()??"PLN") == account.AccountCurrency).Select(s => ((JObject)s)["id"].Value<string>()).SingleOrDefault();
            
            // Fails only when neither lookup found anything. The message includes the PFM product
            // list so the available contract numbers and currencies can be inspected.
            if (string.IsNullOrEmpty(productId) && string.IsNullOrEmpty(hostProductId))
            {
                ThrowException($"Nie odnaleziono rachunku '{account.AccountNumber}' w walucie {account.AccountCurrency} w filtrze hostProducts\\pfmProducts.\r\nDane:\r\n{pfm.ToString(Formatting.None)}");
            }
            var couldKeepLoading = false;

            string nextPageUrl = "";

            // A PFM product id takes priority, and the host-products endpoint is used only when
            // productId is empty. Both URLs send dateSince and dateTo as local midnight converted
            // to UTC in round-trip ("o") format, so the value depends on the machine's time zone.
            // In UTC+2, for example, it is 22:00 UTC of the previous day.
            if (!string.IsNullOrEmpty(productId))
            {
                nextPageUrl = $"Pfm/HistoryApi/GetOperationsPfm?" +
                $"productIds={productId}&amountFrom=null&amountTo=null&" +
                $"useAbsoluteSearch=false&currency=&categories=&operationTypes=&searchText=&" +
                $"dateFrom={dateSince.Date.ToUniversalTime().ToString("o")}&" +
                $"dateTo={dateTo.Date.ToUniversalTime().ToString("o")}&" +
                $"standingOrderId=&showDebitTransactionTypes=false&showCreditTransactionTypes=false&" +
                $"showIrrelevantTransactions=true&showSavingsAndInvestments=true&" +
                $"saveShowIrrelevantTransactions=false&saveShowSavingsAndInvestments=false&" +
                $"selectedSuggestionId=&selectedSuggestionType=&" +
                $"showUncategorizedTransactions=false&debitCardNumber=&showBalance=true&counterpartyAccountNumbers=&sortingOrder=ByBalance&tags=";
            }
            else
            {
                //historia hostproducts
                nextPageUrl = $"Pfm/HistoryApi/GetOperationsHost?accountNumber={this.UrlEncodeExt(hostProductId)}&amountFrom=null&amountTo=null&operationType=ALL000000&dateFrom={dateSince.Date.ToUniversalTime().ToString("o")}&dateTo={dateTo.Date.ToUniversalTime().ToString("o")}&operationTitle=&nameAndAddress=&accountFilter=&cryptedAccountNumber={this.UrlEncodeExt(hostProductId)}";
            }
            couldKeepLoading = false;
            do
            {
                couldKeepLoading = false;

                // nextPageUrl is relative, with no leading slash, and is appended to the base URL
                // after a "/". The URL each page returns for the next page is used the same way.
                request = CreateJsonGET(GetBaseURL() + "/" + nextPageUrl);
                o = JObject.Parse(DoGET(request));
                foreach (JObject jOT in o["transactions"].Value<JArray>())
                {
                    // These four values identify the operation in the details request. The account
                    // number is URL-encoded there, while the numeric values and the operation type
                    // are inserted as they are.
                    var accountNumber = jOT["accountNumber"].Value<string>();
                    var operationNumber = jOT["operationNumber"].Value<long>();
                    var operationType = jOT["operationType"].Value<string>();
                    var pfmId = jOT["pfmId"].Value<long>();
                    // SlowDownRandom is called with 250 and 500 once per transaction, before each
                    // detail request.
                    SlowDownRandom(250, 500);
                    request = CreateJsonGET(string.Format("{0}/pfm/HistoryApi/GetDetails?accountNumber={1}&operationNumber={2}&operationType={3}&pfmId={4}", GetBaseURL(), this.UrlEncodeExt(accountNumber), operationNumber, operationType, pfmId));
                    JObject jODetails = JObject.Parse(DoGET(request));
                    // Details of type "UnsettledLock" are skipped entirely: no transaction is
                    // built or reported, and the debug check below is not reached for them.
                    if (jODetails["type"].Value<string>() == "UnsettledLock")
                    {
                        continue;
                    }
                    // ParseTransactionJSON returns null only when ThrowException returns instead
                    // of throwing. Such entries are then not reported.
                    TransactionBase transaction = ParseTransactionJSON(jOT, jODetails);
                    if (transaction != null)
                    {
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                    }
                    bool isDebugMode = false;
                    string debugCondition = "";
                    // The configuration is read again for every transaction. A DebugMode key turns
                    // debug mode on whatever its value, and that value is the text searched for.
                    var ticketObjectDebug = this.GetSessionManagerProviderConfiguration();
                    if (ticketObjectDebug != null && ticketObjectDebug["DebugMode"] != null)
                    {
                        isDebugMode = true;
                        debugCondition = ticketObjectDebug["DebugMode"].Value<string>();
                    }
                    // In debug mode, the first transaction whose description contains that text,
                    // ignoring case, stops the import with an exception carrying both raw JSON
                    // objects. Earlier transactions have already been raised as events. An empty
                    // DebugMode value matches every description, so the very first transaction
                    // stops the import.
                    if (isDebugMode && transaction.TransactionDescription.ToLower().Contains(debugCondition.ToLower()))
                    {
                        ThrowException($"Komunikat diagnostyczny.\r\nDane:\r\n{jOT.ToString(Formatting.None)}\r\n{jODetails.ToString(Formatting.None)}");
                    }
                }
                // Paging ends when the page returns a null or empty nextPageUrl. Any other value
                // is requested on the next pass.
                nextPageUrl = o["nextPageUrl"].Value<string>() ?? "";
                couldKeepLoading = nextPageUrl.Length > 0;
            } while (couldKeepLoading);

        }
        /// <summary>
        /// Builds a TransactionBase from a list entry jOT and its detail object jODetails. Detail
        /// values sit under a "value" key inside jODetails["details"]. For most fields several
        /// alternative keys are checked in a fixed order, with the list entry as the last fallback.
        /// Any exception inside is passed to ThrowException together with both objects as indented
        /// JSON.
        /// </summary>
        private TransactionBase ParseTransactionJSON(JObject jOT, JObject jODetails)
        {
            try
            {
                // The operation number becomes the transaction id in its plain decimal string
                // form.
                var id = jOT["operationNumber"].Value<long>();
                var sId = id.ToString();
                var amount = jOT["amount"].Value<decimal>();
                // A balance in the list entry is preferred. The detail object is consulted only
                // when the list gives null or has no balance key.
                var balance = jOT["balance"].Value<decimal?>();
                if(balance == null)
                {
                    string mBalance = "";
                    // When both mBalance and balance detail keys exist, balance wins because it is
                    // read second.
                    if (jODetails["details"]["mBalance"] != null)
                    {
                        mBalance = jODetails["details"]["mBalance"]["value"].Value<string>(); 
                    }
                    if (jODetails["details"]["balance"] != null)
                    {
                        mBalance = jODetails["details"]["balance"]["value"].Value<string>();
                    }
                    if (!string.IsNullOrEmpty(mBalance))
                    {
                        // The last three characters are cut off before RemoveSpaces and Trim, then
                        // the rest is parsed with nfPL. For example, "1 234,56 PLN" is cut to "1
                        // 234,56 " before the spaces are removed.
                        balance = decimal.Parse(mBalance.Substring(0, mBalance.Length - 3).RemoveSpaces().Trim(), nfPL);
                    }
                    else
                    {
                        // A balance found nowhere becomes zero instead of raising an error.
                        balance = 0.0M;
                    }
                }
                // Operation date sources, in order of preference: value date, operation date, the
                // detail operationDate key, then the list entry's transactionDate.
                string operationDateJS = "";
                if (jODetails["details"]["dValueDate"] != null)
                {
                    operationDateJS = jODetails["details"]["dValueDate"]["value"].Value<string>();
                }
                else if (jODetails["details"]["dOpDate"] != null)
                {
                    operationDateJS = jODetails["details"]["dOpDate"]["value"].Value<string>();
                }
                else if (jODetails["details"]["operationDate"] != null)
                {
                    operationDateJS = jODetails["details"]["operationDate"]["value"].Value<string>();
                }
                else if (jOT["transactionDate"] != null)
                {
                    // The list-level transactionDate is a DateTime, so it is turned back into text
                    // with DateTimeToString for the common ten-character parse below.
                    operationDateJS = jOT["transactionDate"].Value<DateTime>().DateTimeToString("y-M-d", true);
                }
                // If ThrowException throws here, the catch below reports the message again with
                // both JSON objects attached.
                if(string.IsNullOrEmpty(operationDateJS))
                {
                    ThrowException("Brak daty operacji.");
                }
                // Only the first ten characters are parsed, so a value with a time part such as
                // "yyyy-MM-ddTHH:mm:ss" yields just its date. A value shorter than ten characters
                // makes Substring throw, which the catch reports.
                var operationDate = DateTime.ParseExact(operationDateJS.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);

                // Booking date sources, in order of preference: transaction date, bookingDate,
                // then processing date. If none exists, the operation date text is reused.
                string bookingDateJS = "";
                if (jODetails["details"]["dTransDate"] != null)
                {
                    bookingDateJS = jODetails["details"]["dTransDate"]["value"].Value<string>();
                }
                else if (jODetails["details"]["bookingDate"] != null)
                {
                    bookingDateJS = jODetails["details"]["bookingDate"]["value"].Value<string>();
                }
                else if (jODetails["details"]["dProcDate"] != null)
                {
                    bookingDateJS = jODetails["details"]["dProcDate"]["value"].Value<string>();
                }
                if (string.IsNullOrEmpty(bookingDateJS))
                {
                    bookingDateJS = operationDateJS; 
                }
                var bookingDate = DateTime.ParseExact(bookingDateJS.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);

                // The transaction type description comes from cDescription, then operationSort,
                // then the list entry's operationType. If none exists it stays empty.
                string description = "";
                if (jODetails["details"]["cDescription"] != null)
                {
                    description = jODetails["details"]["cDescription"]["value"].Value<string>();
                }
                else if (jODetails["details"]["operationSort"] != null)
                {
                    description = jODetails["details"]["operationSort"]["value"].Value<string>();
                }
                else if (jOT["operationType"] != null)
                {
                    description = jOT["operationType"].Value<string>();
                }

                // Zero and positive amounts count as credits and read the sender keys, while
                // negative amounts read the receiver keys. Within each group a later key overrides
                // an earlier one, so SenderName beats senderName, which beats sender.
                string partner = "";
                if (amount >= 0)
                {
                    if (jODetails["details"]["sender"] != null)
                    {
                        partner = ((jODetails["details"]["sender"]["value"].Value<string>())??"").Trim();
                    }
                    if (jODetails["details"]["senderName"] != null)
                    {
                        partner = ((jODetails["details"]["senderName"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["SenderName"] != null)
                    {
                        partner = ((jODetails["details"]["SenderName"]["value"].Value<string>()) ?? "").Trim();
                    }
                }
                else
                {
                    if (jODetails["details"]["receiver"] != null)
                    {
                        partner = ((jODetails["details"]["receiver"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["receiverName"] != null)
                    {
                        partner = ((jODetails["details"]["receiverName"]["value"].Value<string>()) ?? "").Trim();
                    }
                }
                // Shop and point-of-sale names are appended to whatever partner was found, with no
                // separator, for either direction.
                if (jODetails["details"]["eShopName"] != null)
                {
                    partner += ((jODetails["details"]["eShopName"]["value"].Value<string>()) ?? "").Trim();
                }
                if (jODetails["details"]["posName"] != null)
                {
                    partner += ((jODetails["details"]["posName"]["value"].Value<string>()) ?? "").Trim();
                }
                // Runs of two or more spaces collapse to one, e.g. "ABC   SHOP" becomes "ABC
                // SHOP". Tabs and line breaks are left alone.
                partner = Regex.Replace(partner.Trim(), "[ ]{2,}", " ");
                string accountNo = "";
                string address = "";
                // The address is line one plus the city on a new line. merchantNameAndAddress,
                // when present, replaces both.
                if (amount >= 0)
                {
                    if (jODetails["details"]["cSenderAddress1"] != null)
                    {
                        address = ((jODetails["details"]["cSenderAddress1"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["cSenderCity"] != null)
                    {
                        address += Environment.NewLine + ((jODetails["details"]["cSenderCity"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["merchantNameAndAddress"] != null)
                    {
                        address = ((jODetails["details"]["merchantNameAndAddress"]["value"].Value<string>()) ?? "").Trim();
                    }
                    address = address.Trim();

                    // For credits, the counterparty account is read from senderAccountNumber, then
                    // senderIBAN, then cSAccNo. A later key overrides an earlier one, so cSAccNo
                    // wins when present.
                    if (jODetails["details"]["senderAccountNumber"] != null)
                    {
                        accountNo = ((jODetails["details"]["senderAccountNumber"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }
                    if (jODetails["details"]["senderIBAN"] != null)
                    {
                        accountNo = ((jODetails["details"]["senderIBAN"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }
                    if (jODetails["details"]["cSAccNo"] != null)
                    {
                        accountNo = ((jODetails["details"]["cSAccNo"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }
                }
                else
                {
                    if (jODetails["details"]["cRecAddress1"] != null)
                    {
                        address = ((jODetails["details"]["cRecAddress1"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["cRecCity"] != null)
                    {
                        address += Environment.NewLine + ((jODetails["details"]["cRecCity"]["value"].Value<string>()) ?? "").Trim();
                    }
                    if (jODetails["details"]["merchantNameAndAddress"] != null)
                    {
                        address = ((jODetails["details"]["merchantNameAndAddress"]["value"].Value<string>()) ?? "").Trim();
                    }
                    address = address.Trim();

                    // For debits the same override rule applies, so zusAccountNo beats
                    // receiverIBAN, which beats receiverAccountNumber.
                    if (jODetails["details"]["receiverAccountNumber"] != null)
                    {
                        accountNo = ((jODetails["details"]["receiverAccountNumber"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }
                    if (jODetails["details"]["receiverIBAN"] != null)
                    {
                        accountNo = ((jODetails["details"]["receiverIBAN"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }
                    if (jODetails["details"]["zusAccountNo"] != null)
                    {
                        accountNo = ((jODetails["details"]["zusAccountNo"]["value"].Value<string>()) ?? "").RemoveSpaces().Trim();
                    }

                }

                // The title key beats cTitle1, which beats cTitle. A merchant name is then
                // appended after a space, even when no title was found.
                string title = "";
                if (jODetails["details"]["cTitle"] != null)
                {
                    title = jODetails["details"]["cTitle"]["value"].Value<string>();
                }
                if (jODetails["details"]["cTitle1"] != null)
                {
                    title = jODetails["details"]["cTitle1"]["value"].Value<string>();
                }
                if (jODetails["details"]["title"] != null)
                {
                    title = jODetails["details"]["title"]["value"].Value<string>();
                }
                if (jODetails["details"]["cMerchantName"] != null)
                {
                    title += " " + ((jODetails["details"]["cMerchantName"]["value"].Value<string>())??"").Trim();
                }
                // A cMerchantName key, even with an empty value, leaves title as at least a single
                // space. That blocks both fallbacks below, and the space is trimmed away
                // afterwards.
                if (string.IsNullOrEmpty(title) && jOT["description"] != null)
                {
                    title = jOT["description"].Value<string>();
                }
                if (string.IsNullOrEmpty(title))
                {
                    title = description;
                }
                title = Regex.Replace(title.Trim(), "[ ]{2,}", " ");
                // The long description joins partner, address, counterparty account and title, one
                // per line, skipping empty parts.
                string transactionDescription = "";
                if (!string.IsNullOrEmpty(partner))
                {
                    transactionDescription += partner;
                }
                if (!string.IsNullOrEmpty(address))
                {
                    transactionDescription += Environment.NewLine +  address;
                }
                if (!string.IsNullOrEmpty(accountNo))
                {
                    transactionDescription += Environment.NewLine + accountNo;
                }
                if (!string.IsNullOrEmpty(title))
                {
                    transactionDescription += Environment.NewLine + title;
                }
                // Trimming removes the leading line break left when the partner is empty, and any
                // trailing whitespace.
                transactionDescription = transactionDescription.Trim();
                // balance is never null at this point, since every branch above assigns it, so
                // .Value cannot throw here.
                return new TransactionBase(sId, operationDate, bookingDate, amount, balance.Value, description,
                    transactionDescription, partner, title, accountNo);
                }
            catch (Exception ex)
            {
                // Every failure in this method, including missing keys and parse errors, ends here
                // with both source objects attached for diagnosis.
                ThrowException($"Błąd podczas odczytywania informacji o transakcji:\r\n{ex.Message}\r\nDane:\r\n{jOT.ToString(Newtonsoft.Json.Formatting.Indented)}\r\nSzczegóły:\r\n{jODetails.ToString(Newtonsoft.Json.Formatting.Indented)}");
                // Reached only if ThrowException returns. Callers skip a null result.
                return null;
            }

        }
        /// <summary>
        /// Reads history from rendered HTML. It finds the product id for the account on the filter
        /// page, then requests ever larger page counts of the transaction list. It parses the
        /// detail page of each new id once, and stops when no "show more" marker remains or 400 ids
        /// are collected.
        /// </summary>
        private void PerformGetAccountHistoryVenezia(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {

            //historia operacji
            string response2 = GetAccountHistoryFilterOptions();

            //remove preset account filter
            int list1Idx = response2.IndexOf("<ul class=\"sub-list\">");
            // When the sub-list is present, the page is cut to the text from it up to its first
            // closing </ul>. Otherwise the whole page is searched.
            if (list1Idx != -1)
                response2 = response2.Substring(list1Idx, response2.IndexOf("</ul>", list1Idx) - list1Idx);

            //validate account
            var maskedAccountNumber = account.AccountNumber.Substring(0, 4) + " ... " + account.AccountNumber.Substring(account.AccountNumber.Length - 4, 4);
            // The account is located by its masked form: first four characters, " ... ", last
            // four. The label's for-attribute is captured as id and its data-title as title. The
            // masked text is inserted into the pattern as is, so its dots act as wildcards.
            Match mAccountId =
                Regex.Match(
                response2,
                $".label for.\"(?<id>[^\"]+)\" data.title.\"(?<title>[^\"]+)\".\\s+.span.[^\"]+..span.\\s+.span.{maskedAccountNumber}..span.\\s+..label.");

            //if product id exists get transaction history
            if (mAccountId.Success)
            {
                //product id
                var productId = mAccountId.Groups["id"].Value.Substring(mAccountId.Groups["title"].Value.Length);

                // ids holds every id already parsed across all pages and date windows. It stops
                // duplicates from being reported twice and drives the 400-item cap.
                var ids = new List<string>();
                var dupl_found = false;
                // iterations is sent as pagesCount, so each request asks for pages 1 through
                // iterations at once, and earlier entries come back again.
                int iterations = 1;
                TransactionBase latestTransaction = null;
                // Each pass requests the list, parses ids not seen before, then decides whether to
                // shift the date window or stop.
                do
                {
                    //Get transactions list
                    response2 = GetTransactionsList(dateSince, dateTo, productId, iterations);
                    // A page containing the "no operations of this type" text is not searched for
                    // ids.
                    if (!response2.Contains("Brak operacji tego typu"))
                    {
                        foreach (Match mDataId in Regex.Matches(response2, "data-id=\"(?<id>\\d+)\" data-host-id"))
                        {
                            // The item text runs from the first occurrence of the matched
                            // attribute to the next </li>. Items containing "Nierozliczone" are
                            // skipped before their id is recorded, so they are checked again on
                            // later pages.
                            int idx = response2.IndexOf(mDataId.Groups[0].Value);
                            if(idx != -1)
                            {
                                var str_idx = response2.Substring(idx, response2.IndexOf("</li>", idx) - idx);
                                if (str_idx.Contains("Nierozliczone"))
                                {
                                    continue;
                                }
                            }
                            string id = mDataId.Groups["id"].Value;
                            if (!ids.Contains(id))
                            {
                                ids.Add(id);
                                string details = GetTransactionDetails(id);
                                // A detail page that no template recognises stops the import, with
                                // the raw HTML in the message.
                                latestTransaction = ParseTransaction(details, account.AccountNumber);
                                if (latestTransaction != null)
                                {
                                    OnTransactionProccesed(new TransactionProcessedEA(account, latestTransaction));
                                }
                                else
                                    ThrowException("Nierozpoznana operacja:" + Environment.NewLine + details);
                            }
                        }
                        // Throws only when no id at all has been recorded so far and the page
                        // lacks the "waiting for your first operation" text. Because ids spans all
                        // pages, a later page with nothing new does not trigger it.
                        if (ids.Count == 0 && !response2.Contains("Czekamy na Twoją pierwszą operację"))
                            ThrowException($"Brak rozpoznanych transakcji na stronie: {iterations}.\r\nDane:\r\n{response2}");
                    }
                    // After 16 requests the session is kept alive, dateTo is moved to the booking
                    // date of the last parsed transaction, and page counting restarts at 1. Ids
                    // already seen in the overlapping window are still skipped through ids.
                    if (++iterations > 16)
                    {
                        KeepJsonSessionAlive();
                        dateTo = latestTransaction.TransactionBookingDate;
                        iterations = 1;
                    }
                    // Collecting 400 ids ends the loop after this pass, even if more pages are
                    // offered.
                    if(ids.Count >= 400)
                    {
                        dupl_found = true;
                    }
                } while (response2.Contains("show-next-transactions") && !dupl_found);
            }
            else
                ThrowException($"Brak identyfikatora konta {maskedAccountNumber} w historii operacji." +
                    $"{Environment.NewLine}Sprawdź wpisany numer rachunku i kontekst użytkownika." +
                    $"{Environment.NewLine}{response2}");
        }

        /// <summary>
        /// Builds the list request by filling a fixed JSON template. The period bounds are replaced
        /// with day.month.year text, ProductIds with a one-element array holding productId, and
        /// pagesCount with pageCount. For example, productId "77" and pageCount 3 give
        /// "ProductIds":["77"] and "pagesCount":3.
        /// </summary>
        private string GetTransactionsList(DateTime dateSince, DateTime dateTo, string productId, int pageCount)
        {
            string postData = @"{""periodFrom"":"""",""periodTo"":"""",""CategoryId"":""0"",""SaveShowIrrelevantTransactions"":false,""SaveShowSavingsAndInvestments"":false,""ProductIds"":[""14190""],""ShowIrrelevantTransactions"":true,""ShowSavingsAndInvestments"":true,""ShowUncertainTransactions"":false,""ShowCreditTransactionTypes"":false,""ShowDebitTransactionTypes"":false,""UseAbsoluteSearch"":false,""AmountFrom"":null,""AmountTo"":null,""pagesCount"":1}";
            JObject o = JObject.Parse(postData);
            o["periodFrom"] = dateSince.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            o["periodTo"] = dateTo.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            o["ProductIds"] = new JArray(productId);
            o["pagesCount"] = pageCount;
            postData = o.ToString(Formatting.None);

            HttpWebRequest request = CreateJsonPOST(GetBaseURL() + "/Pfm/TransactionHistory/TransactionList");
            return DoPOST(request, postData);
        }

        /// <summary>
        /// Fetches the HTML detail page of one transaction. A GetRRandomValue value goes in the "_"
        /// parameter, so no two detail URLs on one instance are identical.
        /// </summary>
        private string GetTransactionDetails(string dId)
        {
            HttpWebRequest request = CreateJsonGET(GetBaseURL() + "/Pfm/Transaction/Details?transactionId=" + dId + "&_=" + GetRRandomValue());
            // The content type is set on this GET even though no body is sent.
            request.ContentType = "application/x-www-form-urlencoded";

            return DoGET(request);
        }

        /// <summary>
        /// Posts to the same keep-alive endpoint as PerformRefreshImplementation, but without its
        /// error handling or retry. A failure here propagates to the history loop.
        /// </summary>
        private void KeepJsonSessionAlive()
        {
            HttpWebRequest request = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonSessionKeepAlive");
            DoPOST(request, string.Empty);
        }

        /// <summary>
        /// Matches an HTML detail page against up to eleven templates in turn and builds a
        /// TransactionBase from the first one that matches. It returns null when none matches. Each
        /// template is a chain of table rows (th label, td value) with named groups.
        /// RegexOptions.Singleline lets .* span lines, and groups a template lacks read as empty
        /// strings later. accountNo is the user's own account, used only in one sign rule.
        /// </summary>
        private TransactionBase ParseTransaction(string htmlDetails, string accountNo)
        {
            // Set only when the linked-account template below matches. It enables the sign rule
            // that compares the linked account with accountNo.
            var isOpWybranego = false;

            // Most detailed layout: title, account name and number, party, address and city rows,
            // then the operation type. A second party block follows with name, account, bank,
            // address and city, then amount, balance, both dates and the operation number. The
            // partner group records whether that block names the recipient (odbiorcy) or the
            // sender (nadawcy).
            var match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Tytuł (przelewu|operacji)</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountName>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th></th>\\s+" +
                    "<td>(?<accountNo>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>(Odbiorca|Nadawca)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Miejscowość (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address2>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\\s+" +
                    "<td>(?<partnerbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNobis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Bank (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<bankbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1bis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Miejscowość (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address2bis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);

            if (!match2.Success)
            {
                // Same as the first layout without the address and city rows, and with the bank
                // row labelled "Dane banku" in the second party block.
                match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Tytuł (przelewu|operacji)</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountName>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th></th>\\s+" +
                    "<td>(?<accountNo>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>(Odbiorca|Nadawca)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\\s+" +
                    "<td>(?<partnerbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNobis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Dane banku (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<bankbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }

            if (!match2.Success)
            {
                // The account row follows the title directly, with no separate name row. The
                // second party block ends with a plain "Bank" row and has no address rows.
                match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Tytuł (przelewu|operacji)</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNo>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>(Odbiorca|Nadawca)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\\s+" +
                    "<td>(?<partnerbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNobis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Bank (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<bankbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }
            
            if (!match2.Success)
            {
                // IBAN-labelled layout, with the amount row labelled either "Kwota operacji" or
                // "Kwota przelewu". It has no balance row, so the balance parses to zero below.
                match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Tytuł (przelewu|operacji)</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNo>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNobis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Bank (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<bankbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1bis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Kwota (operacji|przelewu)</th>\\s+" +
                    "<td>(?<amount>[^<>]*) [A-Z]{3}</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Data operacji</th>\\s+" +
                    "<td>(?<operationDate>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                    "<td>(?<bookingDate>.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Numer operacji</th>\\s+" +
                    "<td>(?<id>\\d+)</td>\\s+" +
                "</tr>\\s+",
                RegexOptions.Singleline);
            }
            if (!match2.Success)
            {
                // Same as the IBAN layout plus a row holding the amount in another currency. That
                // row is captured as SEPAamount and added as a line of the description.
                match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Tytuł (przelewu|operacji)</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNo>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountNobis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Bank (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<bankbis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1bis>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Kwota (operacji|przelewu)</th>\\s+" +
                    "<td>(?<amount>[^<>]*) [A-Z]{3}</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Kwota (operacji|przelewu) w [A-Z]{3}</th>\\s+" +
                    "<td>(?<SEPAamount>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Data operacji</th>\\s+" +
                    "<td>(?<operationDate>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                    "<td>(?<bookingDate>.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Numer operacji</th>\\s+" +
                    "<td>(?<id>\\d+)</td>\\s+" +
                "</tr>\\s+",
                RegexOptions.Singleline);
            }

            if (!match2.Success)
            {
                // ZUS payment layout without a title row. The ZUS account, payment type,
                // declaration and declaration number rows are captured as zusDesc1 to zusDesc4 and
                // added to the description in that order.
                match2 = Regex.Match(htmlDetails,
                "<tr>\\s+" +
                    "<th>Rachunek (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<accountName>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th></th>\\s+" +
                    "<td>(?<accountNo>.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>(Odbiorca|Nadawca)</th>\\s+" +
                    "<td>(.*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Adres (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address1>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Miejscowość (odbiorcy|nadawcy)</th>\\s+" +
                    "<td>(?<address2>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +

                "<tr>\\s+" +
                    "<th>Numer rachunku ZUS</th>\\s+" +
                    "<td>(?<zusDesc1>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +

                "<tr>\\s+" +
                    "<th>Typ wpłaty</th>\\s+" +
                    "<td>(?<zusDesc2>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +

                "<tr>\\s+" +
                    "<th>Deklaracja wpłaty</th>\\s+" +
                    "<td>(?<zusDesc3>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +

                "<tr>\\s+" +
                    "<th>Numer deklaracji</th>\\s+" +
                    "<td>(?<zusDesc4>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +


            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }

            if (!match2.Success)
            {
                // Linked-account layout. The account number must consist of digits and spaces
                // only. A match here enables the own-account sign rule below.
                match2 = Regex.Match(htmlDetails,

                "<tr>\\s+" +
                    "<th>Tytuł operacji</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +

                "<tr>\\s+" +
                    "<th>Numer rachunku powiązanego</th>\\s+" +
                    "<td>(?<accountNo>[0-9 ]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +


            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
                if (match2.Success)
                    isOpWybranego = true;
            }
            if (!match2.Success)
            {
                // Minimal layout needing only title, operation type, amount, balance, both dates
                // and the number. It catches operations the richer templates reject.
                match2 = Regex.Match(htmlDetails,

                "<tr>\\s+" +
                    "<th>Tytuł operacji</th>\\s+" +
                    "<td>(?<description>.*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                "<tr>\\s+" +
                    "<th>Rodzaj operacji</th>\\s+" +
                    "<td>(?<operationType>[^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +


            "<tr>\\s+" +
                "<th>Kwota operacji</th>\\s+" +
                "<td>(?<amount>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>.*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }


            if (!match2.Success)
            {
                // Debit card layout. The amount is read from "Kwota w walucie rachunku" (amount in
                // account currency), and the title comes from the operation description row.
                match2 = Regex.Match(htmlDetails,

                "<tr>\\s+" +
                    "<th>Numer rachunku powiązanego</th>\\s+" +
                    "<td>([0-9 ]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Numer karty debetowej</th>\\s+" +
                    "<td>([^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +

                    "<tr>\\s+" +
                        "<th>Opis operacji</th>\\s+" +
                        "<td>(?<description>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
            "<tr>\\s+" +
                "<th>Kwota w walucie rachunku</th>\\s+" +
                "<td>(?<amount>[^<>]*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>[^<>]*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Data (księgowania|rozliczenia)</th>\\s+" +
                "<td>(?<bookingDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }
            if (!match2.Success)
            {
                // BLIK layout with no booking date row, so the operation date is reused. The title
                // comes from the place-of-transaction row, which appears after the operation
                // number.
                match2 = Regex.Match(htmlDetails,

                "<tr>\\s+" +
                    "<th>Numer rachunku powiązanego</th>\\s+" +
                    "<td>([0-9 ]*)</td>\\s+" +
                "</tr>\\s+" +
                "<tr>\\s+" +
                    "<th>Użytkownik BLIK</th>\\s+" +
                    "<td>([^<>]*)</td>\\s+" +
                "</tr>\\s+" +
                ".*" +
                    "<tr>\\s+" +
                        "<th>Rodzaj operacji</th>\\s+" +
                        "<td>(?<operationType>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                ".*" +
            "<tr>\\s+" +
                "<th>Kwota w walucie rachunku</th>\\s+" +
                "<td>(?<amount>[^<>]*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Saldo po operacji</th>\\s+" +
                "<td>(?<balance>[^<>]*) [A-Z]{3}</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>Data operacji</th>\\s+" +
                "<td>(?<operationDate>.*)</td>\\s+" +
            "</tr>\\s+" +
            "<tr>\\s+" +
                "<th>Numer operacji</th>\\s+" +
                "<td>(?<id>\\d+)</td>\\s+" +
            "</tr>\\s+" +
            ".*" +
            "<tr>\\s+" +
                "<th>(Miejsce transakcji|Nazwa i adres punktu handlowo-usługowego)</th>\\s+" +
                "<td>(?<description>[^<>]*)</td>\\s+" +
            "</tr>\\s+",
            RegexOptions.Singleline);
            }
            if (!match2.Success)
            {
                // Merchant layout: the name, city and country rows become three title lines. Only
                // the operation date is read, and the id comes from a section's data-id attribute.
                // With no amount or balance groups, both parse to zero.
                match2 = Regex.Match(htmlDetails,
                    "<tr>\\s+" +
                        "<th>Nazwa sprzedawcy</th>\\s+" +
                        "<td>(?<description>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                    "<tr>\\s+" +
                        "<th>Miasto sprzedawcy</th>\\s+" +
                        "<td>(?<description1>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                    "<tr>\\s+" +
                        "<th>Kraj sprzedawcy</th>\\s+" +
                        "<td>(?<description2>[^<>]*)</td>\\s+" +
                    "</tr>\\s+" +
                    "<tr>\\s+" +
                        "<th>Data operacji</th>\\s+" +
                        "<td>(?<operationDate>.*)</td>\\s+" +
                    "</tr>\\s+" +
                    ".*" +
                    "<section class=\"content-list-row\" data-id=\"(?<id>\\d+)\" data-isImported=\"0\">\\s+",
            RegexOptions.Singleline);
            }

            if (match2.Success)
            {
                string id = match2.Groups["id"].Value;
                string amount = match2.Groups["amount"].Value.RemoveSpaces().Trim();
                string balance = match2.Groups["balance"].Value.Trim().RemoveSpaces();
                string operationDate = match2.Groups["operationDate"].Value;
                string bookingDate = match2.Groups["bookingDate"].Value;
                string operationTypeCode = match2.Groups["operationType"].Value;
                string description = string.Empty;

                decimal dAmount;
                // NumberStyles.Any with nfPL accepts grouped values and a sign. A failed parse
                // leaves zero and is not reported.
                decimal.TryParse(amount, System.Globalization.NumberStyles.Any, nfPL, out dAmount);

                decimal dBalance;
                decimal.TryParse(balance, System.Globalization.NumberStyles.Any, nfPL, out dBalance);

                if (string.IsNullOrEmpty(bookingDate))
                    bookingDate = operationDate;

                // The page gives these amounts without a sign, so a positive amount is negated by
                // the first rule that applies: an expense flag on the page, a partner block naming
                // the recipient, the own-account rule, or an automatic-payment operation type. At
                // most one rule fires, so the sign flips once. For example, "150,00" with a "Nazwa
                // odbiorcy" row becomes -150.00.
                if (dAmount > 0 && htmlDetails.Contains("data-IsExpense=\"1\""))
                {
                    dAmount *= -1;
                }
                else if (dAmount > 0 && match2.Groups["partner"].Value.Equals("odbiorcy"))
                {
                    dAmount *= -1;
                }
                else if (dAmount > 0 && isOpWybranego && match2.Groups["accountNo"].Value.RemoveSpaces().Equals(accountNo) && !operationTypeCode.Contains("STORNO") && !operationTypeCode.EndsWith("ANUL.") && !operationTypeCode.Contains("UZNANIE") && !operationTypeCode.EndsWith("KAPITALIZACJA ODSETEK"))
                {
                    dAmount *= -1;
                }
                else if (dAmount > 0 && operationTypeCode.Contains("AUTOMATYCZNA SP"))
                {
                    dAmount *= -1;
                }

                // The long description is built line by line in this order: partner name, address
                // lines, counterparty account, ZUS lines, foreign-currency amount, and finally the
                // title lines.
                string transactionDescriptionPartner = "";
                if (!string.IsNullOrEmpty(match2.Groups["partnerbis"].Value))
                {
                    transactionDescriptionPartner = match2.Groups["partnerbis"].Value;
                    description += transactionDescriptionPartner + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(match2.Groups["address1bis"].Value))
                {
                    description += match2.Groups["address1bis"].Value + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(match2.Groups["address2bis"].Value))
                {
                    description += match2.Groups["address2bis"].Value + Environment.NewLine;
                }

                string transactionAccountNo = "";
                if (!string.IsNullOrEmpty(match2.Groups["accountNobis"].Value))
                {
                    transactionAccountNo = match2.Groups["accountNobis"].Value.RemoveSpaces();
                    description += transactionAccountNo + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(match2.Groups["zusDesc1"].Value))
                {
                    description += match2.Groups["zusDesc1"].Value + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(match2.Groups["zusDesc2"].Value))
                {
                    description += match2.Groups["zusDesc2"].Value + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(match2.Groups["zusDesc3"].Value))
                {
                    description += match2.Groups["zusDesc3"].Value + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(match2.Groups["zusDesc4"].Value))
                {
                    description += match2.Groups["zusDesc4"].Value + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(match2.Groups["SEPAamount"].Value))
                {
                    description += match2.Groups["SEPAamount"].Value + Environment.NewLine;
                }

                // Up to three title lines come from description, description1 and description2.
                // The last two exist only in the merchant layout.
                string title = "";
                if (!string.IsNullOrEmpty(match2.Groups["description"].Value))
                {
                    title = title + match2.Groups["description"].Value + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(match2.Groups["description1"].Value))
                {
                    title = title + match2.Groups["description1"].Value + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(match2.Groups["description2"].Value))
                {
                    title = title + match2.Groups["description2"].Value + Environment.NewLine;
                }
                // The title is HTML-decoded and appended to the description with its line breaks.
                // The title itself is then flattened to a single line.
                title = HttpUtility.HtmlDecode(title);
                description += title;
                // Line breaks become spaces and runs of spaces collapse, e.g. "SHOP\r\nCITY\r\n"
                // becomes "SHOP CITY".
                title = title.Replace(Environment.NewLine, " ");
                title = Regex.Replace(title, "[ ]{2,}", " ").Trim();
                // The description is decoded and its space runs collapsed, but its line breaks are
                // kept, so each part stays on its own line.
                description = HttpUtility.HtmlDecode(description);
                description = Regex.Replace(description, "[ ]{2,}", " ").Trim();
                // A length of 8 means a year and month with a trailing separator only
                // ("yyyy-MM-"). The first day of the month is appended so that ParseExact
                // accepts it.
                if (operationDate.Length == 8)
                {
                    operationDate = operationDate + "01";
                }
                if (bookingDate.Length == 8)
                {
                    bookingDate = bookingDate + "01";
                }


                // Both dates must be in yyyy-MM-dd form after the padding above. Any other form
                // throws from ParseExact, and that exception is not caught in this method.
                return new TransactionBase(id, DateTime.ParseExact(operationDate, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    DateTime.ParseExact(bookingDate, "yyyy-MM-dd", CultureInfo.InvariantCulture), dAmount, dBalance, operationTypeCode,
                    description, transactionDescriptionPartner, title, transactionAccountNo);
            }
            // A null result makes PerformGetAccountHistoryVenezia throw with the unrecognised page
            // attached.
            return null;
        }

    }
}
