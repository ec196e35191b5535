/*
 * Reads account summaries and transaction history from the bank's JSON API, on top of the session
 * handling in Pekao24SessionManager. The refresh keeps the session alive by probing a token
 * endpoint, and it loops for as long as IsSessionBrokenAndNeedReEstablish asks for another pass.
 * Account details work in one of two modes. One fills _accountsTags, which maps account numbers to
 * API ids. The other raises OnAccountProcessed for each account. History needs a tag from an
 * earlier tags-only call, and it may need strong customer authentication first. It then requests
 * transactions in backward 31-day windows and passes each entry through ParseTransaction.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Pekao - Pekao24 - Bank Pekao
    /// v3 API
    /// </summary>
    public class Pekao24SessionManagerProvider : Pekao24SessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Maps each account number to the id the API uses in history requests. It is filled only
        /// by PerformGetAccountDetailsImplementation with onlyTags set, and writes take a lock on
        /// the dictionary itself. History throws through ThrowNoAccountTag when a number is
        /// missing.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public Pekao24SessionManagerProvider() : base()
        {
            // Earliest history date this provider works with.
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// utrzymanie sesji
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            string responseString = "";
            string status = "";

            // Each pass first makes sure a session exists and returns when none can be opened. It
            // then probes the token endpoint. After an earlier authorisation failure or critical
            // exception, continue skips the probe and jumps straight to the while condition, which
            // sees the status left from the previous pass.
            do
            {
                //Mamy stworzoną sesję?
                if (!OpenNewSessionIfNeeded())
                    return;

                if (_authorizedHasFailed || _criticalExceptionOccured)
                    continue;

                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                try
                {
                    // A successful GET is taken as proof that the session is alive. The response
                    // body is not parsed.
                    req = CreateJsonGET("https://www.pekao24.pl/api/authentication/tokens");

                    //Próba wywołania
                    DoGET(req, out responseString);

                    status = "OK";
                }
                catch (WebException e)
                {
                    HttpStatusCode responseCode = HttpStatusCode.OK;

                    // Only 401 and 403 are mapped to statuses that the loop condition can act on.
                    // Any other HTTP error is rethrown with throw, which keeps its original stack.
                    HandleWebException(e, false, out responseCode);

                    if (responseCode == HttpStatusCode.Unauthorized)
                        status = "Unauthorized";
                    else if (responseCode == HttpStatusCode.Forbidden)
                        status = "Forbidden";
                    else
                        throw;
                }

            } while (IsSessionBrokenAndNeedReEstablish(status, "OK", responseString));

            //Uruchamiamy akcje delegowaną
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Returns the raw account summary body. The status code that DoGET reports is discarded.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest req = null;

            req = CreateJsonGET($"https://www.pekao24.pl/api/account/summary");

            return DoGET(req, out _);
        }

        /// <summary>
        /// Detale rachunków wirtualne i typowe
        /// </summary>
        /// <param name="a"></param>
        /// <param name="refreshString"></param>
        /// <param name="onlyTags"></param>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            // The summary is fetched on every call, in both tags-only mode and full-details mode.
            string responseString = GetAccountsCall();

            // result becomes true as soon as the array has one element. foundAccount becomes true
            // only when a is given and an entry's number matches it.
            bool result = false, foundAccount = false;
            string debugData = responseString;

            // Clearing first makes the map hold exactly the latest summary. Without it,
            // Dictionary.Add would throw for a number stored by an earlier call.
            if (onlyTags)
                lock (_accountsTags)
                    _accountsTags.Clear();

            try
            {
                // The summary must be a JSON array of account objects. A parse error, or any error
                // inside the loop, goes to the catch and is reported together with the raw
                // response.
                JArray j = JArray.Parse(responseString);

                for (int i = 0; i < j.Count; i++)
                {
                    result = true;

                    JObject jAcc = (JObject)j[i];

                    string accNumber = jAcc["accountNumber"].Value<string>();

                    //Czy to nasz rachunek?
                    if (a != null && accNumber == a.AccountNumber)
                        foundAccount = true;

                    // In tags mode no AccountProcessed events are raised, and tags are stored for
                    // every account, not only for a.
                    if (onlyTags)
                    {
                        string accTag = jAcc["id"].ToString();
                        // A duplicate account number in one response makes Add throw, and the
                        // catch turns that into the read error.
                        lock (_accountsTags)
                            _accountsTags.Add(accNumber, accTag);
                    }
                    else
                    {
                        string accLongName = jAcc["displayName"].ToString();

                        // availableBalance and balance are read separately, and the constructor
                        // receives balance before availableBalance.
                        decimal balance = jAcc["availableBalance"].Value<decimal>();
                        decimal balanceTotal = jAcc["balance"].Value<decimal>();
                        // Upper-casing makes "pln" and "PLN" produce the same currency code.
                        string accCurrency = jAcc["currency"].Value<string>().ToUpper();

                        AccountBase accOut = new AccountBase(BankInstitution, accNumber, accLongName, balanceTotal, balance, accCurrency);
                        // With a null a every account is reported. Otherwise only the matching one
                        // is reported, although every entry is still parsed.
                        if (a == null || accOut.AccountNumber == a.AccountNumber)
                            OnAccountProcessed(new AccountProcessedEA(accOut));
                    }
                }
            }
            catch (Exception e)
            {
                // Because the not-found check below runs before the empty check, an empty array
                // with a given account reports "account not found" rather than "no accounts".
                ThrowException($"Błąd odczytu informacji o kontach: {e.Message}.\r\nDane:\r\n{responseString}");
            }

            //Jeżeli nie odnaleziono rachunku
            if (!foundAccount && a != null)
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\nDane:\r\n{debugData}");

            //Nie odnaleziono żadnych danych
            if (!result)
                ThrowException($"Nie odnaleziono żadnych rachunków użytkownika '{UserContext}'.\r\nDane:\r\n{debugData}");
        }


        /// <summary>
        /// Passes the dates to the base unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Requires a stored tag for the account. When dateSince is at least PSD2_HISTORY_DAYS
        /// before today, it first runs strong authentication by SMS code or mobile-app
        /// confirmation. If the user cancels or the wait times out, it returns without any history.
        /// Otherwise it downloads transactions window by window, newest window first.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            // The tag must come from an earlier details call with onlyTags set, because this
            // method never fills the map.
            if(!_accountsTags.ContainsKey(account.AccountNumber))
                ThrowNoAccountTag(account);

            HttpWebRequest req = null;

            JObject jData = null;
            string responseString = "";

            //Dla starszych niż 90 dni trzeba uwierzytelnić
            if ((DateTime.Today - dateSince).TotalDays >= PSD2_HISTORY_DAYS)
            {
                // The difference is counted from today's midnight, so a dateSince exactly
                // PSD2_HISTORY_DAYS days back already triggers authentication. This first POST
                // names only the action. The reply carries a uuid that ties the later steps
                // together, plus the basic authorisation method.
                req = CreateJsonPOST($"https://www.pekao24.pl/api/authentication/customer/sca");

                //info o uwierzytelnieniu
                responseString = DoPOST(req, "{\"action\":\"ACCOUNT_TRANSACTION_HISTORY\"}");

                jData = JObject.Parse(responseString);

                string uuid = jData["uuid"].Value<string>();
                string authMethod = jData["authorizationMethods"]["basicMethod"].Value<string>();
                
                // For SMS the server is asked to send a code. The returned transaction number is
                // shown as a hint, and the entered code must be six digits.
                if(authMethod == "SMS")
                {
                    //Wywołaj SMSa
                    req = CreateJsonPOST($"https://www.pekao24.pl/api/authorization/sms/{uuid}/sms");
                    //pusty request
                    responseString = DoPOST(req, "");

                    jData = JObject.Parse(responseString);
                    string transactionNumber = jData["transactionNumber"].Value<string>();

                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
                    {
                        AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS,
                        AccountHistoryPSD2 = true,
                        AuthCodeValidator = @"\d{6}",
                        CodeNoHint = $"SMS nr {transactionNumber} z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}",
                        
                    };
                    OnAuthenticationCodeRequested(e);
                    // Cancelling here ends the call before any history request is made.
                    if (e.Cancel)
                        return;

                    string code = e.AuthCode;


                    req = CreateJsonPOST($"https://www.pekao24.pl/api/authentication/customer/sca");
                    // The code is posted back with the same uuid, and the response is not
                    // inspected here. If authorisation did not take effect, the transactions
                    // request below can fail with a 412 that mentions ACCOUNT_TRANSACTION_HISTORY.
                    responseString = DoPOST(req, "{\"action\":\"ACCOUNT_TRANSACTION_HISTORY\",\"uuid\":\"" + uuid + "\",\"authorizationMethod\":\"SMS\",\"authorizationCode\":\"" + code + "\"}");
                }
                else if(authMethod == "PEOPAY")
                {

                    // For mobile-app confirmation no code is typed. The user confirms in the app
                    // while this method polls the server.
                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction)
                    {
                        AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp,
                        CodeNoHint = $"Potwierdź dostęp do historii rachunku w aplikacji mobilnej",

                    };
                    OnAuthenticationCodeRequested(e);
                    if (e.Cancel)
                        return;

                    //Opóźnienie na rozruch
                    SlowDown(3000);

                    //Loop
                    DateTime timeCreated = DateTime.Now;
                    string authReqStatus = "";
                    HttpStatusCode responseCode = HttpStatusCode.OK;
                    // The deadline is measured from just after the initial 3 s pause and checked
                    // before each poll. With a 5 s pause per poll, 4.8 minutes (288 s) allows at
                    // most 57 polls, and fewer once request time adds up. On timeout the method
                    // returns without history.
                    do
                    {
                        if((DateTime.Now - timeCreated).TotalMinutes > 4.8 || authReqStatus == "AUTH_CANCELLED" || authReqStatus == "???" )
                        {
                            //timeout; quit
                            return;
                        }

                        //SLOW DOWN
                        SlowDown(5000);

                        req = CreateJsonHEAD($"https://www.pekao24.pl/api/authorization/peopay/{uuid}/result");
                        req.Accept = "application/vnd.pl.com.pekao.authorization.v1+json";
                        // Only a 200 from this HEAD request ends the wait. Any other code leaves
                        // authReqStatus unchanged, so polling continues.
                        DoGET(req, out _, ResponseEncoding, 0, out responseCode);
                        if(responseCode == HttpStatusCode.OK)
                        {
                            authReqStatus = "OK";

                            req = CreateJsonPOST($"https://www.pekao24.pl/api/authentication/customer/sca");

                            //Kod autoryzacyjny
                            try
                            {
                                // After the app confirms, the SCA endpoint is called again with
                                // the uuid and a null code to complete authentication.
                                DoPOST(req, "{\"action\":\"ACCOUNT_TRANSACTION_HISTORY\",\"uuid\":\"" + uuid + "\",\"authorizationMethod\":\"PEOPAY\",\"authorizationCode\":null}");
                            }
                            catch(WebException wexc)
                            {
                                //AUTH_CANCELLED
                                responseCode = HttpStatusCode.OK;
                                HandleWebException(wexc, true, out responseCode);

                                // Marking AUTH_CANCELLED makes the loop condition repeat, and the
                                // check at the top then returns without fetching history.
                                authReqStatus = "AUTH_CANCELLED";
                            }
                        }
                    } while (authReqStatus != "OK");


                }
                else
                    ThrowException($"Nieznana metoda uwierzytelniania - {authMethod}.");
            }

            // Windows cover dateTo-30 to dateTo, which is 31 days inclusive, and are clamped to
            // dateSince. Example with dateSince on day 1 and dateTo on day 74: the windows are
            // days 44–74, then 13–43, then 1–12, after which the loop stops. If dateSince is after
            // dateTo, a single request is sent with dateFrom later than dateTo.
            DateTime dateToTemp = dateTo;
            DateTime dateSinceTemp = dateToTemp.AddDays(-30);
            if (dateSinceTemp < dateSince)
                dateSinceTemp = dateSince;
            //Na razie filtr w dacie OD do kolejnych wywołań
            while (dateSinceTemp >= dateSince)
            {
                req = CreateJsonPOST($"https://www.pekao24.pl/api/account/transactions");

                try
                {
                    jData = new JObject();
                    // Sends the stored API id as a one-element array.
                    jData["accountIds"] = new JArray(_accountsTags[account.AccountNumber]);
                    jData["dateFrom"] = dateSinceTemp.DateTimeToString(@"y-M-d", true);
                    jData["dateTo"] = dateToTemp.DateTimeToString(@"y-M-d", true);
                    jData["synchronize"] = true;

                    responseString = DoPOST(req, jData.ToString(Newtonsoft.Json.Formatting.None));
                }
                catch (WebException e)
                {
                    string responseBody = "";
                    HttpStatusCode responseCode = HttpStatusCode.OK;
                    responseBody = HandleWebException(e, true, out responseCode);

                    // A 412 naming the history action means the server refused history beyond the
                    // window allowed without authentication. Every other error is reported with
                    // the server's response body.
                    if (responseCode == HttpStatusCode.PreconditionFailed && responseBody.Contains("ACCOUNT_TRANSACTION_HISTORY"))
                        ThrowException("Wymagane dodatkowe uwierzytelnianie.\r\nPobieranie historii operacji starszej niż 90 dni nie jest możliwe.");
                    ThrowException($"Wystąpił błąd przy pobieraniu historii operacji.\r\nSzczegóły:\r\n{e.Message}\r\n{responseBody}");
                }                

                // Each window's response is a JSON array of transactions. A null result from
                // ParseTransaction is skipped.
                foreach (JObject t in JArray.Parse(responseString))
                {
                    TransactionBase parsedTransaction = ParseTransaction(t);
                    if (parsedTransaction != null)
                        OnTransactionProccesed(new TransactionProcessedEA(account, parsedTransaction));
                }


                // This break is required. Once a window is clamped, dateSinceTemp equals dateSince
                // and would keep the while condition true forever.
                if (dateSinceTemp <= dateSince)
                    break;

                //Przesuń do tyłu
                dateToTemp = dateSinceTemp.AddDays(-1);
                // The next window ends the day before the current one starts, so windows neither
                // overlap nor leave gaps.
                dateSinceTemp = dateToTemp.AddDays(-30);
                if (dateSinceTemp < dateSince)
                    dateSinceTemp = dateSince;
            }
            
        }

        /// <summary>
        /// Builds a TransactionBase from one API entry. Any flag other than "INCOME" negates the
        /// amount, so an amount of 120.50 flagged EXPENSE becomes -120.50. Fees are always 0.
        /// Optional text fields default to "". Any failure is reported through ThrowException along
        /// with the entry's JSON.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jTransaction)
        {
            try
            {
                string transId = jTransaction["reference"].Value<string>();
                bool isIncome = jTransaction["incomeExpenseFlag"].Value<string>() == "INCOME";
                decimal transRawAmount = jTransaction["amount"].Value<decimal>();
                if (!isIncome)
                    transRawAmount = transRawAmount * -1M;

                decimal transFees = 0.0M;
                string transCategory = jTransaction["categoryName"].Value<string>();

                string partyName = "";
                if(jTransaction["partyName"] != null)
                    partyName = jTransaction["partyName"].Value<string>() ?? "";

                string partyAccount = "";
                if (jTransaction["partyAccount"] != null)
                    partyAccount = jTransaction["partyAccount"].Value<string>() ?? "";

                string title = "";
                // descriptionSecondLine is used only when the title key is absent. A title key
                // holding null yields "".
                if (jTransaction["title"] != null)
                    title = (jTransaction["title"].Value<string>() ?? "").Trim();
                else if (jTransaction["descriptionSecondLine"] != null)
                    title = (jTransaction["descriptionSecondLine"].Value<string>() ?? "").Trim();

                if (jTransaction["splitPaymentDescription"] != null)
                {
                    if (jTransaction["splitPaymentDescription"]["invoiceNumber"] != null)
                    {
                        string invoiceNumber = jTransaction["splitPaymentDescription"]["invoiceNumber"]?.Value<string>();
                    }
                    if (jTransaction["splitPaymentDescription"]["taxIdentifier"] != null)
                    {
                        string taxIdentifier = jTransaction["splitPaymentDescription"]["taxIdentifier"]?.Value<string>();
                    }
                    if (jTransaction["splitPaymentDescription"]["title"] != null)
                    {

                        string titleSplit = jTransaction["splitPaymentDescription"]["title"]?.Value<string>();
                    }
                    if (jTransaction["splitPaymentDescription"]["vatAmount"] != null)
                    {

                        decimal VATAmount = jTransaction["splitPaymentDescription"]["vatAmount"].Value<decimal>();
                    }
                }

                //Zlepiamy
                string senderRecipient = "";
                // Joins name, account and title with CRLF, skipping empty parts. Trim then removes
                // a leading CRLF, so an empty name, account "123" and title "Rent" give
                // "123\r\nRent".
                if (!string.IsNullOrEmpty(partyName))
                    senderRecipient += partyName;
                if (!string.IsNullOrEmpty(partyAccount))
                    senderRecipient += $"\r\n{partyAccount}";

                if (!string.IsNullOrEmpty(title))
                    senderRecipient += $"\r\n{title}";

                senderRecipient = senderRecipient.Trim();

                // Both dates drop their time of day.
                DateTime transBookDate = jTransaction["bookingDate"].Value<DateTime>().Date;
                DateTime transActionDate = jTransaction["transactionDate"].Value<DateTime>().Date;

                TransactionBase transOut = new TransactionBase(transId, transActionDate, transBookDate, transRawAmount, transFees,
                    transCategory, senderRecipient, partyName, title, partyAccount);

                return transOut;
            }
            catch (Exception e)
            {
                ThrowException($"Błąd podczas odczytywania informacji o transakcji:\r\n{e.Message}\r\nDane:\r\n{jTransaction.ToString()}");
                // This line is reached only if ThrowException returns, and the caller skips a null
                // result.
                return null;
            }
        }
    }
}
