/*
 * Reads merchant balances and payment history from the Przelewy24 web panels through the session
 * the base class opens. A refresh requests the transaction page and, when redirected to the newer
 * platform, turns _modeJSONnew on. Later balance and history calls branch on that flag between
 * JSON endpoints on the new platform and HTML pages or CSV exports on the old panel. Results are
 * not returned but raised one at a time through OnAccountProcessed and OnTransactionProccesed.
 * JSON listings are paged 20 items at a time, with a keep-alive ping after each page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Globalization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Providers;

using ITransaction;
using IAccount;

using dorvaRel.Base.Extensions;
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.RSAPublicKeyJavaScriptBH;
using dorvaRel.Imports;
using dorvaRel.Imports.Base;
using dorvaRel.SessionManager.Browser;

namespace dorvaRel.SessionManager.Providers
{
    public class Przelewy24SessionManagerProvider : Przelewy24SessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Set to true only in PerformRefreshImplementation, and nothing in this class sets it back
        /// to false. PingSession, the balance reader and the history dispatcher all read it, so a
        /// refresh has to run before them to pick the right endpoints.
        /// </summary>
        protected bool _modeJSONnew = false;

        public Przelewy24SessionManagerProvider() : base() 
        {
            this.MinAccountHistoryDate = new DateTime(2022, 1, 1);
        }

        #region[SessionManager]

        /// <summary>
        /// Loops until IsSessionBrokenAndNeedReEstablish accepts the last response, checking for
        /// the list header of whichever panel was reached. Each pass reopens the session if needed.
        /// Only after the loop is the final page passed to PerformDelegatedAction, so the delegated
        /// action sees a page from a session judged intact.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string actualLocation = "";
            string response = "";
            do
            {
                // If the session cannot be opened, the refresh stops here and the delegated action
                // is never called.
                if (!this.OpenNewSessionIfNeeded()) return;

                if (!this._authorizedHasFailed && !this._criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                    // This page is requested mainly to learn where the server redirects. A
                    // redirect to the new platform loads its transaction list and switches to JSON
                    // mode. A redirect to the panel root loads that page. With no redirect, the
                    // first response is kept. Only one hop is followed.
                    response = this.DoGET("https://panel.przelewy24.pl/transakcja.php", out actualLocation);
                    if (!String.IsNullOrEmpty(actualLocation))
                    {
                        if (actualLocation == "https://platforma.przelewy24.pl/transactions")
                        {
                            response = this.DoGET("https://platforma.przelewy24.pl/transactions", out actualLocation);
                            // Once set, the flag keeps every later call of this instance on the
                            // new platform endpoints.
                            this._modeJSONnew = true;
                        }
                        else if (actualLocation == "https://panel.przelewy24.pl/")
                        {
                            response = this.DoGET("https://panel.przelewy24.pl/", out actualLocation);
                        }
                    }

                    // Pings the new platform right after reaching it. In the old mode, PingSession
                    // would not send anything.
                    if (this._modeJSONnew)
                    {
                        this.PingSession();
                    }
                }

            } while (this.IsSessionBrokenAndNeedReEstablish(response, (this._modeJSONnew ? ">Lista transakcji<" : ">Rejestr transakcji<"), actualLocation));

            this.PerformDelegatedAction(args, response);
        }

        /// <summary>
        /// Keeps the new platform session alive with a JSON GET to the keep endpoint and returns
        /// its body. In the old mode no request is made and an empty string is returned. The
        /// history readers call it after every page.
        /// </summary>
        protected override string PingSession()
        {
            string response = "";

            if (this._modeJSONnew)
            {
                HttpWebRequest lrequest = this.CreateJsonGET("https://platforma.przelewy24.pl/xhr/session/keep");
                response = this.DoGET(lrequest);
            }

            return response;
        }
        #endregion

        #region[SessionManagerAccounts]

        /// <summary>
        /// Fetches the page that holds balance data and hands it to the JSON or the old parser. The
        /// choice uses a local copy of the mode flag, so a redirect back into the old panel
        /// switches only this call to the old parser while _modeJSONnew stays set. A WebException
        /// while fetching is swallowed, leaving responseString as the caller passed it.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string responseString, bool onlyTags)
        {
            string actualLocation = "";

            bool lmodeJSONnew = this._modeJSONnew;

            if (lmodeJSONnew)
            {
                try
                {
                    //https://platforma.przelewy24.pl/ajax/getMerchantBalance.php
                    //https://platforma.przelewy24.pl/withdrawalDashboard
                    responseString = this.DoGET("https://platforma.przelewy24.pl/withdrawalDashboard", out actualLocation);

                    // A redirect into the old panel means the page to parse is old-panel HTML, so
                    // the old parser is used for this call.
                    if (actualLocation.StartsWith("https://panel.przelewy24.pl")) lmodeJSONnew = false;

                    // Follows a single redirect and keeps its body as the page to parse.
                    if (!String.IsNullOrEmpty(actualLocation))
                    {
                        responseString = this.DoGET(actualLocation, out actualLocation);
                    }
                }
                catch (WebException)
                {
                }
            }
            else
            {
                //https://panel.przelewy24.pl/ajax/getMerchantBalance.php
                //https://panel.przelewy24.pl/przelew.php
                try
                {
                    responseString = this.DoGET("https://panel.przelewy24.pl/przelew.php", out actualLocation);
                }
                catch (WebException)
                {
                }

            }

            if (lmodeJSONnew)
            {
                this.PerformGetAccountDetailsImplementationJSON(a, responseString, onlyTags);
            }
            else
            {
                this.PerformGetAccountDetailsImplementationOld(a, responseString, onlyTags);
            }
        }

        /// <summary>
        /// Pulls the JavaScript object assigned to document.p24InitialPlatformConfig out of the
        /// page and parses it as JSON. With a withdrawalDashboard section, every merchant key under
        /// merchantsBalance yields one balance. Without that section, one balance is read from
        /// getMerchantBalance.php for UserContext. A requested account that matched no merchant
        /// key, or a page with no merchant at all, ends in ThrowException.
        /// </summary>
        protected void PerformGetAccountDetailsImplementationJSON(IAccount.IAccount a, string responseString, bool onlyTags)
        {
            // Untrimmed copy kept for error messages, since responseString is cut down below.
            string dataString = responseString;

            bool lAccountFound = false;
            bool lUserFound = false;
            // Strips everything up to and including the assignment, then everything from the
            // Object.seal call on. If either marker is missing, that side is left as it was.
            int position = responseString.IndexOf("document.p24InitialPlatformConfig =");
            if (position != -1) responseString = responseString.Substring(position + "document.p24InitialPlatformConfig =".Length);

            position = responseString.IndexOf("Object.seal(document.p24InitialPlatformConfig);");
            if (position != -1) responseString = responseString.Remove(position);

            // Trim runs before TrimEnd, so a remainder of " {"a":1};" plus a newline becomes
            // {"a":1}, which JObject.Parse accepts.
            responseString = responseString.Trim().TrimEnd(';');

            JObject j = null;
            try
            {
                // A parse failure is reported with the full untrimmed page attached.
                j = JObject.Parse(responseString);
            }
            catch (Exception exceptionParseJs)
            {
                this.ThrowException("Wystąpił problem z odczytem salda rachunku płatnicznego: " + exceptionParseJs.Message + "\r\nDane:\r\n" + dataString);
            }

            try
            {
                // When the dashboard section is missing, the else branch falls back to the single
                // plain-text balance from the old panel endpoint.
                if (j["withdrawalDashboard"] != null)
                {

                    JObject merchantBalances = j["withdrawalDashboard"]["merchantsBalance"].Value<JObject>();

                    // Each property name is a merchant key, which is compared below with the
                    // requested account number and with UserContext.
                    foreach (var mbP in merchantBalances.Properties())
                    {
                        // Seeing any merchant key counts as finding a user, even if none of the
                        // keys matches the requested account.
                        lUserFound = true;

                        string userContext = mbP.Name;

                        decimal additionalCosts = 0.0M;



                        decimal balance = 0.0M;

                        //nowy JSON
                        if (j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"] != null && (j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"].Type != JTokenType.Null))
                        {

                            // Reads the entry for the requested account's currency, or PLN when no
                            // account is given. If that currency entry is missing, the indexer
                            // chain fails and the error lands in the outer catch.
                            decimal currentAmount = j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"][a?.AccountCurrency ?? "PLN"]["summaryAmount"].Value<decimal>();
                            decimal amount = j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"][a?.AccountCurrency ?? "PLN"]["transferAmount"].Value<decimal>();

                            additionalCosts = j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"][a?.AccountCurrency ?? "PLN"]["feeAmount"].Value<decimal>();

                            string currency = j["withdrawalDashboard"]["merchantsBalance"][userContext]["merchantBalanceByCurrencies"][a?.AccountCurrency ?? "PLN"]["currency"].Value<string>();

                            // Amounts come in hundredths. For example, transferAmount 10000 and
                            // feeAmount 250 give (10000 - 250) / 100 = 97.50 as the balance.
                            balance = (amount - additionalCosts) / 100;
                        }
                        else
                        {
                            // Without per-currency data, the balance text is fetched from the old
                            // panel endpoint and parsed as a number.
                            string ballance = this.DoGET("https://panel.przelewy24.pl/ajax/getMerchantBalance.php");

                            try
                            {
                                // Tries Polish number format first, then US. If both fail, the
                                // balance is reported as a read error.
                                if (!decimal.TryParse(ballance, NumberStyles.Currency, nfPL, out balance))
                                    if (!decimal.TryParse(ballance, NumberStyles.Currency, nfUS, out balance))
                                        throw new FormatException("Nieprawidłowy format salda.");
                            }
                            catch (Exception e)
                            {
                                // This exception is caught by the outer handler, which reports it
                                // again with the trimmed JSON text appended.
                                throw new Exception("Wystąpił błąd przy odczycie salda (withdrawalDashboard): " + e.Message + "\r\nSaldo:" + ballance);
                            }
                        }

                        if (a != null)
                        {
                            // The requested account counts as found when its number, or the
                            // session's UserContext, equals this merchant key.
                            if (a.AccountNumber == userContext || this.UserContext == userContext) lAccountFound = true;
                        }

                        // Number, name and currency come from the requested account when there is
                        // one; otherwise the merchant key and PLN are used. The same value fills
                        // both balance arguments.
                        IAccount.AccountBase account = new IAccount.AccountBase(this.BankInstitution, a?.AccountNumber ?? userContext, a?.AccountName ?? userContext, balance, balance, a?.AccountCurrency ?? "PLN");
                        
                        // For a requested account, only the matching merchant is reported. With no
                        // account requested, every merchant is reported.
                        if ((a == null) || (a.AccountNumber == userContext) || (this.UserContext == userContext))
                            this.OnAccountProcessed(new AccountProcessedEA(account));
                    }
                }
                else
                {
                    // Without the dashboard there is exactly one balance, and it is attributed to
                    // UserContext.
                    lUserFound = true;

                    string userContext = this.UserContext;

                    // Same two-format parse as in the dashboard branch, and failures reach the
                    // same outer handler.
                    string ballance = this.DoGET("https://panel.przelewy24.pl/ajax/getMerchantBalance.php");
                    decimal balance = 0.00M;

                    try
                    {
                        if (!decimal.TryParse(ballance, NumberStyles.Currency, nfPL, out balance))
                            if (!decimal.TryParse(ballance, NumberStyles.Currency, nfUS, out balance))
                                throw new FormatException("Nieprawidłowy format salda.");
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Wystąpił błąd przy odczycie salda: " + e.Message + "\r\nSaldo:" + ballance);
                    }

                    if (a != null)
                    {
                        if (a.AccountNumber == userContext || this.UserContext == userContext) lAccountFound = true;
                    }

                    IAccount.AccountBase account = new IAccount.AccountBase(this.BankInstitution, a?.AccountNumber ?? userContext, a?.AccountName ?? userContext, balance, balance, a?.AccountCurrency ?? "PLN");

                    if ((a == null) || (a.AccountNumber == userContext) || (this.UserContext == userContext))
                        base.OnAccountProcessed(new AccountProcessedEA(account));
                }
            }
            catch (Exception e)
            {
                this.ThrowException("Wystąpił błąd przy odczycie sald: " + e.Message + ".\r\nDane:\r\n" + responseString);
            }

            // Checked after the loop, so every merchant key has had a chance to match before the
            // account is declared missing.
            if ((!lAccountFound) && (a != null))
            {
                base.ThrowException("Nie odnaleziono rachunku użytkownika '" + this.UserContext + "': " + a?.AccountNumber + "\r\nDane:\r\n" + dataString);
            }

            // Reached when no merchant key was seen, for example an empty merchantsBalance object
            // or a failure before the loop started.
            if (!lUserFound)
            {
                base.ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + responseString);
            }
        }

        /// <summary>
        /// Scrapes the old panel. Every distinct product link of the form
        /// ?a=detal&amp;amp;id=digits on the page leads to one detail page. That page's 'Aktualny
        /// stan konta' amount becomes the balance of an account numbered by the product id. If no
        /// detail page yields a balance, ThrowException reports it together with the last page
        /// fetched.
        /// </summary>
        protected void PerformGetAccountDetailsImplementationOld(IAccount.IAccount a, string responseString, bool onlyTags)
        {
            string dataString = responseString;

            List<string> lProducts = new List<string>();
            bool lProductFound = false;
            foreach (Match m in Regex.Matches(dataString, "\\?a=detal&amp;id=(?<id>\\d+)"))
            {
                string idProduct = m.Groups["id"].Value;

                // The same id can appear in several links; the list ensures each detail page is
                // fetched only once.
                if (!lProducts.Contains(idProduct))
                {
                    lProducts.Add(idProduct);

                    responseString = this.DoGET("https://panel.przelewy24.pl/przelew.php?a=detal&id=" + idProduct);

                    // Cutting the page down to the part between the two labels limits the balance
                    // regex to that section. A missing label leaves that side uncut.
                    int startPosition =
                        responseString.IndexOf("Aktualny stan konta");
                    if (startPosition != -1) responseString = responseString.Substring(startPosition);

                    int endPosition =
                        responseString.IndexOf("Prowizje i opłaty");
                    if (endPosition != -1) responseString = responseString.Remove(endPosition);

                    // Captures the text inside the span after the label. A three-letter upper-case
                    // code must follow the span for the match to succeed.
                    Match mbalance =
                        Regex.Match(responseString, @"Aktualny stan konta:\s*<span [^<>]*>(?<dostepne>[^<>]+)</span>\s*[A-Z]{3}", RegexOptions.Singleline);

                    if (mbalance.Success)
                    {
                        lProductFound = true;

                        JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();

                        // With DebugMode true in the provider configuration, the cut-down detail
                        // page is reported through ThrowException before any account is built.
                        if (jSessionManagerProviderConfiguration?["DebugMode"] != null && jSessionManagerProviderConfiguration["DebugMode"].Value<bool>())
                        {
                            this.ThrowException("Dane testowe:\r\n" + responseString);
                        }

                        string dostepnyDecimal = mbalance.Groups["dostepne"].Value;
                        // The amount is parsed with nfPL alone, and a value it cannot read throws
                        // straight out of this method. No currency is passed to this constructor.
                        IAccount.AccountBase account = new IAccount.AccountBase(this.BankInstitution, idProduct, a?.AccountName ?? idProduct, decimal.Parse(dostepnyDecimal, nfPL), decimal.Parse(dostepnyDecimal, nfPL));

                        // The account number is the product id, so without a requested
                        // account every product is reported.
                        if ((a == null) || (account.AccountNumber == a.AccountNumber))
                            base.OnAccountProcessed(new AccountProcessedEA(account));
                    }
                }
            }

            if (!lProductFound)
            {
                base.ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" + responseString);
            }
        }
        #endregion

        #region[SessionManagerAccointsHistory]

        /// <summary>
        /// Lets the base fill in its defaults, then clamps the end date so the range never reaches
        /// past today.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            if (dateTo > DateTime.Today) dateTo = DateTime.Today;
        }

        /// <summary>
        /// Picks the history reader from the ImportMode setting, compared after ToLower. transakcje
        /// and any missing or unknown value go to the transaction readers, zwroty to the refund
        /// readers, and wypłaty to the withdrawal reader. Each reader is chosen in its JSON or old
        /// CSV form by _modeJSONnew, so the refresh that sets the flag must have run first.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string importMode = "";

            JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();
            if (jSessionManagerProviderConfiguration?["ImportMode"] != null)
            {
                // A JSON null value becomes an empty string, which falls through to the default
                // transaction branch.
                importMode = jSessionManagerProviderConfiguration["ImportMode"].Value<string>() ?? "";
            }

            if (importMode.ToLower() == "transakcje")
            {
                if (this._modeJSONnew)
                {
                    this.PerformGetAccountHistoryImplementationTransactionsJSON(account, dateSince, dateTo);
                }
                else
                {
                    this.PerformGetAccountHistoryImplementationTransactionsCSVOld(account, dateSince, dateTo);
                }
            }
            else
            if (importMode.ToLower() == "zwroty")
            {
                if (this._modeJSONnew)
                {
                    this.PerformGetAccountHistoryImplementationRefundsJSON(account, dateSince, dateTo);
                }
                else
                {
                    this.PerformGetAccountHistoryImplementationRefundsCSVOld(account, dateSince, dateTo);
                }
            }
            else
            if (importMode.ToLower() == "wypłaty")
            {
                if (this._modeJSONnew)
                {
                    this.PerformGetAccountHistoryImplementationWithdrawalsJSON(account, dateSince, dateTo);
                }
                else
                {
                    // No old-panel reader is called for this mode; the combination is reported as
                    // an error instead.
                    this.ThrowException("Nieobsługiwany import mode dla wypłat.");
                }
            }
            else
            {
                if (this._modeJSONnew)
                {
                    this.PerformGetAccountHistoryImplementationTransactionsJSON(account, dateSince, dateTo);
                }
                else
                {
                    this.PerformGetAccountHistoryImplementationTransactionsCSVOld(account, dateSince, dateTo);
                }
            }
        }

        /// <summary>
        /// Pages through the shop's transaction list, 20 items per request, and fetches full
        /// details for each listed item with status 6 or 9. Each such item is raised as one
        /// transaction. Status 9 items also produce a second, negated entry, unless the PomińZwroty
        /// setting is true, in which case they are skipped entirely.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationTransactionsJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;
            string content = "";

            JObject jRequest = null;

            bool lomitDestroyed = false;

            JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();
            if (jSessionManagerProviderConfiguration != null)
            {
                // Both the accented key and its plain-letter form PominZwroty are accepted. When
                // both are present, the plain one is read last and wins.
                if (jSessionManagerProviderConfiguration["PomińZwroty"] != null)
                {
                    lomitDestroyed = jSessionManagerProviderConfiguration["PomińZwroty"].Value<bool>();
                }

                if (jSessionManagerProviderConfiguration["PomińZwroty".Replace("ń", "n")] != null)
                {
                    lomitDestroyed = jSessionManagerProviderConfiguration["PomińZwroty".Replace("ń", "n")].Value<bool>();
                }
            }

            // The shop id is UserContext when it is set, otherwise the account number.
            string userContext = String.IsNullOrEmpty(this.UserContext) ? account.AccountNumber : this.UserContext;

            int offset = 0;
            bool hasNextPage = false;
            do
            {
                // Asks for statuses 6 and 9 in the account's upper-cased currency, newest p24Id
                // first. The offset starts at 0 and then follows offsetNext from each reply.
                request = this.CreateJsonGET(String.Format("https://platforma.przelewy24.pl/xhr/transactions?shopId={0}&createdAtFrom={1}&createdAtTo={2}&sortDir=SORT_DESC&sortField=p24Id&limit={3}&offset={4}&status=6,9&currency={5}", userContext, dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), 20, offset, account.AccountCurrency.ToUpper()));
                this.CreateXMLHttpRequest(request, "");

                content = this.DoGET(request);

                // A reply that is not JSON makes JObject.Parse throw out of this method.
                jRequest = JObject.Parse(content);
                
                if (jRequest["items"] != null)
                {
                    foreach (JObject itemTransaction in jRequest["items"].Value<JArray>())
                    {
                        string idTransaction = itemTransaction["id"].Value<string>();
                        int statusTransaction = itemTransaction["status"]["id"].Value<int>();
                        // The status is re-checked per item, so any other status the list returns
                        // is ignored.
                        if (statusTransaction == 6 || statusTransaction == 9)
                        {
                            if (!lomitDestroyed || (statusTransaction != 9))
                            {
                                // A short pause before each detail request, one per processed
                                // item.
                                this.SlowDown(100);

                                request = this.CreateJsonGET("https://platforma.przelewy24.pl/xhr/transaction/" + idTransaction);
                                this.CreateXMLHttpRequest(request, "");
                                content = this.DoGET(request);

                                // An HTML body cannot be parsed as transaction JSON. If a
                                // PHPSESSID_NEW cookie holds 'deleted', the session was dropped
                                // and a more specific message is reported.
                                if (content.Contains("<html>"))
                                {
                                    if (this.ReadCookieWithValue("PHPSESSID_NEW", "deleted") != null)
                                    {
                                        this.ThrowException("Błędny format odpowiedzi z serwera. Sesja została zerwana. Sprawdź czy panel Przelewy24.pl działa poprawnie.\r\n" + content);
                                    }
                                    this.ThrowException("Błędny format odpowiedzi z serwera.\r\n" + content);
                                }

                                JObject jTransaction = JObject.Parse(content);
                                // ParseTransaction returns null only after ThrowException has
                                // reported a parse error, and such items are skipped here.
                                ITransaction.TransactionBase transaction = this.ParseTransaction(idTransaction, jTransaction);
                                if (transaction != null)
                                {
                                    this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));

                                    if (statusTransaction == 9)
                                    {
                                        // The refund entry reuses the same details under an id
                                        // made of '-' plus the original id, with the amount sign
                                        // flipped. For example, id 123 with 50.00 also yields id
                                        // -123 with -50.00.
                                        ITransaction.TransactionBase refundTransaction = this.ParseTransaction("-" + idTransaction, jTransaction);
                                        if (refundTransaction != null)
                                        {
                                            refundTransaction.TransactionAmount *= -1;
                                            this.OnTransactionProccesed(new TransactionProcessedEA(account, refundTransaction));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Paging ends when offsetNext is 0 or negative. With 20 items per page,
                    // offsetNext 20 requests the second page and 0 stops. A reply without items is
                    // reported through ThrowException instead.
                    offset = jRequest["pagination"]["offsetNext"].Value<int>();
                    hasNextPage = offset > 0;
                }
                else
                {
                    this.ThrowException("Błąd podczas pobierania historii.\r\nDane:\r\nShop id:" + userContext + "\r\n" + content);
                }

                // Pings once per page, after that page's detail requests have run.
                this.PingSession();

            } while (hasNextPage);
        }

        /// <summary>
        /// Maps one transaction detail object to a TransactionBase. Amounts are integer hundredths
        /// (12345 becomes 123.45), and both dates are cut to midnight. The client text is split on
        /// four-space separators: the first piece is the partner name, and all pieces plus
        /// description, p24Id and uuid form the newline-separated payment details. A missing field
        /// or conversion error is reported through ThrowException with the JSON, and null is
        /// returned.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(string id, JObject jTransaction)
        {
            try
            {
                string uuid = jTransaction["uuid"].Value<string>() ?? "";
                string p24Id = jTransaction["p24Id"].Value<string>() ?? "";

                decimal amount = Convert.ToDecimal((decimal)jTransaction["amount"].Value<int>() / 100M);
                string paymentGroup = jTransaction["paymentGroup"]["name"].Value<string>() ?? "";

                DateTime date = jTransaction["createdAt"].Value<DateTime>().Date;
                DateTime paidDate = jTransaction["paidAt"].Value<DateTime>().Date;

                string partner = jTransaction["client"].Value<string>() ?? "";
                string description = jTransaction["description"].Value<string>() ?? "";

                string[] partnerData = partner.Split(new string[] { "    " }, StringSplitOptions.None);

                string partnerName = "";
                partnerName = partnerData[0];
                // Drops a trailing ' PL' from the partner name, so 'Shop PL' becomes 'Shop'.
                if (partnerName.EndsWith(" PL"))
                {
                    partnerName = partnerName.Remove(partnerName.Length - (2 + 1));
                }


                string registrationNumber = "";
                string transactionTitle = "";

                // Appends uuid and p24Id to the description; for example, 'Order', u1 and 42 give
                // 'Order UUID:u1 P24ID:42'.
                transactionTitle = description + " UUID:" + uuid + " P24ID:" + p24Id;

                string paymentDetails = "";
                foreach (string p in partnerData)
                {
                    paymentDetails += Environment.NewLine + p;
                }

                paymentDetails += Environment.NewLine + description;
                paymentDetails += Environment.NewLine + p24Id;
                paymentDetails += Environment.NewLine + uuid;

                // Trim removes the leading newline added before the first piece.
                paymentDetails = paymentDetails.Trim();

                // The balance is 0 and the registration number is empty for every transaction
                // built here.
                return new ITransaction.TransactionBase(id, date, paidDate, amount, 0.0M, paymentGroup, paymentDetails, partnerName, transactionTitle, registrationNumber);
            }
            catch (Exception e)
            {
                this.ThrowException("Błąd podczas odczytywania informacji o transakcji (transaction):\r\n" + e.Message + "\r\nDane:\r\n" + jTransaction.ToString());
                return null;
            }

        }

        /// <summary>
        /// Reads transactions from the old panel in two steps: it submits the search filter for the
        /// date range, then downloads the panel's CSV export, which an IFileImporter turns into
        /// transactions one by one. The range is limited to 31 days ending at dateTo, so a 60-day
        /// request keeps only its final 31 days.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationTransactionsCSVOld(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            if (dateTo.Subtract(dateSince).TotalDays > 31)
            {
                dateSince = dateTo.AddDays(-31);
            }

            string response = "";

            //ustawienie filtru
            string actualLocation = "";

            string sz_wynik = "1"; //2-zwrotów, 1-wpłaty

            //https://panel.przelewy24.pl/transakcja.php?a=trsz&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_mode=data_przyjecia&sz_data_od=2020-04-01&sz_data_do=2020-04-20&sz_kwota_od=&sz_kwota_do=&sz_pf_name=-1&sz_wynik=1&s2_=szukaj
            //alternatywa dla pustych filtrów:
            //https://panel.przelewy24.pl/pop_eksport.php?i=csv
            string filterForm = $"https://panel.przelewy24.pl/transakcja.php?a=trsz&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_mode=data_przyjecia&sz_data_od={dateSince.DateTimeToString("y-M-d")}&sz_data_do={dateTo.DateTimeToString("y-M-d")}&sz_kwota_od=&sz_kwota_do=&sz_pf_name=-1&sz_wynik={sz_wynik}&s2_=szukaj";
            // The export URL carries no dates, so this filter request must come first for the
            // download to reflect the chosen range and sz_wynik. The body of this response is not
            // used.
            response = this.DoGET(filterForm);

            // The importer type fixes the CSV layout, and its Encoding is the default for decoding
            // the download.
            IFileImporter cimort = dorvaRel.Imports.ImporterTools.GetFileImporterInstance(typeof(dorvaRel.Imports.CSV.ImportCSVPrzelewy24Wplaty));
            Encoding useEnc = cimort.Encoding;

            JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();
            // ImportEncoding overrides that default by name through Encoding.GetEncoding, which
            // throws for a name it does not know.
            if (jSessionManagerProviderConfiguration?["ImportEncoding"] != null)
            {
                useEnc = Encoding.GetEncoding(jSessionManagerProviderConfiguration["ImportEncoding"].Value<string>());
            }

            //pobranie zestawienia

            HttpWebRequest pobranieZestawienia = this.CreateGET("https://panel.przelewy24.pl/pop_eksport.php?i=csv");
            response = this.DoGET(pobranieZestawienia, out actualLocation, useEnc);

            // The panel's own 31-day limit message is turned into an error that quotes the
            // requested range.
            if (response.Contains("Maksymalny okres do jednoczesnego pobrania to 31 dni"))
            {
                this.ThrowException("Maksymalny okres do jednoczesnego pobrania to 31 dni. (" + dateSince.ToString("yyyy-MM-dd") + " - " + dateTo.ToString("yyyy-MM-dd") + ")");
            }

            // A body of exactly 'Brak danych' means there is nothing to import, and the method
            // returns without raising anything.
            if (response != "Brak danych")
            {
                cimort.AccountCurrency = account.AccountCurrency;
                cimort.Prepare(response, useEnc);

                ITransaction.ITransaction importedTransaction = null;

                int i = 0;
                // GetNextTransaction returning null marks the end of the file. Every imported row
                // is copied into a new TransactionBase before it is raised.
                while (true)
                {
                    i++;
                    importedTransaction = cimort.GetNextTransaction();
                    if (importedTransaction == null) break;

                    ITransaction.TransactionBase transaction =
                        new ITransaction.TransactionBase(importedTransaction.TransactionRefNumber, importedTransaction.TransactionOperationDate, importedTransaction.TransactionBookingDate, importedTransaction.TransactionAmount, importedTransaction.TransactionBalance, importedTransaction.TransactionType, importedTransaction.TransactionDescription, importedTransaction.TransactionPartnerName, importedTransaction.TransactionPaymentDetails, importedTransaction.TransactionPartnerAccountNo);


                    this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                }
            }
        }

        /// <summary>
        /// Pages through the shop's refunds, 20 per request, asking only for status 1. The list
        /// items already hold what ParseRefund needs, so no detail request is made. A one-second
        /// pause precedes each refund that is parsed.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationRefundsJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;

            JObject jRequest = null;

            string userContext = String.IsNullOrEmpty(this.UserContext) ? account.AccountNumber : this.UserContext;

            int offset = 0;
            bool hasNextPage = false;

            do
            {
                request = this.CreateJsonGET(String.Format("https://platforma.przelewy24.pl/xhr/refunds?shopId={0}&createdAtFrom={1}&createdAtTo={2}&sortDir=SORT_DESC&sortField=p24Id&limit={3}&offset={4}&status=1", userContext, dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), 20, offset));
                this.CreateXMLHttpRequest(request, "");

                jRequest = JObject.Parse(this.DoGET(request));

                foreach (JObject itemTransaction in jRequest["items"].Value<JArray>())
                {
                    string idRefund = itemTransaction["refundId"].Value<string>();

                    // The status is re-checked per item; anything other than 1 is ignored.
                    int statusRefund = itemTransaction["status"]["id"].Value<int>();

                    //Otwarty
                    if (statusRefund == 1)
                    {
                        this.SlowDown(1000);
                        ITransaction.TransactionBase transaction = this.ParseRefund(itemTransaction);
                        if (transaction != null)
                        {
                            this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                        }
                    }
                }

                offset = jRequest["pagination"]["offsetNext"].Value<int>();

                hasNextPage = offset > 0;

                this.PingSession();

            } while (hasNextPage);
        }

        /// <summary>
        /// Maps a refund list item to a transaction. The id is refundId, and the amount is the
        /// integer hundredths negated (2500 becomes -25.00). The dates are createdAt and refundedAt
        /// cut to midnight, and the payment details join description, title and p24Id, skipping
        /// empty ones. description is optional; a missing title, p24Id or amount is reported
        /// through ThrowException, and null is returned.
        /// </summary>
        private ITransaction.TransactionBase ParseRefund(JObject jTransaction)
        {
            try
            {
                long id = jTransaction["refundId"].Value<long>();
                string p24Id = jTransaction["p24Id"].Value<string>() ?? "";

                decimal amount = -1.0M * Convert.ToDecimal((decimal)jTransaction["amount"].Value<int>() / 100M);
                string paymentGroup = "";

                DateTime date = jTransaction["createdAt"].Value<DateTime>().Date;
                DateTime paidDate = jTransaction["refundedAt"].Value<DateTime>().Date;

                string description = "";

                if (jTransaction["description"] != null) description = jTransaction["description"].Value<string>() ?? "";

                string title = jTransaction["title"].Value<string>() ?? "";

                string partnerName = "";
                string registrationNumber = "";
                string transactionTitle = "";

                // Title plus p24Id; for example, 'Refund' and 42 give 'Refund P24ID:42'.
                transactionTitle = title + " P24ID:" + p24Id;

                string paymentDetails = "";
                if (!String.IsNullOrEmpty(description))
                    paymentDetails += Environment.NewLine + description;
                if (!String.IsNullOrEmpty(title))
                    paymentDetails += Environment.NewLine + title;
                if (!String.IsNullOrEmpty(p24Id))
                    paymentDetails += Environment.NewLine + p24Id;

                paymentDetails = paymentDetails.Trim();

                return new ITransaction.TransactionBase(id.ToString(), date, paidDate, amount, 0.0M, paymentGroup, paymentDetails, partnerName, transactionTitle, registrationNumber);
            }
            catch (Exception e)
            {
                this.ThrowException("Błąd podczas odczytywania informacji o transakcji (refund):\r\n" + e.Message + "\r\nDane:\r\n" + jTransaction.ToString());
                return null;
            }

        }

        /// <summary>
        /// Same two-step flow as the old transaction export, but with sz_wynik set to 2, the refund
        /// search and export pages, and the refund CSV importer. The range is again limited to 31
        /// days ending at dateTo.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationRefundsCSVOld(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            if (dateTo.Subtract(dateSince).TotalDays > 31)
            {
                dateSince = dateTo.AddDays(-31);
            }

            string response = "";

            //ustawienie filtru
            string actualLocation = "";

            string sz_wynik = "2"; //2-zwrotów, 1-wpłaty

            //https://panel.przelewy24.pl/transakcja_zwrot.php?a=trsz&uz_id=&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_od=2021-03-01&sz_data_do=2021-03-20&sz_kwota_od=&sz_kwota_do=&sz_wynik=2&sz_pf_name=-1&s2_=szukaj
            //alternatywa dla pustych filtrów:
            //https://panel.przelewy24.pl/pop_eksport_zwrot.php?pr_id=&i=csv


            //Mogę się mylić, ale myślę że za zmianą w linku do zestawienia zwrotów,
            //stoi fakt, że przelewy24.pl wprowadziły dodatkowe statusu zwrotów środków.
            //Tak więc wcześniejszy (poprzedni) link:
            //https://panel.przelewy24.pl/transakcja_zwrot.php?a=trsz&uz_id=&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_od=2021-03-24&sz_data_do=2021-03-30&sz_kwota_od=&sz_kwota_do=&sz_wynik=2&sz_pf_name=-1&s2_=szukaj
            //Teraz (nowy, obecnie działający) link:
            //https://panel.przelewy24.pl/transakcja_zwrot.php?a=trsz&uz_id=&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_od=2021-03-24&sz_data_do=2021-03-30&sz_kwota_od=&sz_kwota_do=&sz_wynik=2&sz_pf_name=-1&sz_status=-1&s2_=szukaj
            //różni się jedynie dodatkiem parametru: &sz_status=-1
            //Do takiego filtru w adresie podstawiane są zwroty o stanie "przelanie właścicielowi płatności".
            //Inne stany zwrotów to:
            //0 - anulowano zwrot środków
            //1 - wprowadzono dane zwrotu
            //2 - zwrot środków przyjęty do realizacji
            //3 - zwrot odrzucony dla transakcji pobrania (COD, pobranie za pobraniem)
            //4 - gotowe do wykonania przelanie zwrotu
            //5 - gotowe do przelania do sklepu
            //6 - wykonano przelanie zwrotu środków. Jeżeli transakcja dotyczyła COD zwrot środków nastąpił
            //7 - zrealizowano przelewanie środków. Jeżeli transakcja dotyczyła COD zwrot środków nastąpił
            //8 - brak srodkow na rachunku Przelewy24
            //9 - zwrot środków dla klienta został wykonany
            //10 - zwrot w trakcie realizacji
            //11 - zwrot anulowany w trakcie realizacji

            string filterForm = $"https://panel.przelewy24.pl/transakcja_zwrot.php?a=trsz&uz_id=&sz_pt_id=&sz_opis=&sz_pr_id=&sz_data_od={dateSince.DateTimeToString("y-M-d")}&sz_data_do={dateTo.DateTimeToString("y-M-d")}&sz_kwota_od=&sz_kwota_do=&sz_wynik={sz_wynik}&sz_pf_name=-1&s2_=szukaj";
            // Only sets the filter; its body is discarded before the export is downloaded.
            response = this.DoGET(filterForm);

            IFileImporter cimort = dorvaRel.Imports.ImporterTools.GetFileImporterInstance(typeof(dorvaRel.Imports.CSV.ImportCSVPrzelewy24Zwroty));
            Encoding useEnc = cimort.Encoding;

            JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();
            if (jSessionManagerProviderConfiguration?["ImportEncoding"] != null)
            {
                useEnc = Encoding.GetEncoding(jSessionManagerProviderConfiguration["ImportEncoding"].Value<string>());
            }

            //pobranie zestawienia

            HttpWebRequest pobranieZestawienia = this.CreateGET("https://panel.przelewy24.pl/pop_eksport_zwrot.php?pr_id=&i=csv");
            // Downloads the export with the importer's encoding or the configured override, as in
            // the transaction export.
            response = this.DoGET(pobranieZestawienia, out actualLocation, useEnc);

            if (response.Contains("Maksymalny okres do jednoczesnego pobrania to 31 dni"))
            {
                this.ThrowException("Maksymalny okres do jednoczesnego pobrania to 31 dni.");
            }

            if (response != "Brak danych")
            {
                cimort.AccountCurrency = account.AccountCurrency;
                cimort.Prepare(response, useEnc);

                ITransaction.ITransaction importedTransaction = null;

                int i = 0;
                while (true)
                {
                    i++;
                    importedTransaction = cimort.GetNextTransaction();
                    if (importedTransaction == null) break;

                    ITransaction.TransactionBase transaction =
                        new ITransaction.TransactionBase(importedTransaction.TransactionRefNumber, importedTransaction.TransactionOperationDate, importedTransaction.TransactionBookingDate, importedTransaction.TransactionAmount, importedTransaction.TransactionBalance, importedTransaction.TransactionType, importedTransaction.TransactionDescription, importedTransaction.TransactionPartnerName, importedTransaction.TransactionPaymentDetails, importedTransaction.TransactionPartnerAccountNo);


                    this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                }
            }
        }

        /// <summary>
        /// Pages through the shop's withdrawals, 20 per request ordered by date, and reports an
        /// error for any reply whose errors value is present and not null. Items are kept when they
        /// carry no currency or their upper-cased currency equals the account currency as stored.
        /// Each kept item is converted by ParseWithdrawal.
        /// </summary>
        protected void PerformGetAccountHistoryImplementationWithdrawalsJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            HttpWebRequest request = null;

            JObject jRequest = null;

            string userContext = String.IsNullOrEmpty(this.UserContext) ? account.AccountNumber : this.UserContext;

            int offset = 0;
            bool hasNextPage = false;

            do
            {
                request = this.CreateJsonGET(String.Format("https://platforma.przelewy24.pl/xhr/withdrawals?shopId={0}&creationDateFrom={1}&creationDateTo={2}&sortDir=SORT_DESC&sortField=date&limit={3}&offset={4}", userContext, dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), 20, offset));
                this.CreateXMLHttpRequest(request, "");

                jRequest = JObject.Parse(this.DoGET(request));
                if (jRequest["errors"] != null && jRequest["errors"].Type != JTokenType.Null)
                {
                    this.ThrowException("Wystąpił błąd podczas pobierania wypłat.\r\nDane:\r\n" + jRequest.ToString(Newtonsoft.Json.Formatting.None));
                }

                foreach (JObject itemTransaction in jRequest["items"].Value<JArray>())
                {
                    // The one-second pause runs for every listed item, including items the
                    // currency check then skips.
                    this.SlowDown(1000);

                    if ((itemTransaction["currency"] == null) || (itemTransaction["currency"].Type == JTokenType.Null) || (itemTransaction["currency"].Value<string>().ToUpper() == account.AccountCurrency))
                    {
                        ITransaction.TransactionBase transaction = this.ParseWithdrawal(itemTransaction);
                        if (transaction != null)
                        {
                            this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
                        }
                    }
                }

                // Same offsetNext paging rule as the other listings: a value of 0 or below ends
                // the loop.
                offset = jRequest["pagination"]["offsetNext"].Value<int>();

                hasNextPage = offset > 0;

                this.PingSession();

            } while (hasNextPage);
        }

        /// <summary>
        /// Turns a withdrawal item into a transaction whose amount follows the
        /// TransactionAmountImportKind setting and whose description lists all of its money fields.
        /// Every money field is in integer hundredths. For example, with amount 10000, commission
        /// 150 and transferred 9850, the default entry amount is 98.50 and GrossAmount gives
        /// 100.00. Errors are reported through ThrowException, and null is returned.
        /// </summary>
        private ITransaction.TransactionBase ParseWithdrawal(JObject jTransaction)
        {
            try
            {
                string withdrawalNumber = jTransaction["withdrawalNumber"].Value<string>() ?? "";

                //nowy
                decimal amount = 0M;
                decimal _amount = Convert.ToDecimal((decimal)jTransaction["amount"].Value<int>() / 100M);
                decimal _commission = Convert.ToDecimal((decimal)jTransaction["commission"].Value<int>() / 100M);
                decimal _transferred = Convert.ToDecimal((decimal)jTransaction["transferred"].Value<int>() / 100M);
                decimal _fees = Convert.ToDecimal((decimal)jTransaction["fees"].Value<int>() / 100M);
                decimal _refunds = Convert.ToDecimal((decimal)jTransaction["refunds"].Value<int>() / 100M);

                // transferred is the default. The setting values GrossAmount or amount switch to
                // the gross amount, NetAmount or transferred keep the transferred amount, and any
                // other value is ignored.
                amount = _transferred;

                JObject jSessionManagerProviderConfiguration = this.GetSessionManagerProviderConfiguration();
                if (jSessionManagerProviderConfiguration?["TransactionAmountImportKind"] != null)
                {
                    switch (jSessionManagerProviderConfiguration["TransactionAmountImportKind"].Value<string>())
                    {
                        case "GrossAmount":
                        case "amount":
                            amount = _amount;
                            break;

                        case "NetAmount":
                        case "transferred":
                            amount = _transferred;
                            break;
                    }
                }

                DateTime date = jTransaction["date"].Value<DateTime>().Date;

                string partnerName = "";

                // The figures use two decimals in the current culture, so the decimal separator
                // follows the machine's settings.
                string description = withdrawalNumber + ", kwota:" + _amount.ToString("0.00") + ", wypłacona:" + _transferred.ToString("0.00") + ", zwroty:" + _refunds.ToString("0.00") + ", opłaty:" + _fees.ToString("0.00") + ", prowizja:" + _commission.ToString("0.00");
                string regNumber = "";

                string title = "";

                // The title is the description alone; the newline added in front of it is trimmed
                // off again.
                title += Environment.NewLine + description;

                title = title.Trim();

                // Operation and booking date are both the withdrawal date. No balance, type,
                // partner or registration number is set.
                return new ITransaction.TransactionBase(withdrawalNumber, date, date, amount, 0.0M, "", title, partnerName, description, regNumber);
            }
            catch (Exception e)
            {
                this.ThrowException("Błąd podczas odczytywania informacji o transakcji (withdrawal):\r\n" + e.Message + "\r\nDane:\r\n" + jTransaction.ToString());
                return null;
            }
        }

        #endregion

    }
}
