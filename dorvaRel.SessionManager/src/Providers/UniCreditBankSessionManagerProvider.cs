/*
 * Connects a user session to a JSON web API: it keeps the session token alive, lists the user's
 * current and savings accounts, and pages through the transaction history of one account. Account
 * listing runs in two modes. The tags-only pass fills _accountsTags with pairs of account number
 * and product id. History reading then looks up that product id, so a tags pass must have covered
 * an account before its history can be read. Every dashboard URL is built from GetBaseURL plus a
 * path that gains "-sme" whenever UserContext is not "I". Results leave through the inherited
 * OnAccountProcessed and OnTransactionProccesed events. Most failures become ThrowException
 * messages that carry the raw response text.
 */
using dorvaRel.Base;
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
using System.Linq;
using System.Net;

namespace dorvaRel.SessionManager.Providers {
    /// <summary>
    /// Takes the HTTP helpers (CreateJsonGET, CreateJsonPOST, DoGET, DoPOST, HandleWebException)
    /// and session state such as _sessionToken from its base class, and supplies the refresh,
    /// account-listing and history steps as overrides.
    /// </summary>
    public class UniCreditBankSessionManagerProvider: UniCreditBankSessionManager, ISessionManagerAccounts, ISessionManager {
        // Słownik zamieniający kody typów transakcji na ich opisy.
        private static JObject _transactionTypesDict = null;

        // Dodatkowy mechanizm ładuje słownik typów transakcji.
        static UniCreditBankSessionManagerProvider() {
            LoadTransactionTypes();
        }

        // Identyfikatory produktów przypisane do numerów rachunków.
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        /// <summary>
        /// Replaces whatever MinAccountHistoryDate the base constructor set with this fixed lower
        /// bound, which applies to every instance.
        /// </summary>
        public UniCreditBankSessionManagerProvider() : base() {

            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        /// <summary>
        /// Wykonuje odświeżenie aktualnie otwartej sesji użytkownika.
        /// </summary>
        /// <param name="args">Argumenry, które zostaną przekazane do metody '<see cref="PerformDelegatedMethod(DelegateParamsBase, Delegate, DelegateParamsBase)"/>'</param>
        /// <exception cref="ConnectionControlledBreakException">Wyrzucany w przypadku przewidywalnego błędu połączenia na bieżącym etapie operacji.</exception>
        /// <exception cref="ApplicationControlledBreakException">Wyrzucany w przypadku wystąpienia przewidywalnego wyjątku w ogólnej pracy aplikacji.</exception>
        /// <exception cref="Exception">Wyjątki zewnętrzne, które identyfikują nieprzewidywalny wyjątek.</exception>
        protected override void PerformRefreshImplementation(DelegateParamsBase args) {

            HttpWebRequest request = null;

            Newtonsoft.Json.Linq.JObject jOT = null;
            string jOTString;
            // responseUri and resultData keep their values between loop passes, so the
            // re-establish check at the bottom sees the text from the most recent request or error
            // mapping.
            string responseUri = "";
            string resultData = "";

            do {

                // Kończy działanie, jeżeli nie udało się otworzyć sesji.
                if(!OpenNewSessionIfNeeded())
                    return;

                // Jeżeli sesja wciąż jest aktywna.
                if(!(_authorizedHasFailed || _criticalExceptionOccured)) {

                    // The in-progress status is reported only when a refresh request is actually
                    // about to be sent.
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    try {
                        // Symulacja dostępu użytkownika przez czas.
                        SlowDownRandom(1000, 3000);

                        // The body is a compact one-line JSON object that carries the current
                        // token under access_token, e.g. {"access_token":"abc"}.
                        jOT = new Newtonsoft.Json.Linq.JObject();
                        jOT["access_token"] = _sessionToken;
                        jOTString = jOT.ToString(Newtonsoft.Json.Formatting.None);

                        request = CreateJsonPOST(GetBaseURL() + @"/refreshtoken");
                        resultData = DoPOST(request, jOTString, out responseUri);

                        // The sessionToken field of the response replaces the stored token; if the
                        // field is absent, the string cast yields null and _sessionToken becomes
                        // null.
                        jOT = Newtonsoft.Json.Linq.JObject.Parse(resultData);
                        _sessionToken = (string)jOT["sessionToken"];

                    }
                    catch(WebException e) {
                        // Only three statuses are absorbed: 403 and 401 become the bare markers
                        // Forbidden and Unauthorized, and 502 keeps the error body below a
                        // BadGateway first line. Any other status rethrows the original
                        // WebException with its stack trace intact. The mapped text then goes to
                        // the loop condition.
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        resultData = HandleWebException(e, logError: false, out statusCode);
                        if(statusCode == HttpStatusCode.Forbidden)
                            resultData = "Forbidden";
                        else if(statusCode == HttpStatusCode.Unauthorized)
                            resultData = "Unauthorized";
                        else if(statusCode == HttpStatusCode.BadGateway)
                            resultData = "BadGateway" + Environment.NewLine + resultData;
                        else
                            throw;
                    }
                }
            } while(IsSessionBrokenAndNeedReEstablish(resultData, "sessionToken", responseUri));

            // Reached only once the loop condition reports that no re-establishing is needed; the
            // early return above skips it when no session could be opened.
            PerformDelegatedAction(args, "", true);
        }

        private string GetAccountsCall() {
            HttpWebRequest request = null;
            string responseUri = "";
            string resultData = "";

            // For UserContext "I" the path is /dashboard-channel-app/api/3/accounts; for any other
            // context it is /dashboard-sme-channel-app/api/3/accounts. The query string is the
            // same in both cases.
            request = CreateJsonGET(GetBaseURL() + @"/dashboard" + (UserContext == "I" ? "" : "-sme") + "-channel-app/api/3/accounts?withTotals=true&withBalance=true&withActions=false");

            try {
                resultData = DoGET(request, out responseUri);
            }
            catch(WebException e) {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                // The error body is logged here. The message passed to ThrowException holds the
                // context, the exception text, the full request URL and that body, so a failed
                // call can be reproduced from the log alone.
                resultData = HandleWebException(e, logError: true, out statusCode);
                ThrowException(string.Format("Wystąpił błąd przy pobieraniu informacji o rachunkach z kontekstu '{0}': {1}.\r\nDane:\r\n{2}\r\n{3}", UserContext, e.Message, request.RequestUri.AbsoluteUri, resultData));
            }
            // Returns the raw JSON text; the caller parses it and reads its "accounts" array.
            return resultData;
        }
        private string GetSavingAccountsCall() {
            HttpWebRequest request = null;
            string responseUri = "";
            string resultData = "";

            // The API version also depends on the context: "I" gives
            // /dashboard-channel-app/api/1/saving-accounts, while any other context would give
            // /dashboard-sme-channel-app/api/3/saving-accounts. The only caller in this class runs
            // it in context "I".
            request = CreateJsonGET(GetBaseURL() + @"/dashboard" + (UserContext == "I" ? "" : "-sme") + "-channel-app/api/" + (UserContext == "I" ? "1" : "3") + "/saving-accounts?withTotals=true&withBalance=true&withActions=false");

            try {
                resultData = DoGET(request, out responseUri);
            }
            catch(WebException e) {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                resultData = HandleWebException(e, logError: true, out statusCode);
                ThrowException(string.Format("Wystąpił błąd przy pobieraniu informacji o rachunkach oszczędnościowych z kontekstu '{0}': {1}.\r\nDane:\r\n{2}\r\n{3}", UserContext, e.Message, request.RequestUri.AbsoluteUri, resultData));
            }
            return resultData;
        }

        /// <summary>
        /// Odczytuje informacje o wszystkich rachunkach użytkownika. Jeżeli otrzymano informację o wyselekcjonowaniu rachunku, to odczytywane są tylko informacje o nim.
        /// </summary>
        /// <param name="a">Rachunek, jaki ma zostać wyselekcjonowany z informacji o rachunkach użytkownika.</param>
        /// <param name="jsonString"><see cref="String"/>, zawierający pełną listę rachunków użytkownika.</param>
        /// <param name="onlyTags"><c>True</c>, jeżeli celem wywołania metody jest wyłącznie odczyt danych metadanych rachunków.</param>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags) {
            // found records whether the requested account appeared in the response. recognized
            // records whether the response listed any account at all. log gathers every raw
            // response for the error messages at the end.
            string responseData = "";
            bool found = false;
            bool recognized = false;
            String log = "";

            // A tags pass rebuilds the product-id map from scratch, so accounts that are no longer
            // listed lose their entries. The lock guards the shared dictionary during the clear
            // and during each add below.
            if(onlyTags)
                lock(_accountsTags)
                    _accountsTags.Clear();

            // Starts empty so that, outside context "I", the union below adds nothing and only
            // current accounts are processed.
            Newtonsoft.Json.Linq.JArray jOA2 = new Newtonsoft.Json.Linq.JArray() { };

            responseData = GetAccountsCall();
            log += "\r\n" + responseData;

            // The direct cast requires "accounts" to be an array. If the key is missing, items is
            // null and the Union call below fails.
            var items = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JObject.Parse(responseData)["accounts"];
            if(UserContext == "I") {

                // Savings accounts are requested only in context "I", and they come from a
                // separate "savingAccounts" array.
                responseData = GetSavingAccountsCall();
                log += "\r\n" + responseData;

                jOA2 = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JObject.Parse(responseData)["savingAccounts"];
            }

            // Current accounts come first and savings accounts follow, in one array that the loop
            // walks by index.
            Newtonsoft.Json.Linq.JArray sum = new Newtonsoft.Json.Linq.JArray(items.Union(jOA2)); ;

            for(int i = 0; i < sum.Count; i++) {
                // Set as soon as one entry exists, so only an empty combined list leads to the "no
                // accounts recognized" error at the end.
                recognized = true;
                Newtonsoft.Json.Linq.JObject jO = (Newtonsoft.Json.Linq.JObject)sum[i];

                // Prefers "iban" and falls back to "accountNumber". If neither is present, the
                // number stays empty and that empty string is used as the key and compared with
                // the requested account.
                string accountNumber = "";
                if(jO["iban"] != null)
                    accountNumber = (string)jO["iban"];
                else if(jO["accountNumber"] != null)
                    accountNumber = (string)jO["accountNumber"];

                // Matching happens in both modes, so a tags pass for a specific account also fails
                // when that account is not listed.
                if(a != null && (accountNumber == a.AccountNumber))
                    found = true;

                // Product id prefers "id" and falls back to "productId". Dictionary.Add throws
                // ArgumentException if two entries share an account number, and that includes two
                // entries that both lack a number.
                if(onlyTags) {
                    string productId = "";
                    if(jO["id"] != null)
                        productId = (string)jO["id"];
                    else if(jO["productId"] != null)
                        productId = (string)jO["productId"];

                    lock(_accountsTags)
                        _accountsTags.Add(accountNumber, productId);
                } else {
                    string name = "";
                    if(jO["name"] != null)
                        name = (string)jO["name"];
                    else if(jO["customName"] != null)
                        name = (string)jO["customName"];

                    // "balance.amount" must be present; a missing object makes the indexer fail on
                    // null and aborts the whole listing.
                    decimal balance = (decimal)jO["balance"]["amount"];
                    decimal balanceAvailable = 0.0M;
                    // Available funds fall back to the balance: an entry with balance 100.00 and
                    // no availableFunds is reported with 100.00 for both.
                    if(jO["availableFunds"] != null)
                        balanceAvailable = (decimal)jO["availableFunds"]["amount"];
                    else
                        balanceAvailable = balance;

                    string currency = (string)jO["currency"];

                    var accountBase = new AccountBase(BankInstitution, accountNumber, name, balance, balanceAvailable, currency);
                    // With no requested account, every account is raised; otherwise only the entry
                    // whose number matches is raised, although all entries are still parsed.
                    if(a == null || accountBase.AccountNumber == a.AccountNumber)
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                }
            }

            // Raised only when a specific account was requested and none of the listed numbers
            // matched it.
            if(!found && a != null)
                ThrowException(string.Format("Nie odnaleziono rachunku użytkownika '{0}': {1}.\r\nDane:\r\n{2}", UserContext, a.AccountNumber, log));

            // Covers an empty combined list; the check for a specific account above runs first.
            if(!recognized)
                ThrowException(string.Format("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n{0}", log));
        }

        /// <summary>
        /// Wczytanie słownika typów operacji.
        /// </summary>
        private static void LoadTransactionTypes() {
            // Runs once from the static constructor, so the map is shared by every instance.
            // Json.NET accepts the single-quoted names and values used in this literal. Keys are
            // transaction type codes and values are display labels.
            _transactionTypesDict = JObject.Parse(
                "\r\n{\r\n" +
                "      'IN_SEPA_RETURN': 'Zwrot przelewu SEPA',\r\n" +
                "      'OUT_INTERBANK': 'Międzybankowy',\r\n" +
                "      'CARD_ERROR': 'Błąd karty',\r\n" +
                "      'IN_SEPA': 'SEPA',\r\n" +
                "      'IN_SEPA_REJECT': 'Odrzucenie przelewu SEPA',\r\n" +
                "      'OUT_SEPA_FX': 'Przelew walutowy SEPA',\r\n" +
                "      'SAV_INTEREST_CAPITALIZATION': 'Kapitalizacja odsetek od oszczędności',\r\n" +
                "      'IN_SEPA_INST_FX': 'Przelew walutowy SEPA Instant',\r\n" +
                "      'IN_INTERBANK': 'Międzybankowy',\r\n" +
                "      'IN_INTERNAL_FX': 'Wewnętrzny przelew walutowy',\r\n" +
                "      'SAV_TAX_SME': 'Podatek od odsetek od oszczędności',\r\n" +
                "      'SAV_INTEREST_ACQUISITION_RETAIL': 'Nabycie udziałów oszczędnościowych',\r\n" +
                "      'SAV_FEE_RETAIL': 'Opłaty związane z rachunkiem oszczędnościowym',\r\n" +
                "      'OUT_LOCAL_RETURN': 'Zwrot przelewu lokalnego',\r\n" +
                "      'IN_SEPA_FX': 'Przelew walutowy SEPA',\r\n" +
                "      'SAV_INTEREST_CAPITALIZATION_SME': 'Kapitalizacja odsetek od oszczędności',\r\n" +
                "      'SAV_FIDELITY_RETAIL': 'Odsetki premiowe dla lojalnych klientów',\r\n" +
                "      'TD_INTEREST_PAYMENT': 'Płatność odsetek od lokaty terminowej',\r\n" +
                "      'IN_SWIFT_REJECT': 'Odrzucenie przelewu SWIFT',\r\n" +
                "      'IN_SWIFT_FX_RETURN': 'Zwrot przelewu walutowego SWIFT',\r\n" +
                "      'TD_DEPOSIT_EARLY_TERM': 'Przedterminowe zerwanie lokaty',\r\n" +
                "      'SAV_TAX_RETAIL': 'Podatek od odsetek od oszczędności',\r\n" +
                "      'INTERNAL_FEE': 'Opłata wewnętrzna',\r\n" +
                "      'IN_LOCAL_FX': 'Lokalny przelew walutowy',\r\n" +
                "      'OUT_INTERNAL': 'Przelew wewnętrzny',\r\n" +
                "      'EXTERNAL_TRANSFER': 'Przelew zewnętrzny',\r\n" +
                "      'IN_SWIFT_FX_REJECT': 'Odrzucenie przelewu walutowego SWIFT',\r\n" +
                "      'SAV_FEE': 'Opłaty związane z rachunkiem oszczędnościowym',\r\n" +
                "      'OUT_SWIFT_RETURN': 'Zwrot przelewu SWIFT',\r\n" +
                "      'CARD_PLASTIC_FEE': 'OPŁATA PLASTIKOWA',\r\n" +
                "      'SUBSRC_FEE_SME': 'Opłata abonamentowa',\r\n" +
                "      'IN_SWIFT_FX': 'Przelew walutowy SEPA',\r\n" +
                "      'OUT_SWIFT': 'SWIFT ',\r\n" +
                "      'OUT_SEPA_INST': 'SEPA Instant',\r\n" +
                "      'OUT_SWIFT_FX': 'Przelew walutowy SEPA',\r\n" +
                "      'OUT_INTERNAL_FX': 'Wewnętrzny przelew walutowy',\r\n" +
                "      'SUBSRC_FEE': 'Opłata abonamentowa',\r\n" +
                "      'TD_DEPOSIT_MATURITY': 'Termin zapadalności lokaty',\r\n" +
                "      'SUBSRC_FEE_RETAIL': 'Opłata abonamentowa',\r\n" +
                "      'IN_TARGET': 'Płatność w systemie Target',\r\n" +
                "      'OUT_SEPA_INST_FX': 'Przelew walutowy SEPA Instant',\r\n" +
                "      'TD_DEPOSIT_FINANCING': 'Finansowanie lokat',\r\n" +
                "      'SAV_INTEREST_ACCRUAL': 'Naliczanie odsetek od oszczędności',\r\n" +
                "      'IN_INTERNAL': 'Przelew wewnętrzny',\r\n" +
                "      'IN_SWIFT': 'SWIFT ',\r\n" +
                "      'SAV_INTEREST_CAPITALIZATION_RETAIL': 'Kapitalizacja odsetek od oszczędności',\r\n" +
                "      'INSTALMENT_REPAYMENT': 'Spłata ratalna',\r\n" +
                "      'CARD_ATM_FEE': 'OPŁATA ZA WYPŁATYZ BANKOMATU',\r\n" +
                "      'IN_LOCAL_RETURN': 'Zwrot przelewu lokalnego',\r\n" +
                "      'INTERNAL_TRANSFER': 'Przelew wewnętrzny',\r\n" +
                "      'SAV_TAX': 'Podatek od odsetek od oszczędności',\r\n" +
                "      'LOAN_PAYMENT': 'Spłata pożyczki',\r\n" +
                "      'SAV_INTEREST_ACCRUAL_SME': 'Naliczanie odsetek od oszczędności',\r\n" +
                "      'CARD': 'Karta',\r\n" +
                "      'OUT_LOCAL_FX': 'Lokalny przelew walutowy',\r\n" +
                "      'IN_SEPA_INST': 'SEPA Instant',\r\n" +
                "      'TD_TAX_ON_INTEREST': 'Podatek od odsetek',\r\n" +
                "      'OUT_SEPA': 'SEPA',\r\n" +
                "      'IN_LOCAL': 'Przelew lokalny',\r\n" +
                "      'SAV_INTEREST_ACCRUAL_RETAIL': 'Naliczanie odsetek od oszczędności',\r\n" +
                "      'OUT_SEPA_RETURN': 'Zwrot przelewu SEPA',\r\n" +
                "      'OUT_TARGET': 'Płatność w systemie Target',\r\n" +
                "      'SAV_FEE_SME': 'Opłata za drugą wypłatę',\r\n" +
                "      'IN_SWIFT_RETURN': 'Zwrot przelewu SWIFT',\r\n" +
                "      'CARD_EXPRESS_FEE': 'Opłata za dostawę ekspresową',\r\n" +
                "      'OUT_SWIFT_FX_RETURN': 'Zwrot przelewu walutowego SWIFT',\r\n" +
                "      'OUT_LOCAL': 'Przelew lokalny',\r\n" +
                "      'GEL_CARD': 'Transakcja księgi głównej',\r\n" +
                "      'LOAN_EARLY_PAYMENT': 'Przedterminowa spłata pożyczki',\r\n" +
                "      'OVD_INTEREST_ACCRUAL': 'Odsetki od debetu',\r\n" +
                "      'CASH_WITHDRAW': 'Wypłata gotówki',\r\n" +
                "      'RSA_CLOSE': 'Zamknięcie rachunku oszczędnościowego',\r\n" +
                "      'ACCOUNT_CLOSE': 'Zamknięcie rachunku',\r\n" +
                "      'ACCOUNT_CLOSE_FX': 'Zamknięcie rachunku walutowego',\r\n" +
                "      'LIMIT_ACCRUED': 'Limit naliczony',\r\n" +
                "      'IN_SEPA_DIRECT_DEBIT': 'Polecenie zapłaty',\r\n" +
                "      'CASH_DEPOSIT': 'Wpłata gotówkowa w oddziale',\r\n" +
                "      'MIGRATION_BALANCE_BOOKING': 'Przeniesione saldo',\r\n" +
                "      'IN_EXPRESS_ELIXIR': 'Natychmiastowy',\r\n" +
                "      'IN_EXPRESS_ELIXIR_FX': 'Natychmiastowy',\r\n" +
                "      'OUT_EXPRESS_ELIXIR': 'Natychmiastowy',\r\n" +
                "      'OUT_EXPRESS_ELIXIR_FX': 'Natychmiastowy'\r\n" +
                "    }\r\n");
            // These two codes are added after parsing. Assigning through the JObject indexer
            // creates the property or overwrites an existing one.
            _transactionTypesDict["OUT_ELIXIR"] = "Przelew zwykły";
            _transactionTypesDict["IN_ELIXIR"] = "Przelew zwykły";

        }

        /// <summary>
        /// Odczytanie i dekodowany typu transakcji w oparciu o kod i tytuł.
        /// </summary>
        /// <param name="transactionType">Typ transakcji.</param>
        /// <param name="transactionDescription">Tytuł operacji.</param>
        private static string DecodeTransactionType(string transactionType, string transactionDescription) {

            // The JObject indexer returns null for a missing key, which selects the fallbacks. A
            // present key whose value converts to null yields an empty string. Example: "CARD"
            // returns its mapped label.
            if(_transactionTypesDict[transactionType] != null)
                return (string)_transactionTypesDict[transactionType] ?? "";
            else {
                // This one unmapped code is shown using the operation title, so its label follows
                // the title text of each transaction.
                if(transactionType == "ADDITIONAL_SUBSRC_FEE_SME")
                    return transactionDescription;
            }
            // Any other unmapped code is returned unchanged, e.g. "XYZ" stays "XYZ".
            return transactionType;
        }

        /// <summary>
        /// Ustalenie domyślnych dat zakresu historii w przypadku nieokreślonych parametrów.
        /// </summary>
        /// <param name="dateSince">Przyjęta data początkowa.</param>
        /// <param name="dateTo">Przyjęta data końcowa.</param>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo) {
            // Both dates pass through unchanged to the base implementation, so the default range
            // is exactly the base class's.
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Implementacja odczytu historii transakcji.
        /// </summary>
        /// <param name="account">Rachunek, dla którego odczytywane będą transakcje.</param>
        /// <param name="dateSince">Data początkowa odczytu, włącznie.</param>
        /// <param name="dateTo">Data końcowa odczytu, włącznie.</param>
        /// <param name="latestTransaction">Metadane ostatnio obrobionej transakcji na rachunku.</param>
        /// <exception cref="ConnectionControlledBreakException">Wyrzucany w przypadku przewidywalnego błędu połączenia na bieżącym etapie operacji.</exception>
        /// <exception cref="ApplicationControlledBreakException">Wyrzucany w przypadku wystąpienia przewidywalnego wyjątku w ogólnej pracy aplikacji.</exception>
        /// <exception cref="Exception">Wyjątki zewnętrzne, które identyfikują nieprzewidywalny wyjątek.</exception>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction) {

            // The product id comes only from an earlier tags-only pass of
            // PerformGetAccountDetailsImplementation. An account missing from that map is handed
            // to ThrowNoAccountTag before any request is made.
            if(!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            string accountAppId = _accountsTags[account.AccountNumber];

            HttpWebRequest request = null;

            string responseData = "";

            // hasToContinue drives paging. lastPostOTId holds the id of the last transaction on
            // the current page and is used as the cursor for the next one.
            bool hasToContinue = false;
            var lastPostOTId = "";

            try {


                // The first page has no cursor and asks for at most 30 entries for this product
                // within the date range. Both dates go through the same "y-M-d" formatting helper.
                request = CreateJsonGET(string.Format("{0}/dashboard{1}-channel-app/api/2/transactions/filter?limit={2}&productIds={3}&dateFrom={4}&dateTo={5}",
                    GetBaseURL(),//0
                    UserContext == "I" ? "" : "-sme",//1
                    30,//2
                    accountAppId,//3
                    dateSince.DateTimeToString("y-M-d", true),//4
                    dateTo.DateTimeToString("y-M-d", true)));//5

                responseData = DoGET(request);

                // Each pass parses the current page as a bare JSON array. For every entry it makes
                // one extra request for the details.
                do {

                    hasToContinue = false;

                    Newtonsoft.Json.Linq.JArray jOT = Newtonsoft.Json.Linq.JArray.Parse(responseData);
                    foreach(Newtonsoft.Json.Linq.JObject jO in jOT) {

                        var transactionId = (string)jO["transactionId"];
                        var transactionTypeId = (string)jO["transactionTypeId"];

                        // The detail URL combines type and id, e.g. type "CARD" and id "42" give
                        // .../api/2/transactions/CARD/42. That means one extra GET per
                        // transaction.
                        request = CreateJsonGET(GetBaseURL()
                                                + @"/dashboard"
                                                + (UserContext == "I" ? "" : "-sme")
                                                + @"-channel-app/api/2/transactions/"
                                                + transactionTypeId
                                                + @"/"
                                                + transactionId);

                        var responseDataDetails = DoGET(request);
                        var jODetails = Newtonsoft.Json.Linq.JObject.Parse(responseDataDetails);
                        var transaction = ParseTransaction(jO, jODetails);
                        // Each transaction is raised as soon as it is parsed, in page order.
                        // Earlier transactions are already delivered if a later one fails.
                        OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);

                        // After the loop this holds the id of the page's last entry, which becomes
                        // the cursor for the next request.
                        lastPostOTId = transactionId;
                    }

                    // A full page of 30 entries triggers another request; a shorter page ends the
                    // loop. With 65 transactions the pages hold 30, 30 and 5 entries; with exactly
                    // 60, a third, empty page is fetched before the loop stops.
                    if(jOT.Count >= 30) {
                        hasToContinue = true;

                        request = CreateJsonGET(string.Format("{0}/dashboard{1}-channel-app/api/2/transactions/filter?cursor={2}&limit={3}&productIds={4}&dateFrom={5}&dateTo={6}",
                            GetBaseURL(), //0
                            UserContext == "I" ? "" : "-sme", //1
                            lastPostOTId, //2
                            30, //3
                            accountAppId, //4
                            dateSince.DateTimeToString("y-M-d", true),//5
                            dateTo.DateTimeToString("y-M-d", true)));//6
                        responseData = DoGET(request);
                    }

                } while(hasToContinue);
            }
            catch(Exception e) {
                // Any exception raised inside the try is wrapped here, including failures from
                // parsing, detail requests and event handlers. The data shown is the last list
                // page read, not the detail response.
                ThrowException("Błąd odczytu historii operacji: " + e.Message + "\r\nDane:\r\n" + responseData);
            }
        }

        /// <summary>
        /// Zwraca informację o transakcji w formie obiektu klasy <see cref="TransactionBase"/>.
        /// </summary>
        /// <param name="jOT">Dane transakcji z listy operacji.</param>
        /// <param name="jOTDetails">Szczegóły transakcji.</param>
        private ITransaction.TransactionBase ParseTransaction(JObject jOT, JObject jOTDetails) {

            try {

                // Every core field comes from the "transaction" object of the detail response. A
                // missing id, amount, balance or date throws, and the catch below handles it.
                string transactionId = (string)jOTDetails["transaction"]["transactionId"];

                decimal amount = (decimal)jOTDetails["transaction"]["transactionAmount"]["amount"];

                // The balance is the account's available balance as reported in the transaction
                // details.
                decimal balance = (decimal)jOTDetails["transaction"]["accountBalanceAvailable"]["amount"];

                // Both dates keep only their calendar-day part, so the time of day is dropped.
                DateTime dateAccounting = ((DateTime)jOTDetails["transaction"]["bookingDate"]).Date;

                DateTime dateTransaction = ((DateTime)jOTDetails["transaction"]["transactionDate"]).Date;

                string contrahentName = "";
                string contrahentAccount = "";
                string title = "";

                // The else below belongs to the amount check, not to this payload check. If
                // payload is not a JSON object, neither branch runs and the counterparty name and
                // account stay empty.
                if(jOTDetails["payload"] is JObject)
                if(amount > 0.0M) {

                    if(jOTDetails["payload"]["senderFullName"] != null)
                        contrahentName = (string)jOTDetails["payload"]["senderFullName"] ?? "";
                    if(jOTDetails["payload"]["senderAccountNumber"] != null)
                        contrahentAccount = (string)jOTDetails["payload"]["senderAccountNumber"] ?? "";
                }
                else {
                    if(jOTDetails["payload"]["recipientFullName"] != null)
                        contrahentName = (string)jOTDetails["payload"]["recipientFullName"] ?? "";
                    if(jOTDetails["payload"]["recipientAccountNumber"] != null)
                        contrahentAccount = (string)jOTDetails["payload"]["recipientAccountNumber"] ?? "";
                }

                // The description is trimmed and becomes the title. It is also passed on for the
                // one type code whose label comes from the title.
                if(jOTDetails["transaction"]["transactionDescription"] != null)
                    title = ((string)jOTDetails["transaction"]["transactionDescription"] ?? "").Trim();

                // The type code is turned into a display label through the static map, falling
                // back to the title or to the raw code.
                string transactionType = DecodeTransactionType((string)jOTDetails["transaction"]["transactionType"], title);

                if(jOT["payload"] != null)
                    if(jOT["payload"]["structuredInformation"] != null) {

                        if(jOT["payload"]["structuredInformation"]["invoiceNumber"] != null) {
                            string invoice_number = (string)jOT["payload"]["structuredInformation"]["invoiceNumber"];
                        }

                        if(jOT["payload"]["structuredInformation"]["companyTaxId"] != null) {
                            string company_tax_id = (string)jOT["payload"]["structuredInformation"]["companyTaxId"];
                        }

                        if(jOT["payload"]["structuredInformation"]["freeText"] != null) {
                            string free_text = (string)jOT["payload"]["structuredInformation"]["freeText"];
                        }

                        if(jOT["payload"]["structuredInformation"]["taxAmount"] != null)
                            if(jOT["payload"]["structuredInformation"]["taxAmount"].Type != JTokenType.Null) {
                                decimal tax_amount = (decimal)((JObject)jOT["payload"]["structuredInformation"]["taxAmount"])["amount"];
                            }
                    }

                // Joins name, account and title with line breaks, skipping empty parts, then
                // trims. With name "A", no account and title "T" the text is "A" + newline + "T".
                // With only account "123", the leading newline is trimmed away and "123" remains.
                string text = "";
                if(!String.IsNullOrEmpty(contrahentName))
                    text += contrahentName;
                if(!String.IsNullOrEmpty(contrahentAccount))
                    text += Environment.NewLine + contrahentAccount;
                if(!String.IsNullOrEmpty(title))
                    text += Environment.NewLine + title;
                text = text.Trim();

                return new TransactionBase(transactionId, dateTransaction, dateAccounting, amount, balance, transactionType, text, contrahentName, title, contrahentAccount);

            }
            catch(Exception e) {
                // The message includes both the list entry and the detail JSON. The null return is
                // reached only if ThrowException comes back without throwing.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + e.Message + "\r\nDane:\r\n" + jOT.ToString() + "\r\nSzczegóły operacji:\r\n" + jOTDetails.ToString());
                return null;
            }
        }
    }
}
