/*
 * Reads balances and balance-history entries from the Stripe REST API and turns them into account
 * and transaction events. A refresh fetches /v1/balance, repeating the request while the session
 * is judged broken, and hands the raw JSON to PerformDelegatedAction.
 * PerformGetAccountDetailsImplementation parses a balance JSON of that shape per currency and
 * raises OnAccountProcessed. History is paged through /v1/balance/history with starting_after, and
 * each entry is fetched again from /v1/balance_transactions with source and customer expanded, so
 * ParseTransaction can combine both into one transaction. Amounts arrive in minor units and are
 * divided by 100 throughout, and provider configuration chooses which amount becomes the
 * transaction amount and can switch on a diagnostic mode.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager.Actions;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using dorvaRel.Base.Helpers;
using System.Net;
using dorvaRel.SessionManager.Events;

namespace dorvaRel.SessionManager.Providers
{
    public class StripeSessionManagerProvider : StripeSessionManager, Interfaces.ISessionManagerAccounts, Interfaces.ISessionManager
    {
        /// <summary>
        /// Sets a fixed, early lower bound on how far back account history may be requested.
        /// </summary>
        public StripeSessionManagerProvider()
        {
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }

        /// <summary>
        /// Fetches the raw balance JSON and passes it to the delegated action. Each pass first
        /// makes sure a session exists, and returns without calling the action if one cannot be
        /// opened. The GET is skipped when authorization has failed or a critical exception is
        /// flagged, which leaves s empty. The loop repeats while IsSessionBrokenAndNeedReEstablish
        /// judges the response to need a new session, so a lost session is reopened and the request
        /// sent again.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string s = "";
            string cookies = "";
            
            do
            {
                if (!OpenNewSessionIfNeeded())
                {
                    // Przerywamy, bo nie udało się nawiązać połączenia.
                    return;
                }

                if ((!base._authorizedHasFailed) && (!base._criticalExceptionOccured))
                {
                    // Korzystamy z "mocniejszego" komunikatu dla napisu "W toku" w przypadku synchronicznego odświeżania salda.
                    OnConnectionStatusChanged(dorvaRel.SessionManager.Events.ConnectionStatusEnum.csInProgress);
                    s = DoGET(GetBASEURL() + "/v1/balance");

                }

            } while (IsSessionBrokenAndNeedReEstablish(s, "balance", cookies));

            // Only the response from the last pass reaches the action, and it is empty if the GET
            // was skipped.
            base.PerformDelegatedAction(args, s);

        }

        /// <summary>
        /// Parses a balance JSON that has 'available' and 'pending' arrays. With account null,
        /// every currency is published as a separate account. Otherwise only the entry whose
        /// upper-cased currency equals account.AccountCurrency is published, and a missing match is
        /// reported after the loop. With onlyTags true nothing is built or published; only the
        /// found and read flags are set.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string jsonString, bool onlyTags)
        {
            // accountInfoRead becomes true as soon as one available entry exists, so an empty
            // 'available' array leaves it false and triggers the last error below.
            bool accountInfoRead = false;
            bool accountFound = false;

            try
            {
                JObject parsedJson = JObject.Parse(jsonString);
                // "available" is walked by index; "pending" entries are matched to it by currency.
                JArray balancesAvailable = (JArray)parsedJson["available"];
                JArray balancesPending = (JArray)parsedJson["pending"];

                for (int i = 0; i < balancesAvailable.Count; i++)
                {
                    accountInfoRead = true;
                    // Upper-cased so that the comparison with AccountCurrency does not depend on
                    // the case the API returns.
                    string aktAccountCurrency = balancesAvailable[i]["currency"].Value<string>().ToUpper();
                    if ((account != null) && (aktAccountCurrency == account.AccountCurrency))
                    {
                        // Pobierane dane dotyczą interesującego nas rachunków.
                        accountFound = true;
                    }

                    if (!onlyTags)
                    {
                        // Amounts are in minor units, so an available amount of 12345 becomes
                        // 123.45. Pending entries of 500 and 250 in the same currency sum to 750,
                        // which gives 7.50 as the second balance.
                        decimal aktBalanceAvailable =
                            balancesAvailable[i]["amount"].Value<decimal>() / 100;
                        // The pending amount is used as the second balance, so it is taken from
                        // the pending entries of the same currency.
                        decimal aktBalance =
                            balancesPending.Where(p => p["currency"].Value<string>().ToUpper() == aktAccountCurrency).Sum(p => p["amount"].Value<decimal>()) / 100;

                        // Account number and name are copied from the requested account when one
                        // is given and are empty otherwise; the ?? also covers null properties.
                        AccountBase newAccountWithParams = new AccountBase(
                            BankInstitution,
                            ((account != null) ? account.AccountNumber : "") ?? "",
                            ((account != null) ? account.AccountName : "") ?? "",
                            aktBalanceAvailable,
                            aktBalance,
                            aktAccountCurrency);
                        // Jeżeli pobieramy wszystkie rachunki, to kazdy z nich jest publikowany.
                        if ((account == null) || (aktAccountCurrency == account.AccountCurrency))
                        {
                            OnAccountProcessed(new AccountProcessedEA(newAccountWithParams));
                        }
                    }


                }
            }
            catch (Exception e)
            {
                // Any parse failure, including a missing array, ends up here with the raw JSON
                // attached.
                ThrowException("Błąd odczytu informacji o kontach: " + e.Message + ".\r\nDane:" + "\r\n" + jsonString);
            }

            // Checked after the loop, so a currency that is absent from 'available' is reported
            // with the raw JSON even though parsing succeeded.
            if ((!accountFound) && (account != null))
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + "." + "\r\nDane:" + "\r\n" + jsonString);
            }

            if (!accountInfoRead)
            {
                ThrowException("Nie rozpoznano żadnych rachunków użytkownika." + "\r\nDane:" + "\r\n" + jsonString);
            }
        }

        /// <summary>
        /// Publishes balance-history entries for one account from the start of dateSince to the end
        /// of dateTo, raising OnTransactionProccesed for each parsed entry. Pages of up to 100
        /// entries are requested, and the loop continues while the response's has_more is true.
        /// Each entry costs an extra request for its expanded source and customer. account must not
        /// be null, because its currency is read to filter the query.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest Req = null;
            string jsonResponse = "";

            // Będziemy weryfikować czy w sposobie konfiguracji providera ustawiono tryb Debugowania oraz wartość po której poszukiwać linijki dla diagnozy.
            // Tryb debugowania gromadzi w logu wszystkie dane na potrzeby diagnozy. 
            string transactionAmountImportKind = "";
            bool debugMode = false;
            string debugStatementPart = "";

            // Optional provider configuration. TransactionAmountImportKind picks the amount field,
            // and the mere presence of DebugMode turns on diagnostics, with its value used as the
            // text searched for in descriptions.
            JObject providerParams = GetSessionManagerProviderConfiguration();
            if (providerParams != null)
            {
                if (providerParams["TransactionAmountImportKind"] != null)
                {
                    // W zależności od wariantu konfiguracji importu danych, zastosujemy odpowiednie pole
                    // jako kwota transakcji.
                    transactionAmountImportKind = providerParams["TransactionAmountImportKind"].Value<string>();
                }

                if (providerParams["DebugMode"] != null)
                {
                    debugMode = true;
                    debugStatementPart = providerParams["DebugMode"].Value<string>();
                }
            }


            // (Loop) Zmienna wskazuje czy jest kolejna strona do pobrania.
            bool hasMore = false;
            // Holds the id of the last entry seen, which is the cursor for the next page.
            string startingAfter = "";

            do
            {
                 hasMore = false;


                // The range covers whole days. created[gte] is midnight at the start of dateSince,
                // and created[lte] is midnight after dateTo minus one second, that is 23:59:59 on
                // dateTo. The currency is upper-cased from the account, and 100 is the page size.
                string cmdParameter = String.Format("created[gte]={0}&created[lte]={1}&currency={2}&limit={3}&expand[]=data.source"
                    , GetEpochDateInSec(dateSince.Date) 
                    , GetEpochDateInSec(dateTo.Date.AddDays(1).AddSeconds(-1)), account.AccountCurrency.ToUpper(), 100);
                // The first page is sent without a cursor; later pages continue after the last id
                // of the previous page.
                if (!string.IsNullOrEmpty(startingAfter))
                {
                    cmdParameter += "&starting_after=" + startingAfter;
                }

                Req = CreateJsonGET(GetBASEURL() + "/v1/balance/history?" + cmdParameter);

                // Ważne - jest to wstępne pobieranie i parsowanie danych, które jest następnie przekazywane do 
                // właściwych funkcji i powinny błędy być lockalnie przechwytywane.
                try
                {
                    jsonResponse = DoGET(Req);
                }
                catch (WebException e)
                {
                    // Odczyt odpowiedzi serwera w celu przechwycenia statusu odpowiedzi.
                    HttpStatusCode statusCode = HttpStatusCode.OK;
                    // The response body is read out of the WebException so it can be included in
                    // the reported error; no retry happens here.
                    jsonResponse = HandleWebException(e, true, out statusCode);
                    // W razie potrzeby na poziomie wynikowym odpowiedzi można decydować szczególne parsowania i akcje. 
                    ThrowException("Wystąpił błąd podczas pobierania historii operacji:\r\n" + e.Message + "\r\nDane:\r\n" + jsonResponse);
                }


                JObject accountRep = JObject.Parse(jsonResponse);
                // An empty data array skips processing, but has_more is still read to decide
                // whether to continue.
                JArray transactionsRep = accountRep["data"].Value<JArray>();

                if (transactionsRep.Count > 0)
                {
                    foreach (JObject t in transactionsRep)
                    {
                        // Overwritten for each entry, so after the loop it holds the last id of
                        // the page, which is the value starting_after needs.
                        startingAfter = t["id"].Value<string>();
                        // A second request for the same id with source and source.customer
                        // expanded; ParseTransaction reads the customer name, email and address
                        // from this object.
                        JObject tD = JObject.Parse(DoGET(CreateJsonGET(GetBASEURL() + "/v1/balance_transactions/" + startingAfter + "?expand[]=source&expand[]=source.customer")));


                        ITransaction.TransactionBase tBase = ParseTransaction(t, tD, transactionAmountImportKind);
                        if (tBase != null)
                        {
                            OnTransactionProccesed(new TransactionProcessedEA(account, tBase));
                        }

                        // A kind such as 'NetAmount,FeeAmount' yields a second, fee-only
                        // transaction. The first parse uses the leading kind, and this one forces
                        // the FEE branch. For example, amount 10000, fee 320 and net 9680 give
                        // 96.80 and a separate -3.20. A zero fee is not published.
                        if (transactionAmountImportKind.Contains(",FeeAmount"))
                        {
                            ITransaction.TransactionBase tBaseFullFee = ParseTransaction(t, tD, "FeeAmount");
                            if ((tBaseFullFee != null) && (tBaseFullFee.TransactionAmount != 0))
                            {
                                OnTransactionProccesed(new TransactionProcessedEA(account, tBaseFullFee));
                            }
                        }

                        if (debugMode)
                        {
                            // W przypadku konfiguracji dla providera zawierającej ustawienie trybu diagnozy oraz
                            // treści po której poszukiwać rekordu, w tym wyjątku prezentujemy dane.
                            // Trafienie tego wyjątku należy interpretować jako sukces, ponieważ dzięki niemu można
                            // uzyskać wgląd w dane do analizy importu.
                            if (tBase.TransactionDescription.Contains(debugStatementPart))
                            {
                                ThrowException("Komunikat diagnostyczny.\r\nDane:\r\n" + t.ToString(Formatting.None) + "\r\n" + tD.ToString(Newtonsoft.Json.Formatting.None));
                            }
                        }

                        
                    }
                }

                // has_more comes from the list response, and paging stops when it is false.
                hasMore = accountRep["has_more"].Value<bool>();

            } while(hasMore);
        }

        /// <summary>
        /// Builds one TransactionBase from a balance-history entry (jO) and its expanded detail
        /// (jODetails). Dates are the calendar days of the Unix created and available_on stamps.
        /// The amount is chosen by the prefix of transactionAmountImportKind. The description is
        /// assembled from customer data, a fee summary and the entry's own description. Any failure
        /// is reported with both JSON objects, and ret is then returned as null.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jO, JObject jODetails, string transactionAmountImportKind)
        {
            ITransaction.TransactionBase ret = null;
            try
            {
                string tId = jO["id"].Value<string>();
                DateTime tDate = dorvaRel.Base.Helpers.DateTimeExt.UnixTimeStampToDateTime(jO["created"].Value<long>()).Date;
                DateTime tAvailableOn = dorvaRel.Base.Helpers.DateTimeExt.UnixTimeStampToDateTime(jO["available_on"].Value<long>()).Date;
                string tType = jO["type"].Value<string>() ?? "";
                
                // Converts minor units to major units, so 10000 becomes 100.00; fee and net are
                // converted the same way.
                decimal curAmount = jO["amount"].Value<decimal>() / 100;
                decimal curFee = jO["fee"].Value<decimal>() / 100;
                decimal curNet = jO["net"].Value<decimal>() / 100;

                // No running balance is derived here, so every transaction carries 0.
                decimal curBalance = 0.0m;

                // Always built and formatted with nfPL, so it is always part of the description.
                string feeDesc = "Kwota brutto:" + curAmount.ToString("0.00", nfPL) + "; Kwota netto:" + curNet.ToString("0.00", nfPL) + "; Prowizja:" + curFee.ToString("0.00", nfPL);

                // Only the start of the kind is tested, so 'NetAmount,FeeAmount' uses the net
                // amount here. An empty or unrecognised kind leaves the gross amount, the same as
                // GrossAmount.
                if (transactionAmountImportKind.StartsWith("GrossAmount"))
                {
                    curAmount = 1 * curAmount;
                }
                else if (transactionAmountImportKind.StartsWith("NetAmount"))
                {
                    curAmount = curNet;
                }
                else if (transactionAmountImportKind.StartsWith("FeeAmount"))
                {
                    // The FEE type and the negative amount let the fee entry be told apart from
                    // the main entry.
                    tType = "FEE";
                    // Prowizja to zawsze minus.
                    curAmount = -1 * curFee;
                }
                



                string tName = "";
                string tEmail = "";
                string tAddress = "";
                // source may be missing or JSON null. customer is read only when expansion
                // returned an object rather than a plain id.
                if ((jODetails["source"] != null) && (jODetails["source"].Type != JTokenType.Null))
                {
                    
                    if ((jODetails["source"]["customer"]!=null)
                        && (jODetails["source"]["customer"].Type != JTokenType.Null)
                        && (jODetails["source"]["customer"].Type == JTokenType.Object)
                        )
                    {
                        if (jODetails["source"]["customer"]["name"] != null)
                        {
                            tName = jODetails["source"]["customer"]["name"].Value<string>() ?? "";
                        }
                        if (jODetails["source"]["customer"]["email"] != null)
                        {
                            tEmail = jODetails["source"]["customer"]["email"].Value<string>() ?? "";
                        }
                    }


                    JObject address = null;                                        

                    if ((jODetails["source"]["customer"] != null)
                        && (jODetails["source"]["customer"].Type != JTokenType.Null)
                        && (jODetails["source"]["customer"].Type == JTokenType.Object)
                        && (jODetails["source"]["customer"]["address"] != null)
                        )
                    {
                        address = jODetails["source"]["customer"]["address"].Value<JObject>();
                    }

                    // The billing_details address is the fallback when the customer has no
                    // address.
                    if ((address == null)
                        && (jODetails["source"]["billing_details"] != null)
                        && (jODetails["source"]["billing_details"].Type != JTokenType.Null)
                        && (jODetails["source"]["billing_details"]["address"] != null)
                        )
                    {
                        address = jODetails["source"]["billing_details"]["address"].Value<JObject>();
                    }
                    

                    // Lines are joined with newlines. An empty line2 adds nothing, because a
                    // newline followed by an empty string trims away. A postal line with missing
                    // trailing parts is trimmed at its end.
                    if (address != null)
                    {
                        tAddress = address["line1"].Value<string>() ?? "";
                        string tLine2 = address["line2"].Value<string>() ?? "";
                        tAddress += (Environment.NewLine + tLine2).TrimEnd();
                        tAddress += (Environment.NewLine + address["postal_code"].Value<string>() + " " + address["city"].Value<string>() + " " + address["country"].Value<string>()).TrimEnd();
                        tAddress = tAddress.Trim();
                    }

                }

                // Uwaga: nie powinno być użwane reporting_category - moząc mieć iunny numer odniesienia.
                string tDescription1 = jO["description"].Value<string>() ?? "";
                // Parts are added in the order name, address, email, fee summary and description,
                // each on a new line. The final Trim drops the leading newline when the name is
                // empty.
                string tDescription1_2 = "";                
                if (!string.IsNullOrEmpty(tName))
                {
                    tDescription1_2 += tName;
                }
                if (!string.IsNullOrEmpty(tAddress))
                {                    
                    tDescription1_2 += Environment.NewLine + tAddress;
                }
                if (!string.IsNullOrEmpty(tEmail))
                {                    
                    tDescription1_2 += Environment.NewLine + tEmail;
                }

                if (!string.IsNullOrEmpty(feeDesc))
                {
                    tDescription1_2 += Environment.NewLine + feeDesc;
                }


                if (!string.IsNullOrEmpty(tDescription1))
                {
                    tDescription1_2 += Environment.NewLine + tDescription1;
                }
                tDescription1_2 = tDescription1_2.Trim();

                string tCategory = jO["reporting_category"].Value<string>();
                string tStatus = jO["status"].Value<string>();

                // The customer name fills the counterparty slot and the raw description fills the
                // detail slot. No opposite account number is available, so the last slot is empty.
                ret = new TransactionBase(
                    tId.ToString(),
                    tDate,
                    tAvailableOn,
                    curAmount, 
                    curBalance, 
                    tType, 
                    tDescription1_2, tName, tDescription1, "");

            }
            catch (Exception ex)
            {
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:" + "\r\n" + jO.ToString() +
                    "\r\nDane (szczegóły):" + "\r\n" + jODetails.ToString());
            }

            return ret;
        }


    }

}
