/*
 * Reads the accounts and transaction history of a session opened by the EBP logon, using the
 * customer and access profile ids the base class stores. A refresh pings the app configuration
 * endpoint and reopens the session while it looks broken, then runs the delegated action. Account
 * details post to the account endpoint. They either raise an event per account or fill a map from
 * account number to account id. History uses that map, filling it from customer_settings when it
 * is empty, to page through transactions ten at a time; ParseTransaction turns each item into a
 * TransactionBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    public class AssecoEBPSessionManagerProvider : AssecoEBPSessionManager, ISessionManagerAccounts
    {
        #region atrybuty klasowe

        // accountNo / accountId  
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// History requests may start no earlier than the first day of 2001.
        /// </summary>
        public AssecoEBPSessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        /// <summary>
        /// Each pass first calls OpenNewSessionIfNeeded and stops on false. Otherwise it pings the
        /// app configuration endpoint. A 403 or 401 becomes the text "Forbidden" or "Unauthorized"
        /// and is passed to the broken-session check, while other web errors are rethrown. The pass
        /// repeats while that check, looking for maxInactiveIntervalInSec, reports a broken
        /// session. The last argument to PerformDelegatedAction is true only for one subclass.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string response = "";
            string result = "";
            do
            {
                // Zakończ przetwarzanie jeżeli uznano to za konieczne 
                if (!OpenNewSessionIfNeeded()) return;
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    // Potwierdzenie że sesja jest aktywna 
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    try
                    {
                        var req = CreateJsonGET($"{GetBaseURL()}/frontend-web/api/config/get/app_configuration.json");
                        response = DoGET(req);
                    }
                    catch (System.Net.WebException ex)
                    {
                        System.Net.HttpStatusCode httpStatus = System.Net.HttpStatusCode.OK;
                        HandleWebException(ex, false, out httpStatus);
                        if (httpStatus == System.Net.HttpStatusCode.Forbidden) response = "Forbidden";
                        else if (httpStatus == System.Net.HttpStatusCode.Unauthorized) response = "Unauthorized";
                        else throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(response, "maxInactiveIntervalInSec", result));
            // Gotowe - wyrzucić zdarzenie spowodowania żądania wykonania akcji właściwej
            PerformDelegatedAction(args, "", this is global::dorvaRel.SessionManager.Providers.ToyotaBankSessionManagerProvider ? true : false);
        }

        /// <summary>
        /// A page size of 10000 fetches all accounts in one reply; two subclasses also ask for
        /// limited-access and mass-payment accounts.
        /// </summary>
        private string GetAccountsCall()
        {
            System.Net.HttpWebRequest req = null;
            string data = "";
            string responseUri = "";
            req = CreateJsonPOST($"{GetBaseURL()}/frontend-web/api/account");
            if (this is global::dorvaRel.SessionManager.Providers.ToyotaBankSessionManagerProvider
                || this is global::dorvaRel.SessionManager.Providers.VWBankSessionManagerProvider)
            {
                data = DoPOST(req, $"{{\"accessProfileId\":\"{_accessProfileId}\",\"customerId\":\"{_customerId}\",\"pageSize\":10000,\"includeLimitedAccess\":true,\"allWithMassPayment\":true}}", out responseUri);
            }
            else
            {
                data = DoPOST(req, $"{{\"accessProfileId\":\"{_accessProfileId}\",\"customerId\":\"{_customerId}\",\"pageSize\":10000}}", out responseUri);
            }
            return data;
        }

        /// <summary>
        /// With onlyTags, the map is rebuilt from accountNo to accountId. Dictionary.Add throws if
        /// one account number appears twice. Otherwise an AccountBase is built from the balances,
        /// and the event is raised for every account when a is null, or only for the matching one.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string accountsJson = "";
            string rawAccountsJson;
            bool accessOK = false;
            bool defaultAccountExists = false;

            accountsJson = GetAccountsCall();
            rawAccountsJson = accountsJson;

            if (onlyTags)
            {
                lock (_accountsTags) { _accountsTags.Clear(); }
            }

            JArray accounts = JObject.Parse(accountsJson)["content"] as JArray;
            for (int i = 0; i < accounts.Count; i++)
            {
                accessOK = true;

                JObject t = (JObject)accounts[i];
                string nr = t["accountNo"].ToString();
                if (a != null && nr == a.AccountNumber) defaultAccountExists = true;
                if (onlyTags)
                {
                    string accountTag = t["accountId"].ToString();
                    lock (_accountsTags) { _accountsTags.Add(nr, accountTag); }
                }
                else
                {
                    string nazwa = t["accountName"].ToString();
                    decimal saldo = t["currentBalance"].Value<decimal>();
                    decimal dostepne = t["accessibleAssets"].Value<decimal>();
                    string waluta = t["currency"].ToString();
                    IAccount.AccountBase accountBase = new IAccount.AccountBase(BankInstitution, nr, nazwa, saldo, dostepne, waluta);
                    if (a == null || accountBase.AccountNumber == a.AccountNumber) OnAccountProcessed(new AccountProcessedEA(accountBase));
                }
            }

            // A requested account missing from the reply throws; an empty content list also
            // throws, because accessOK is set only inside the loop.
            if (!defaultAccountExists && a != null) ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + rawAccountsJson);
            if (!accessOK) ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + rawAccountsJson);
        }

        /// <summary>
        /// Only delegates to the base class, keeping its default dates.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string responseUri = "";
            // When the map is empty it is filled from customer_settings, where each id carries an
            // "@ACCOUNT" suffix that is removed. Example: "123@ACCOUNT" becomes "123".
            if (_accountsTags.Count == 0)
            {
                lock (_accountsTags) { _accountsTags.Clear(); }
                var req = CreateJsonPOST($"{GetBaseURL()}/frontend-web/api/customer_settings");
                var acc = (JArray)JObject.Parse(DoPOST(req, $"{{\"accessProfileId\":\"{_accessProfileId}\",\"customerId\":\"{_customerId}\",\"productType\":\"ACCOUNT\"}}", out responseUri))["content"];
                for (int i = 0; i < acc.Count; i++)
                {
                    JObject t = (JObject)acc[i];
                    string nr = t["accountNo"].ToString();
                    string accountTag = t["id"].ToString().Replace("@ACCOUNT", "");
                    lock (_accountsTags) { _accountsTags.Add(nr, accountTag); }
                }
            }

            //  jeżeli nie znaleziono tagu - przeładuj liste rachunków
            if (!_accountsTags.ContainsKey(account.AccountNumber)) ThrowNoAccountTag(account);

            // Pages start at 1 and go on while the page number is below totalPages. Example:
            // totalPages 3 fetches pages 1, 2 and 3, while totalPages 0 or 1 fetches only page 1.
            bool nextPage;
            int pageNo = 1;
            do
            {
                nextPage = false;
                
                var req = CreateGET($"{GetBaseURL()}/frontend-web/api/transaction" +
                        $"?accountId={_accountsTags[account.AccountNumber]}" +
                        $"&customerId={_customerId}" +
                        $"&dateFrom={FormatExt.DateTimeToString(dateSince, "Y-M-d", true)}" +
                        $"&dateTo={FormatExt.DateTimeToString(dateTo, "Y-M-d", true)}" +
                        "&isClearing=false" +
                        "&operationTitle=&operationType=" +
                        $"&pageNumber={pageNo}&pageSize={10}&periodCount=30&periodDefinitionType=range&periodUnitType=days");
                // Each page's content items are parsed and raised one by one, in server order.
                JObject historyPage = JObject.Parse(DoGET(req));
                int pagesTotal = historyPage["totalPages"].ToObject<int>();

                if (pageNo < pagesTotal) nextPage = true;
                foreach (JObject t in historyPage["content"] as JArray)
                {
                    ITransaction.TransactionBase trans = ParseTransaction(t);
                    OnTransactionProccesed(new TransactionProcessedEA(account, trans));
                }
                pageNo++;
            } while (nextPage);
        }

        /// <summary>
        /// Negates the amount for DEBIT items. Unless the type names a card charge, counterparty
        /// lines come from beneficiary for debits and from remitter for credits. A non-blank first
        /// line becomes the name, and every non-blank line joins the title with "\n" and "/n"
        /// turned into newlines. Any parse error throws with the item's JSON.
        /// </summary>
        protected virtual ITransaction.TransactionBase ParseTransaction(JObject t)
        {
            try
            {
                bool debet = t["side"].ToString().ToUpper() == "DEBIT";
                string nazwa = t["referenceNumber"].ToString();
                decimal kwota = t["amountInAccountCurrency"].Value<decimal>(); if (debet) { kwota *= -1; }
                decimal saldoPo = t["balanceAfterOperation"].Value<decimal>();          
                string typOperacji = t["transactionTypeDesc"].ToString();                
                DateTime dataOperacji = GetEpochDate(t["transactionDate"].ToObject<long>()).AddDays(1).Date;             // dodawanie dnia - bo przetwarzanie daty odbywa się gdzieś poza naszym zasięgiem i wychodzi dzień wcześniej
                DateTime dataKsiegowania = GetEpochDate(t["bookingDate"].ToObject<long>()).AddDays(1).Date;                 // dodawanie dnia - bo przetwarzanie daty odbywa się gdzieś poza naszym zasięgiem i wychodzi dzień wcześniej
                string numerRachunkuKontrahenta = t["oppositeAccountNo"].ToString() ?? "";

                string nazwaKontrahenta = "";
                string tytul = "";
                    if (!typOperacji.ToLower().Contains("obciążenie kartą"))
                    {
                        if (debet)
                        {
                            JArray daneKontrahenta = t["beneficiary"] as JArray;
                            if (daneKontrahenta != null)
                            {
                                for (int i = 0; i <= daneKontrahenta.Count - 1; i++)
                                {
                                    JToken line = daneKontrahenta[i];
                                    if (line.ToString().Trim().Length > 0)
                                    {
                                        if (i == 0) { nazwaKontrahenta = line.ToString().Trim(); }
                                        tytul += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
                                    }
                                }
                            }
                        }
                        else
                        {
                            JArray daneKontrahenta = t["remitter"] as JArray;
                        if (daneKontrahenta != null)
                        {
                            for (int i = 0; i <= daneKontrahenta.Count - 1; i++)
                            {
                                JToken line = daneKontrahenta[i];
                                if (line.ToString().Trim().Length > 0)
                                {
                                    if (i == 0) { nazwaKontrahenta = line.ToString().Trim(); }
                                    tytul += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
                                }
                            }
                        }
                        }
                        tytul = tytul.Trim();

                        // The counterparty account number goes on its own line after the
                        // counterparty lines.
                        if (numerRachunkuKontrahenta.Length > 0) tytul = tytul + Environment.NewLine + numerRachunkuKontrahenta;
                    }

                string tytulPrzelewu = "";
                string tresc = "";
                // Non-blank description entries are joined. If "Treść: " occurs, only the text
                // after it is kept. Example: "Przelew\r\nTreść: Faktura 12" gives "Faktura 12",
                // which becomes the transfer title and is appended to the title.
                foreach (JToken description in t["description"])
                {
                    if (description.Type != JTokenType.Null)
                    {
                        string val = description.Value<string>();
                        if (val == null) val = "";
                        if (!string.IsNullOrEmpty(val.Trim()))
                            tresc += description + "\r\n";
                    }
                }
                tresc = tresc.Trim();
                if (tresc.Contains("Treść: ")) tresc = tresc.Substring(tresc.IndexOf("Treść: ") + "Treść: ".Length);
                if (tresc.Length > 0)
                {
                    tytulPrzelewu = tresc;
                    tytul = tytul + "\r\n" + tresc;
                }
                tytul = tytul.Trim();
                return new TransactionBase(nazwa, dataOperacji, dataKsiegowania, kwota, saldoPo, typOperacji, tytul, nazwaKontrahenta, tytulPrzelewu, numerRachunkuKontrahenta);
            }
            catch (Exception ex)
            {
                ThrowException("Błąd przetwarzania operacji:\r\n" + ex.Message + "\r\nDane:\r\n" + t.ToString());
                return null;
            }
        }

    }
}
