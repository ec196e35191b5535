/*
 * Adds account and history handling to the business web-API session manager. The refresh loop only
 * makes sure a session exists and reports the connection as in progress before running the
 * delegated action. Account details parse a JSON account array in one of two modes. One fills
 * _accountsTags with a map from account number to id. The other raises OnAccountProcessed. History
 * requests are rejected for every account and date range.
 */
using System;
using System.Collections.Generic;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using dorvaRel.Crypto.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Pekao - PekaoBiznes24 przez RWD
    /// </summary>
    public class PekaoBiznes24RWDSessionManagerProvider : PekaoBiznes24RWDSessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Maps account numbers to account ids. It is filled only in tags-only mode, with writes
        /// locked on the dictionary.
        /// </summary>
        Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public PekaoBiznes24RWDSessionManagerProvider() : base()
        {
            // Earliest history date this provider works with.
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// utrzymanie sesji
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string responseString = "";
            string status = "";
            
            // No request is made in this loop, so status and responseString stay empty when passed
            // to IsSessionBrokenAndNeedReEstablish, which decides whether to repeat. After a
            // failure flag is set, continue skips the status report and goes straight to that
            // check.
            do
            {
                //Mamy stworzoną sesję?
                if (!OpenNewSessionIfNeeded())
                    return;

                if (_authorizedHasFailed || _criticalExceptionOccured)
                    continue;

                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

            } while (IsSessionBrokenAndNeedReEstablish(status, "OK", responseString));

            //Uruchamiamy akcje delegowaną
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Detale rachunków wirtualne i typowe
        /// </summary>
        /// <param name="a"></param>
        /// <param name="refreshString"></param>
        /// <param name="onlyTags"></param>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string responseString = "[]";

            // result becomes true as soon as one array element exists. foundAccount becomes true
            // only when a is given and a number matches it.
            bool result = false, foundAccount = false;
            string debugData = responseString;

            // Clearing first prevents Dictionary.Add from throwing on numbers stored by an earlier
            // call.
            if (onlyTags)
                lock (_accountsTags)
                    _accountsTags.Clear();

            try
            {
                JArray j = JArray.Parse(responseString);

                for (int i = 0; i < j.Count; i++)
                {
                    result = true;

                    JObject jAcc = (JObject)j[i];

                    string accNumber = jAcc["accountNumber"].Value<string>();

                    //Czy to nasz rachunek?
                    if (a != null && accNumber == a.AccountNumber)
                        foundAccount = true;

                    // Tags mode stores every account and raises no AccountProcessed events.
                    if (onlyTags)
                    {
                        string accTag = jAcc["id"].ToString();
                        lock (_accountsTags)
                            _accountsTags.Add(accNumber, accTag);
                    }
                    else
                    {
                        string accLongName = jAcc["displayName"].ToString();

                        decimal balance = jAcc["availableBalance"].Value<decimal>();
                        decimal balanceTotal = jAcc["balance"].Value<decimal>();
                        string accCurrency = jAcc["currency"].Value<string>().ToUpper();

                        AccountBase accOut = new AccountBase(BankInstitution, accNumber, accLongName, balanceTotal, balance, accCurrency);
                        // A null a reports every account. Otherwise only the matching one is
                        // reported.
                        if (a == null || accOut.AccountNumber == a.AccountNumber)
                            OnAccountProcessed(new AccountProcessedEA(accOut));
                    }
                }
            }
            catch (Exception e)
            {
                // The not-found check below runs before the empty check, so an empty array with a
                // given account reports "account not found".
                ThrowException($"Błąd odczytu informacji o kontach: {e.Message}.\r\nDane:\r\n{responseString}");
            }

            //Jeżeli nie odnaleziono rachunku
            if (!foundAccount && a != null)
                ThrowException($"Nie odnaleziono rachunku użytkownika '{UserContext}': {a.AccountNumber}.\r\nDane:\r\n{debugData}");

            //Nie odnaleziono żadnych danych
            if (!result)
                ThrowException($"Nie odnaleziono żadnych rachunków użytkownika '{UserContext}'.\r\nDane:\r\n{debugData}");
        }


        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            // Passes the dates to the base unchanged.
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Every history request ends in ThrowSystemCurrentlyNotSupported.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            //Na start nie obsługujemy
            ThrowSystemCurrentlyNotSupported();
        }
    }
}
