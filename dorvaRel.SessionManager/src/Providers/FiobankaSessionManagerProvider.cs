/*
 * Exposes the bank token session as an account source. Refresh, account details and history all
 * call the same periods endpoint. Refresh fetches today's period and retries while the session
 * check rejects it. Account details read the statement's info block. History fetches the requested
 * range in one call and raises an event per entry. Transaction fields come from numbered columnN
 * objects, each holding its data under value.
 */
using Newtonsoft.Json.Linq;
using IAccount;
using System;
using dorvaRel.Base;
using dorvaRel.SessionManager.Actions;
using static dorvaRel.Base.Helpers.FormatExt;

namespace dorvaRel.SessionManager.Providers
{
    public class FiobankaSessionManagerProvider : FiobankaSessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts
    {
        public FiobankaSessionManagerProvider()
            : base()
        {
            // History is accepted back to 1 January 2001.
            MinAccountHistoryDate = new System.DateTime(2001, 1, 1);
        }

        /// <summary>
        /// Unlike logon, a WebException here is not rethrown. The handled error text becomes the
        /// response, and IsSessionBrokenAndNeedReEstablish judges it by the accountId key and the
        /// final URI.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string responseUri = "";
            string rs = "";
            do
            {
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }

                if (!_authorizedHasFailed & !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(dorvaRel.SessionManager.Events.ConnectionStatusEnum.csInProgress);

                    try
                    {
                        // SlowDown runs before each request this class sends.
                        SlowDown();

                        rs = DoGET(GetBASEURL() + "/rest/periods/" + Token + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(DateTime.Today, "y-M-d", true) + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(DateTime.Today, "y-M-d", true) + "/transactions.json", out responseUri);
                    }
                    catch (System.Net.WebException wex)
                    {
                        System.Net.HttpStatusCode httpResponseCode = System.Net.HttpStatusCode.OK;
                        string s = HandleWebException(wex, true, out httpResponseCode);
                        rs = s;
                    }
                }
            }
            while (IsSessionBrokenAndNeedReEstablish(rs, "accountId", responseUri));
            this.PerformDelegatedAction(args, rs);
        }

        /// <summary>
        /// The account number is the IBAN without its first two characters, so "CZ1234" gives
        /// "1234". A given account that does not match, or a response without accountStatement, is
        /// reported through ThrowException. onlyTags suppresses the event but keeps that check.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags)
        {
            bool found = false;

            JObject jO = JObject.Parse(jsonString);
            if (jO["accountStatement"] != null)
            {
                JObject jOInfo = jO["accountStatement"].Value<JObject>("info");
                string bankNrb = jOInfo.Value<string>("iban").Substring(2);
                if (a != null)
                {
                    if (bankNrb == a.AccountNumber) found = true;
                }
                if (!onlyTags)
                {
                    // closingBalance is used as both the balance and the available funds.
                    decimal bankSaldo = jOInfo.Value<decimal>("closingBalance");
                    string currencyCode = jOInfo.Value<string>("currency").ToUpper();
                    IAccount.AccountBase aN = new IAccount.AccountBase(BankInstitution, bankNrb, "", bankSaldo, bankSaldo, currencyCode);
                    if (a == null || aN.AccountNumber == a.AccountNumber)
                    {
                        OnAccountProcessed(new dorvaRel.SessionManager.Events.AccountProcessedEA(aN));
                    }
                }
            }
            if (!found && a != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + "\r\nDane:\r\n" + jsonString);
            }
        }


        protected override void SetAccountHistoryDefaultDates(ref System.DateTime dateSince, ref System.DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// The whole range is fetched in one request, and latestTransaction is not used. A
        /// WebException is not rethrown. The handled error text goes into rs, so the parse and the
        /// accountStatement lookup below work on it.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {

            string rs = "";

            SlowDown();
            try
            {
                rs = DoGET(GetBASEURL() + "/rest/periods/" + Token + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(dateSince, "y-M-d", true) + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(dateTo, "y-M-d", true) + "/transactions.json");
            }
            catch (System.Net.WebException wex)
            {
                System.Net.HttpStatusCode httpResponseCode = System.Net.HttpStatusCode.OK;
                string s = HandleWebException(wex, true, out httpResponseCode);
                rs = s;
            }

            JObject jO = JObject.Parse(rs);
            // Entries are read from accountStatement.transactionList.transaction in the order the
            // response lists them.
            foreach (JObject transaction in jO["accountStatement"].Value<JObject>("transactionList")["transaction"].Value<JArray>())
            {

                ITransaction.TransactionBase t = ParseTransaction(transaction);
                this.OnTransactionProccesed(new dorvaRel.SessionManager.Events.TransactionProcessedEA(account, t));
            }
        }

        private ITransaction.TransactionBase ParseTransaction(JObject jOT)
        {
            ITransaction.TransactionBase transaction = null;
            try
            {

                // column22 is read as a 64-bit number and becomes the external id.
                string transactionID = jOT["column22"]["value"].Value<Int64>().ToString();
                string externalId = transactionID;
                // Only the first ten characters are parsed as yyyy-MM-dd, so any time or offset
                // after the date is dropped.
                DateTime issueDate = DateTime.ParseExact(jOT["column0"]["value"].Value<string>().Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                decimal amount = jOT["column1"]["value"].Value<decimal>();
                
                string userInfo = "";
                // An optional column may be absent or hold no values, and either case leaves its
                // string empty.
                if (jOT["column10"] != null && jOT["column10"].HasValues)
                {
                    userInfo = jOT["column10"]["value"].Value<string>() ?? "";
                }

                string paymentMethod = "";
                if (jOT["column8"] != null && jOT["column8"].HasValues)
                {
                    paymentMethod = jOT["column8"]["value"].Value<string>() ?? "";
                }

                string paymentTitle = "";
                if (jOT["column5"] != null && jOT["column5"].HasValues)
                {
                    paymentTitle = jOT["column5"]["value"].Value<string>() ?? "";
                }


                string senderNr = "";
                if (jOT["column2"] != null && jOT["column2"].HasValues)
                {
                    senderNr = jOT["column2"]["value"].Value<string>() ?? "";
                }

                string senderName = "";
                if (jOT["column27"] != null && jOT["column27"].HasValues)
                {
                    senderName = jOT["column27"]["value"].Value<string>() ?? "";
                }

                string comment = "";
                if (jOT["column16"] != null && jOT["column16"].HasValues)
                {
                    comment = jOT["column16"]["value"].Value<string>() ?? "";
                }



                // The reference joins the payment title and sender name. Trim removes the space
                // when either one is missing.
                string refer = (paymentTitle+" "+ senderName).Trim();

                // The description lists user info, sender number, reference and comment on
                // separate lines. Trim removes the leading newline when user info is empty.
                string desc = "";
                if (!string.IsNullOrEmpty(userInfo)) desc += userInfo;
                if (!string.IsNullOrEmpty(senderNr)) desc += Environment.NewLine + senderNr + "";
                if (!string.IsNullOrEmpty(refer)) desc += Environment.NewLine + refer;
                if (!string.IsNullOrEmpty(comment)) desc += Environment.NewLine + comment;
                desc = desc.Trim();

                // The issue date is used as the posting date too, and the currency rate is fixed
                // at 1.
                transaction = new ITransaction.TransactionBase(externalId
                    , issueDate
                    , issueDate
                    , amount
                    , 1m //currencyRate
                    , paymentMethod, desc, userInfo, refer, senderNr);

            }
            catch (Exception ex)
            {
                ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jOT.ToString());
            }

            return transaction;
        }



    }
}
