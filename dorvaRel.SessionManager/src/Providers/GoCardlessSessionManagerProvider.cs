/*
 * Builds on the token session with a token-refresh loop and with reads of one account's balances
 * and booked transactions. The inherited Token value serves as the account id in the request
 * paths. Balances become an account object announced through OnAccountProcessed. Transactions are
 * sorted newest first, converted by ParseTransaction and announced one at a time through
 * OnTransactionProccesed. Web errors are mapped by status: 429 raises the request-limit exception,
 * and 400 or any other status raises a generic exception carrying the response body.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using dorvaRel.Base.Helpers;

namespace dorvaRel.SessionManager.Providers
{
    public class GoCardlessSessionManagerProvider : GoCardlessSessionManager, ISessionManagerAccounts
    {
        #region Constructors

        public GoCardlessSessionManagerProvider() : base()
        {
            // Sets the earliest date this provider allows for history requests.
            MinAccountHistoryDate = new DateTime(1990, 1, 1);
        }
        #endregion
        #region overrides

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            JObject jO = null;
            var postData = "";
            var result = "";
            var responseUri = "";

            // Repeats while IsSessionBrokenAndNeedReEstablish judges the last result or response
            // URI to show a broken session, with the presence of "access" as the success marker.
            // If OpenNewSessionIfNeeded returns false, the method returns without running the
            // delegated action.
            do
            {
                if (!OpenNewSessionIfNeeded())
                    return;
                // After an authorization failure or a critical exception, no refresh request is
                // sent, and the loop condition is judged on the result left from before.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    jO = JObject.Parse("{\"refresh\":\"\"}");
                    // Only the access token is replaced; the refresh token stored at logon is
                    // posted again on every refresh.
                    jO["refresh"] = _refresh_token;
                    try
                    {
                        req = CreateJsonPOST($"{GetBASEURL()}/token/refresh/");
                        postData = jO.ToString(Formatting.None);
                        result = DoPOST(req, postData, out responseUri);
                        jO = JObject.Parse(result);
                        _access_token = jO["access"].Value<string>();
                    }
                    catch (WebException we)
                    {
                        var statusCode = HttpStatusCode.OK;
                        // The error body is kept in result instead of letting the exception
                        // escape, so the loop condition can decide whether to re-establish the
                        // session.
                        result = HandleWebException(we, true, out statusCode);
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(result, "\"access\"", responseUri));
            // Runs once, only after the session is no longer judged broken.
            PerformDelegatedAction(args, "");
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string jsonString, bool onlyTags)
        {
            HttpWebRequest req = null;
            // The session Token doubles as the account id in the balances path.
            var id = Token;

            var accountNumber = "";
            var accountName = "";
            var currency = "";
            var avblBalance = 0.0M;
            var autorBalance = 0.0M;

            IAccount.AccountBase accountBase;

            try
            {
                req = CreateJsonGET($"{GetBASEURL()}/accounts/{id}/balances/");
                jsonString = DoGET(req);

                var jBalances = JObject.Parse(jsonString)["balances"].Value<JArray>();
                // Available balance prefers interimBooked, falls back to interimAvailable, and
                // otherwise stays 0. For example, entries [interimAvailable 120.50,
                // forwardAvailable 100.00] give available 120.50 and authorized 100.00.
                // SingleOrDefault throws if two entries share the chosen type, and a null amount
                // yields 0.
                if (jBalances.Where(w => w["balanceType"].Value<string>() == "interimBooked").Any())
                {
                    avblBalance = jBalances.Where(w => w["balanceType"].Value<string>() == "interimBooked").Select(s => s["balanceAmount"]["amount"].Value<decimal?>()).SingleOrDefault() ?? 0.0M;
                }
                else if (jBalances.Where(w => w["balanceType"].Value<string>() == "interimAvailable").Any())
                {
                    avblBalance = jBalances.Where(w => w["balanceType"].Value<string>() == "interimAvailable").Select(s => s["balanceAmount"]["amount"].Value<decimal?>()).SingleOrDefault() ?? 0.0M;
                }
                // Authorized balance prefers forwardAvailable, falls back to interimAvailable, and
                // otherwise stays 0.
                if (jBalances.Where(w => w["balanceType"].Value<string>() == "forwardAvailable").Any())
                {
                    autorBalance = jBalances.Where(w => w["balanceType"].Value<string>() == "forwardAvailable").Select(s => s["balanceAmount"]["amount"].Value<decimal?>()).SingleOrDefault() ?? 0.0M;
                }
                else if (jBalances.Where(w => w["balanceType"].Value<string>() == "interimAvailable").Any())
                {
                    autorBalance = jBalances.Where(w => w["balanceType"].Value<string>() == "interimAvailable").Select(s => s["balanceAmount"]["amount"].Value<decimal?>()).SingleOrDefault() ?? 0.0M;
                }
            }
            catch (WebException we)
            {
                var statusCode = System.Net.HttpStatusCode.OK;
                var result = HandleWebException(we, true, out statusCode);
                // A 400 gets a balance-read error message. A 429 gets the request-limit exception.
                // Any other status gets the exception message together with the response body.
                if (statusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    ThrowException($"Wystąpił błąd podczas odczytu sald rachunków.\r\nDane:\r\n{result}");
                }
                if (statusCode == (HttpStatusCode)429) //429
                {
                    ThrowPSD2RequestLimitExceeded();
                }
                ThrowException($"{we.Message}\r\nDane:\r\n{result}");
            }

            // Number, name and currency come from the passed account when one exists. The balances
            // response supplies none of these, so for a null account they are empty strings.
            accountBase = new IAccount.AccountBase(BankInstitution, a?.AccountNumber ?? accountNumber, a?.AccountName ?? accountName, avblBalance, autorBalance, a?.AccountCurrency ?? currency);

            //nowe konto => wyślij info o nim na zewnątrz
            if (a == null || accountBase.AccountNumber == a.AccountNumber)
                OnAccountProcessed(new AccountProcessedEA(accountBase));
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            HttpWebRequest req = null;
            var jsonString = "";
            var id = Token;

            // The date range goes into the query string through the DateTimeToString helper.
            req = CreateJsonGET($"{GetBASEURL()}/accounts/{id}/transactions/?date_from={dateSince.DateTimeToString("y-M-d", true)}&date_to={dateTo.DateTimeToString("y-M-d", true)}");
            try
            {
                jsonString = DoGET(req);
            }
            catch (WebException we)
            {
                var statusCode = System.Net.HttpStatusCode.OK;
                var result = HandleWebException(we, true, out statusCode);
                if (statusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    ThrowException($"Wystąpił błąd podczas odczytu sald rachunków.\r\nDane:\r\n{result}");
                }
                if (statusCode == (HttpStatusCode)429) //429
                {
                    ThrowPSD2RequestLimitExceeded();
                }
                ThrowException($"{we.Message}\r\nDane:\r\n{result}");
            }

            // Only the "booked" list is read; other lists under "transactions" are not processed.
            var jOperations = JObject.Parse(jsonString)["transactions"]["booked"].Value<JArray>();
            var sortedOperations = new List<JToken>();
            // bookingDate is the sort key if every entry has one; otherwise valueDate is used if
            // every entry has that. If neither holds, sortedOperations stays empty and no
            // transaction is announced. Ties are ordered by transactionId as a string, descending.
            if (jOperations.All(a => ((JObject)a)["bookingDate"] != null))
            {
                sortedOperations = jOperations.OrderByDescending(o => o["bookingDate"].Value<DateTime>()).ThenByDescending(o2 => o2["transactionId"].Value<string>()).ToList();
            }
            else if (jOperations.All(a => ((JObject)a)["valueDate"] != null))
            {
                sortedOperations = jOperations.OrderByDescending(o => o["valueDate"].Value<DateTime>()).ThenByDescending(o2 => o2["transactionId"].Value<string>()).ToList();
            }


            foreach (JObject jO in sortedOperations)
            {
                var transaction = ParseTransaction(jO);
                if (transaction != null)
                {
                    // A non-null internalTransactionId replaces the reference number, and the
                    // original transactionId is passed alongside to the event.
                    var oldTransactionNumber = transaction.TransactionRefNumber;
                    if (jO["internalTransactionId"] != null)
                        transaction.TransactionRefNumber = jO["internalTransactionId"].Value<string>() ?? oldTransactionNumber;
                    OnTransactionProccesed(new TransactionProcessedEA(account, transaction), oldTransactionNumber);
                }
            }
        }

        #endregion
        #region helpers

        /// <summary>
        /// Maps one booked entry onto TransactionBase. Any exception during mapping is passed to
        /// ThrowException together with the entry's JSON, and result stays null unless construction
        /// succeeds.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jO)
        {
            TransactionBase result = null;
            try
            {
                var transactionRefNumber = jO["transactionId"].Value<string>();
                var title = "";
                // The operation date is valueDate, else bookingDate, else today. The transaction
                // date is bookingDate when present, else the operation date.
                var operationDate = DateTime.Today;
                if (jO["valueDate"] == null)
                {
                    if (jO["bookingDate"] != null)
                        operationDate = jO["bookingDate"].Value<DateTime>().Date;
                }
                else
                {
                    operationDate = jO["valueDate"].Value<DateTime>().Date;
                }
                var transactionDate = operationDate;
                if (jO["bookingDate"] != null)
                    transactionDate = jO["bookingDate"].Value<DateTime>().Date;

                var amount = jO["transactionAmount"]["amount"].Value<decimal>();
                var currency = jO["transactionAmount"]["currency"].Value<string>();

                // Balance stays 0 when balanceAfterTransaction or its balanceAmount is absent.
                var balance = 0.0M;
                if (jO["balanceAfterTransaction"] != null)
                    if (jO["balanceAfterTransaction"]["balanceAmount"] != null)
                        balance = jO["balanceAfterTransaction"]["balanceAmount"]["amount"].Value<decimal>();

                var senderName = "";
                var accountNumber = "";

                // A positive amount is incoming, so the counterparty is the debtor; zero or
                // negative amounts take the creditor. In both cases BBAN is preferred over IBAN.
                if (amount > 0.0M)
                {
                    if (jO["debtorName"] != null)
                        senderName = jO["debtorName"].Value<string>() ?? "";
                    if (jO["debtorAccount"] != null)
                    {
                        if (jO["debtorAccount"]["bban"] != null)
                            accountNumber = jO["debtorAccount"]["bban"].Value<string>() ?? "";
                        else if (jO["debtorAccount"]["iban"] != null)
                            accountNumber = jO["debtorAccount"]["iban"].Value<string>() ?? "";
                    }
                }
                else
                {
                    if (jO["creditorName"] != null)
                        senderName = jO["creditorName"].Value<string>() ?? "";
                    if (jO["creditorAccount"] != null)
                    {
                        if (jO["creditorAccount"]["bban"] != null)
                            accountNumber = jO["creditorAccount"]["bban"].Value<string>() ?? "";
                        else if (jO["creditorAccount"]["iban"] != null)
                            accountNumber = jO["creditorAccount"]["iban"].Value<string>() ?? "";

                    }
                }
                // The single unstructured string is preferred; otherwise the array items are
                // joined with spaces.
                var transactionDesc = "";
                if (jO["remittanceInformationUnstructured"] != null)
                    transactionDesc = jO["remittanceInformationUnstructured"].Value<string>() ?? "";
                else if (jO["remittanceInformationUnstructuredArray"] != null)
                    transactionDesc = String.Join(" ", (JArray)jO["remittanceInformationUnstructuredArray"]);
                // Each non-empty part is prefixed with a newline, and Trim drops the leading one.
                // For example, sender "X" with text "Rent" and no account number gives "X", a
                // newline, then "Rent", with no blank lines.
                var description = "";
                if (!String.IsNullOrEmpty(senderName))
                    description = $"{description}{Environment.NewLine}{senderName}";
                if (!String.IsNullOrEmpty(accountNumber))
                    description = $"{description}{Environment.NewLine}{accountNumber}";
                if (!String.IsNullOrEmpty(transactionDesc))
                    description = $"{description}{Environment.NewLine}{transactionDesc}";
                description = description.Trim();

                result = new TransactionBase(transactionRefNumber.ToString(), operationDate, transactionDate, amount, balance, title, description, senderName, transactionDesc, accountNumber);
            }
            catch (Exception ex)
            {
                ThrowException($"Błąd parsowania operacji: {ex.Message}\r\nDane:\r\n{jO.ToString()}");
            }
            return result;
        }

        #endregion
    }
}
