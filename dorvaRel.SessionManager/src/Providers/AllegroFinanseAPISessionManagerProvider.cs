/*
 * Imports balances and operation history for a payments account over HTTP, turning JSON responses
 * into account and transaction events. The _importModeRESTAPI flag chooses between the api
 * endpoints and the edge payments-operation-history search. The configuration keys ImportMode and
 * ImportData then choose the billing feed and which payment operators are queried.
 * PerformRefreshImplementation first checks the session with a one-item request inside a
 * re-establish loop, then passes the response to the delegated action. The balance and history
 * methods read the configuration again on every call, page through results 50 at a time, and raise
 * OnAccountProcessed or OnTransactionProccesed for each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Actions;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Globalization;
using Newtonsoft.Json;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Concrete provider that gets session handling, the request helpers CreateGET, DoGET and
    /// HandleWebException, and shared state such as _accountForCurrentAction, _lastUri and
    /// UserContext from its base classes. It fills in the refresh, account-details and history
    /// hooks by overriding the Perform...Implementation methods.
    /// </summary>
    public class AllegroFinanseAPISessionManagerProvider : AllegroFinanseAPISessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
      public AllegroFinanseAPISessionManagerProvider()
      {
        // Sets MinAccountHistoryDate once at construction, before any refresh or history call can
        // run on this instance.
        MinAccountHistoryDate = new DateTime(1990, 1, 1);
      }
       
      /// <summary>
      /// Checks that the session works by sending a single-item request, looping until
      /// IsSessionBrokenAndNeedReEstablish accepts the response for the given funcName and headers.
      /// Each pass first calls OpenNewSessionIfNeeded, and a false result returns at once without
      /// running the delegated action. When _authorizedHasFailed or _criticalExceptionOccured is
      /// set, that pass sends no request and the loop condition sees the previous responseString.
      /// </summary>
      protected override void PerformRefreshImplementation(DelegateParamsBase args)
      {
        HttpWebRequest webRequest =null;
        string responseString="";
        string responseHeaders = "";
        // Names the request for IsSessionBrokenAndNeedReEstablish: billingEntries on the api path,
        // operations on the edge path. It stays empty if no request was sent.
        string funcName="";
        
        do
        {
          if (OpenNewSessionIfNeeded()==false)
          {
            return;
          }
          if (!_authorizedHasFailed && !_criticalExceptionOccured)
          {
            // Reported before every request attempt, so each retried pass reports csInProgress
            // again.
            OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
            try
            {
              if (_importModeRESTAPI)
              { 
                funcName="billingEntries";
                // In api mode this check always uses billing-entries with limit=1, whatever
                // ImportMode says, scoped by the marketplace that GetMarketplaceId chooses.
                webRequest = CreateGET( "https://api.allegro.pl/billing/billing-entries?limit=1&marketplaceId="+GetMarketplaceId());
                responseString = DoGET(webRequest);
              }
              else
              {
                funcName="operations";

                string importDataSelection = "";

                JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

                if (pluginConfiguration!=null && pluginConfiguration["ImportData"]!=null)
                {
                  importDataSelection = pluginConfiguration["ImportData"].Value<string>();
                }

                string paymentOperatorSelected = "";

                // The first matching substring wins, in the order payu, p24, af. A selection of
                // af_p24 therefore contains p24 and sends paymentOperator=p24. An empty or
                // unmatched selection adds no operator filter.
                if (importDataSelection.ToLower().Contains("payu")) paymentOperatorSelected="&paymentOperator=payu";
                else if (importDataSelection.ToLower().Contains("p24")) paymentOperatorSelected="&paymentOperator=p24";
                else if (importDataSelection.ToLower().Contains("af")) paymentOperatorSelected="&paymentOperator=af";

                // Asks for one operation in a window from local midnight 365 days ago to 23:59:59
                // today. Both ends are converted to UTC and written in the round-trip o format.
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+_accountForCurrentAction.AccountCurrency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+paymentOperatorSelected;

                webRequest = CreateGET(funcUrl);
                // The edge endpoint gets the v3 media type in both Accept and Content-Type plus a
                // Referer header. The balance and history requests to this endpoint set the same
                // three headers.
                webRequest.Accept = "application/vnd.allegro.public.v3+json";
                webRequest.ContentType="application/vnd.allegro.public.v3+json";
                webRequest.Referer="https://allegro.pl/";

                // Only this path collects response headers for the loop condition. On the api path
                // responseHeaders stays empty.
                responseString = DoGET(webRequest,out responseHeaders); 
              }
            }
            catch (WebException e)
            {
              HttpStatusCode statusCode = HttpStatusCode.OK;
              // HandleWebException returns the error body and reports the HTTP status. Only 401 is
              // handled here.
              responseString = HandleWebException(e, true, out statusCode);
              if (statusCode == HttpStatusCode.Unauthorized)   
              { 
                // Replaces the body with an Unauthorized marker plus the last requested URI, and
                // the loop condition then inspects that marker. Every other status is rethrown to
                // the caller.
                responseString = "Unauthorized"+_lastUri;
              }
              else
              {
                throw;
              }
            }
          }
        }
        while (this.IsSessionBrokenAndNeedReEstablish(responseString,funcName,responseHeaders));
        // Runs the caller's action with the last response. If the loop ended right after a 401,
        // that response is the Unauthorized marker.
        PerformDelegatedAction(args, responseString);
      }
 
      /// <summary>
      /// Picks the marketplaceId for billing requests. A non-empty UserContext is returned
      /// unchanged; otherwise the account currency decides. For example, EUR gives allegro-sk, and
      /// any currency other than CZK, HUF or EUR, PLN included, gives allegro-pl.
      /// </summary>
      private string GetMarketplaceId()
      {
        if (!string.IsNullOrEmpty(UserContext))
        {
          return UserContext;
        }

        string result = "allegro-pl";

        if (_accountForCurrentAction.AccountCurrency=="CZK")
        {
          result="allegro-cz";
        }
        else if (_accountForCurrentAction.AccountCurrency=="HUF")
        {
          result="allegro-hu";
        }
        else if (_accountForCurrentAction.AccountCurrency=="EUR")
        {
          result="allegro-sk";
        }
        return result;
      }
    
      /// <summary>
      /// Builds an account snapshot whose funds are the sum of the current balances of the selected
      /// wallets, then raises OnAccountProcessed with it. Nothing happens when onlyTags is true.
      /// Each request overwrites responseString, so the catch block's message shows the body of the
      /// last request made. Any exception, such as a missing JSON key or a number that fails to
      /// parse, goes through ThrowException as a balance read error.
      /// </summary>
      protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string responseString, bool onlyTags)
      { 
        if (!onlyTags)
        {
          // The currency is read from _accountForCurrentAction, not from the account parameter, so
          // that field must be set before this method runs.
          string currency=_accountForCurrentAction.AccountCurrency;
          try
          { 
            // Both totals start at zero. A wallet whose query returns no operations adds nothing,
            // so an account with no activity in the last 365 days reports 0.
            decimal availableFunds = 0.0M;
            decimal reservedFunds = 0.0M;

            if (_importModeRESTAPI)
            { 
              string importMode="";
              string importDataSelection = "";

              JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

              if (pluginConfiguration!=null)
              {
                if (pluginConfiguration["ImportMode"]!=null)
                {
                  importMode = pluginConfiguration["ImportMode"].Value<string>();
                }
                if (pluginConfiguration["ImportData"]!=null)
                {
                  importDataSelection = pluginConfiguration["ImportData"].Value<string>();
                }
              }

              // ImportMode is compared case-insensitively, so Billing or BILLING also select the
              // billing feed. A missing key leaves it empty and falls through to the operator
              // wallets.
              if (importMode.ToLower()=="billing")
              {
                // With limit=1, the first billing entry's balance.amount becomes the whole
                // available balance. Billing mode does not add any operator wallets on top.
                HttpWebRequest webRequest2 = CreateGET( "https://api.allegro.pl/billing/billing-entries?limit=1&marketplaceId="+GetMarketplaceId());
                responseString = DoGET(webRequest2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["billingEntries"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  // Parsed with the nfUS format from SessionManagerBase, while the
                  // payment-operations blocks parse with NumberStyles.Any and the invariant
                  // culture.
                  availableFunds = decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(),SessionManagerBase.nfUS);
                  reservedFunds = 0.0M;
                }
              }
              else
              {
                // REST selections are matched with a leading "=", so "=payu" is not found inside
                // "=af_payu". The "=af" check ignores "=af_" occurrences, so "=af_p24" and
                // "=af_payu" do not add the AF wallet balance. An empty selection queries all five
                // operators and adds them together.
                if (importDataSelection=="" || importDataSelection.ToLower().Contains("=payu"))
                {
                  // Each REST block asks for one AVAILABLE-wallet operation of one operator in the
                  // last 365 days and adds its wallet.balance.amount to the total. Example: with
                  // an empty selection, PAYU at 120.50, P24 at 30.00 and no AF operations give
                  // availableFunds 150.50.
                  string funcUrl="https://api.allegro.pl/payments/payment-operations?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&wallet.type=AVAILABLE&wallet.paymentOperator=PAYU";
              
                  HttpWebRequest webRequest2 = CreateGET(funcUrl);
              
                  responseString = DoGET(webRequest2); 
                  JObject jo = JObject.Parse(responseString);
                  JArray jsonArray = jo["paymentOperations"].Value<JArray>();
                  if (jsonArray.Count>0)
                  {
                    availableFunds = availableFunds + decimal.Parse(jsonArray[0]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(),NumberStyles.Any,CultureInfo.InvariantCulture);
                  }
                }

                if (importDataSelection=="" || importDataSelection.ToLower().Contains("=p24"))
                {
                  string funcUrl="https://api.allegro.pl/payments/payment-operations?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&wallet.type=AVAILABLE&wallet.paymentOperator=P24";
              
                  var webRequest2 = CreateGET(funcUrl);
              
                  responseString = DoGET(webRequest2); 
                  JObject jo = JObject.Parse(responseString);
                  JArray jsonArray = jo["paymentOperations"].Value<JArray>();
                  if (jsonArray.Count>0)
                  {
                    availableFunds = availableFunds+decimal.Parse(jsonArray[0]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(),NumberStyles.Any,CultureInfo.InvariantCulture);
                  }
                }

                // Example: the selection =af_p24 becomes p24 once =af_ is removed. It then fails
                // this check, so only the AF_P24 block below sends a request.
                if (importDataSelection=="" || importDataSelection.ToLower().Replace("=af_","").Contains("=af"))
                {
                  string funcUrl="https://api.allegro.pl/payments/payment-operations?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&wallet.type=AVAILABLE&wallet.paymentOperator=AF";
              
                  var webRequest2 = CreateGET(funcUrl);
              
                  responseString = DoGET(webRequest2); 
                  JObject jo = JObject.Parse(responseString);
                  JArray jsonArray = jo["paymentOperations"].Value<JArray>();
                  if (jsonArray.Count>0)
                  {
                    availableFunds = availableFunds+decimal.Parse(jsonArray[0]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(),NumberStyles.Any,CultureInfo.InvariantCulture);
                  }
                }

                // This block and the next match the full =af_ names directly, without any removal
                // step.
                if (importDataSelection=="" || importDataSelection.ToLower().Contains("=af_p24"))
                {
                  string funcUrl="https://api.allegro.pl/payments/payment-operations?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&wallet.type=AVAILABLE&wallet.paymentOperator=AF_P24";
              
                  var webRequest2 = CreateGET(funcUrl);
              
                  responseString = DoGET(webRequest2); 
                  JObject jo = JObject.Parse(responseString);
                  JArray jsonArray = jo["paymentOperations"].Value<JArray>();
                  if (jsonArray.Count>0)
                  {
                    availableFunds = availableFunds+decimal.Parse(jsonArray[0]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(),NumberStyles.Any,CultureInfo.InvariantCulture);
                  }
                }

                if (importDataSelection=="" || importDataSelection.ToLower().Contains("=af_payu"))
                {
                  string funcUrl="https://api.allegro.pl/payments/payment-operations?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&wallet.type=AVAILABLE&wallet.paymentOperator=AF_PAYU";
              
                  var webRequest2 = CreateGET(funcUrl);
              
                  responseString = DoGET(webRequest2); 
                  JObject jo = JObject.Parse(responseString);
                  JArray jsonArray = jo["paymentOperations"].Value<JArray>();
                  if (jsonArray.Count>0)
                  {
                    availableFunds = availableFunds+decimal.Parse(jsonArray[0]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(),NumberStyles.Any,CultureInfo.InvariantCulture);
                  }
                }
              }
            }
            else
            {
              string importDataSelection = "";

              JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

              if (pluginConfiguration!=null)
              {
                if (pluginConfiguration["ImportData"]!=null)
                {
                  importDataSelection = pluginConfiguration["ImportData"].Value<string>();
                }
              }

              // The edge branch uses plain Contains without "=", so the af_ variants are removed
              // before the payu, p24 and af checks. Each matching block adds its own latest
              // balance to the total.
              if (importDataSelection=="" || importDataSelection.ToLower().Replace("af_payu","").Contains("payu"))
              {
                // Uses the same 365-day window as the session check, with the operator code in
                // lower case as paymentOperator.
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&paymentOperator=payu";
              
                HttpWebRequest webRequest2 = CreateGET(funcUrl);
                webRequest2.Accept = "application/vnd.allegro.public.v3+json";
                webRequest2.ContentType="application/vnd.allegro.public.v3+json";
                webRequest2.Referer="https://allegro.pl/";
              
                string responseHeaders2 = "";
                responseString = DoGET(webRequest2,out responseHeaders2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["operations"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  // On the edge endpoint the balance sits at balance.amount directly on the
                  // operation rather than under wallet. It is parsed with nfUS.
                  availableFunds = availableFunds + decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(), SessionManagerBase.nfUS);
                  // Each edge block adds zero to reservedFunds, so reservedFunds stays 0 and the
                  // account total equals availableFunds.
                  reservedFunds = reservedFunds + Decimal.Parse("0.0", CultureInfo.InvariantCulture);
                }
              }

              if (importDataSelection=="" || importDataSelection.ToLower().Replace("af_p24","").Contains("p24"))
              {
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&paymentOperator=p24";
              
                var webRequest2 = CreateGET(funcUrl);
                webRequest2.Accept = "application/vnd.allegro.public.v3+json";
                webRequest2.ContentType="application/vnd.allegro.public.v3+json";
                webRequest2.Referer="https://allegro.pl/";
              
                string responseHeaders2 = "";
                responseString = DoGET(webRequest2,out responseHeaders2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["operations"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  availableFunds = availableFunds+decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(), SessionManagerBase.nfUS);
                  reservedFunds = reservedFunds+Decimal.Parse("0.0", CultureInfo.InvariantCulture);
                }
              }

              // Example: the selection af_payu becomes payu once af_ is removed, which contains no
              // af, so the AF wallet is not queried for it. A plain af selection passes this
              // check.
              if (importDataSelection=="" || importDataSelection.ToLower().Replace("af_","").Contains("af"))
              {
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&paymentOperator=af";
              
                var webRequest2 = CreateGET(funcUrl);
                webRequest2.Accept = "application/vnd.allegro.public.v3+json";
                webRequest2.ContentType="application/vnd.allegro.public.v3+json";
                webRequest2.Referer="https://allegro.pl/";
              
                string responseHeaders2 = "";
                responseString = DoGET(webRequest2,out responseHeaders2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["operations"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  availableFunds = availableFunds+decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(), SessionManagerBase.nfUS);
                  reservedFunds = reservedFunds+Decimal.Parse("0.0", CultureInfo.InvariantCulture);
                }
              }

              // Example: the selection af_p24 fails all three checks above, because removing
              // af_payu, af_p24 or af_ leaves no payu, p24 or af. Only this block sends a request
              // for it.
              if (importDataSelection=="" || importDataSelection.ToLower().Contains("af_p24"))
              {
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&paymentOperator=af_p24";
              
                var webRequest2 = CreateGET(funcUrl);
                webRequest2.Accept = "application/vnd.allegro.public.v3+json";
                webRequest2.ContentType="application/vnd.allegro.public.v3+json";
                webRequest2.Referer="https://allegro.pl/";
              
                string responseHeaders2 = "";
                responseString = DoGET(webRequest2,out responseHeaders2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["operations"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  availableFunds = availableFunds+decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(), SessionManagerBase.nfUS);
                  reservedFunds = reservedFunds+Decimal.Parse("0.0", CultureInfo.InvariantCulture);
                }
              }

              if (importDataSelection=="" || importDataSelection.ToLower().Contains("af_payu"))
              {
                string funcUrl="https://edge.allegro.pl/payments-operation-history/search?currency="+currency+"&limit=1&offset=0&occurredAt.gte="+(DateTime.Today.AddDays(-365).Date).ToUniversalTime().ToString("o")+"&occurredAt.lte="+(DateTime.Today.Date.AddDays(1).AddSeconds(-1)).ToUniversalTime().ToString("o")+"&paymentOperator=af_payu";
              
                var webRequest2 = CreateGET(funcUrl);
                webRequest2.Accept = "application/vnd.allegro.public.v3+json";
                webRequest2.ContentType="application/vnd.allegro.public.v3+json";
                webRequest2.Referer="https://allegro.pl/";

                string responseHeaders2 = "";
                responseString = DoGET(webRequest2, out responseHeaders2); 
                JObject jo = JObject.Parse(responseString);
                JArray jsonArray = jo["operations"].Value<JArray>();
                if (jsonArray.Count>0)
                {
                  availableFunds = availableFunds+decimal.Parse(jsonArray[0]["balance"]["amount"].Value<string>(), SessionManagerBase.nfUS);
                  reservedFunds = reservedFunds+Decimal.Parse("0.0", CultureInfo.InvariantCulture);
                }
              }
            }

            // Passes availableFunds + reservedFunds and availableFunds to AccountBase. The number
            // and name are taken from the incoming account, or are empty strings when account is
            // null.
            AccountBase account2 = new AccountBase(BankInstitution ,account?.AccountNumber ?? "", account?.AccountName ?? "", availableFunds + reservedFunds, availableFunds);
            // The event is raised when no account was given or the account numbers match;
            // otherwise no event is raised.
            if (account == null || account2.AccountNumber == account.AccountNumber)
            { 
              OnAccountProcessed(new AccountProcessedEA(account2));
            }
          }      
          catch (Exception e)
          {
            ThrowException("Błąd odczytu salda rachunku: "+e.Message+"\r\nDane:\r\n"+responseString+".");
          }
        }
      }

      /// <summary>
      /// Keeps the base class defaults by passing both dates by reference to the base method.
      /// </summary>
      protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
      {
        base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
      }
 
     
      /// <summary>
      /// Routes the history import. Api mode with ImportMode billing, in any case, reads billing
      /// entries. Api mode with any other or missing ImportMode reads payment operations. Edge mode
      /// reads the payments-operation-history search.
      /// </summary>
      protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
      {
        if (_importModeRESTAPI)
        { 
          string importMode="";

          JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

          if (pluginConfiguration!=null)
          {
            if (pluginConfiguration["ImportMode"]!=null)
            {
              importMode = pluginConfiguration["ImportMode"].Value<string>();
            }
          }

          if (importMode.ToLower()=="billing")
          {
            // billing-entries
            this.PerformGetAccountHistoryImplementationBillingEntriesRESTAPI(account, dateSince, dateTo);
          }
          else
          {
            this.PerformGetAccountHistoryImplementationPaymentOperationsRESTAPI(account, dateSince, dateTo);
          }
        
        }
        else
        {
          this.PerformGetAccountHistoryImplementationPaymentOperationsEdge(account, dateSince, dateTo);
        }
      }
 
      /// <summary>
      /// Pages through the edge operation history in the account currency from dateSince at local
      /// midnight to dateTo at 23:59:59, 50 operations per page. It raises one transaction event
      /// for each operation in that currency. ImportData narrows the query to one operator, and a
      /// 422 response becomes an error that includes the request URI and body.
      /// </summary>
      void PerformGetAccountHistoryImplementationPaymentOperationsEdge(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
      {
        bool processNextPage = false;

        int offset = 0;

        HttpWebRequest webRequest =null;
        string responseString="";

        string importDataSelection = "";

        JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

        if (pluginConfiguration!=null)
        {
          if (pluginConfiguration["ImportData"]!=null)
          {
            importDataSelection = pluginConfiguration["ImportData"].Value<string>();
          }
        }

        string paymentOperatorSelected = "";

        // The af_ names are tested before payu and p24 because af_p24 also contains p24 and
        // af_payu also contains payu. Example: af_payu fails the first test and matches the
        // second, giving paymentOperator=af_payu. An empty selection sends no operator filter.
        if (importDataSelection.ToLower().Contains("af_p24")) paymentOperatorSelected="&paymentOperator=af_p24";
        else if (importDataSelection.ToLower().Contains("af_payu")) paymentOperatorSelected="&paymentOperator=af_payu";
        else if (importDataSelection.ToLower().Contains("payu")) paymentOperatorSelected="&paymentOperator=payu";
        else if (importDataSelection.ToLower().Contains("p24")) paymentOperatorSelected="&paymentOperator=p24";
        else if (importDataSelection.ToLower().Contains("af")) paymentOperatorSelected="&paymentOperator=af";

        JArray jsonArray=null;

        do
        {
          processNextPage = false;
          // The limit is fixed at 50 and the offset moves forward by 50 per page. The currency
          // here comes from the account parameter, not from _accountForCurrentAction.
          webRequest = CreateGET(string.Format("https://edge.allegro.pl/payments-operation-history/search?currency={0}&limit={1}&offset={2}&occurredAt.gte={3}&occurredAt.lte={4}{5}", account.AccountCurrency, 50, offset, dateSince.Date.ToUniversalTime().ToString("o"), dateTo.Date.AddDays(1).AddSeconds(-1).ToUniversalTime().ToString("o"),paymentOperatorSelected));           
          webRequest.Accept = "application/vnd.allegro.public.v3+json";
          webRequest.ContentType="application/vnd.allegro.public.v3+json";
          webRequest.Referer="https://allegro.pl";

          try
          { 
            responseString = DoGET(webRequest);
          }
          catch (WebException e)
          {
            HttpStatusCode statusCode = HttpStatusCode.OK;
            string responseString2 = HandleWebException(e, true, out statusCode);
            // A 422 is raised as a history read error. Its trailing Dane section shows
            // responseString from the previous page, or an empty string on the first page, because
            // the failing request never assigned it. Any other WebException is rethrown.
            if (statusCode==(HttpStatusCode)422)
            { 
              ThrowException("Błąd odczytu historii operacji (422):\r\n"+webRequest.RequestUri.AbsoluteUri+"\r\n"+(responseString2)+"\r\nDane:\r\n"+(responseString));
            }
            else
            {
              throw;
            }
          }

          JObject jo = JObject.Parse(responseString);
          jsonArray = jo["operations"] as JArray;         
          for(int i = 0; i < jsonArray.Count; i++)
          {
            
            // walletLogId is read as a number and turned into a string, which serves as the
            // transaction identifier.
            string walletLogId = jsonArray[i]["walletLogId"].Value<long>().ToString();
            string paymentId = "";
            if  (jsonArray[i]["paymentId"]!=null)
            {
              paymentId = jsonArray[i]["paymentId"].Value<string>()??"";
            }
            string paymentOperator="";
            if (jsonArray[i]["paymentOperator"]!=null)
            {
              paymentOperator = jsonArray[i]["paymentOperator"].Value<string>()??"";
            }
            string payoutId = "";
            if  (jsonArray[i]["payoutId"]!=null)
            {
              payoutId = jsonArray[i]["payoutId"].Value<string>()??"";
            }
            // operationDate is converted to local time and then cut to the day. That day fills
            // both transaction date arguments.
            DateTime transactionDate = jsonArray[i]["operationDate"].Value<DateTime>().ToLocalTime();
            DateTime transactionDate2 = transactionDate.Date;
            // DecodeOperationType turns the type and operator code into a Polish description. An
            // unknown type comes back unchanged.
            string description = DecodeOperationType(jsonArray[i]["operationType"].Value<string>(),paymentOperator).Trim();
            decimal amount = decimal.Parse(jsonArray[i]["amount"]["amount"].Value<string>(), NumberStyles.Any,CultureInfo.InvariantCulture);
            // Only operations whose amount currency, upper-cased, equals the account currency
            // become transactions. All others are skipped without any event.
            if (jsonArray[i]["amount"]["currency"].Value<string>().ToUpper()==account.AccountCurrency)
            {
             
              // balance.amount is taken as the account balance after this operation.
              decimal postTransactionBalance = decimal.Parse(jsonArray[i]["balance"]["amount"].Value<string>(), NumberStyles.Any, CultureInfo.InvariantCulture);

              string otherSide="";
       
              JArray pjsonArray = jsonArray[i]["products"].Value<JArray>();
              // With one product, the label depends on the JSON token type of itemId: a Guid token
              // gives Listing nr, and any other type gives Aukcja nr. With several products the
              // item IDs are joined, so items 11 and 22 give Wpłata łączna 11,22. An empty
              // products array leaves otherSide empty.
              if (pjsonArray.Count>0)
              {
                if (pjsonArray.Count == 1)
                {
                  if (pjsonArray[0]["itemId"].Type==JTokenType.Guid)
                  {
                    otherSide = "Listing nr "+pjsonArray[0]["itemId"].ToString();
                  }
                  else
                  {
                    otherSide = "Aukcja nr "+pjsonArray[0]["itemId"].ToString();
                  }
                }
                else
                {
                  otherSide="Wpłata łączna";
                  if (pjsonArray.Count>0)
                  {
                    List<string> itemNumbers = new List<string>();
                    foreach (var item in pjsonArray)
                    {
                      itemNumbers.Add(item["itemId"].ToString());
                    }
                    otherSide = otherSide+" "+string.Join(",", itemNumbers);
                  }
                }
              }

              string marketplaceId="";  
              if (jsonArray[i]["marketplaceId"]!=null)
              {
                marketplaceId = jsonArray[i]["marketplaceId"].Value<string>()??"";
              }

              string person="";
              string personContact="";
              string login="";
              // The pattern match skips participant when it is missing or is not an object.
              // companyName is preferred; when it is absent or empty, the first and last names are
              // joined with a space and trimmed.
              if (jsonArray[i]["participant"] is JObject jparticipant)
              {
                if (jparticipant["companyName"]!=null)
                {
                  person = jparticipant["companyName"].Value<string>()??"";
                }
                if (String.IsNullOrEmpty(person))
                {
                  person = (jparticipant["firstName"].Value<string>()+" "+jparticipant["lastName"].Value<string>()).Trim();
                }
                login=jparticipant["login"].Value<string>()??"";
                personContact = login;
              }

              // title collects the non-empty parts, each with a newline in front, in the order
              // person, products, LOGIN, PID, POUTID, marketplace. The final Trim removes the
              // leading newline, so person P and login L give P, a newline, then LOGIN:L.
              string title = "";

              if (!String.IsNullOrEmpty(person))
              {
                title = title + Environment.NewLine + person;
              }
              if (!String.IsNullOrEmpty(otherSide))
              {
                title = title + Environment.NewLine + otherSide;
              }
              if (!String.IsNullOrEmpty(login))
              {
                title = title + Environment.NewLine + "LOGIN:" + login;
              }
              if (!String.IsNullOrEmpty(paymentId))
              {
                title = title + Environment.NewLine + paymentOperator+" PID:"+paymentId;
              }
              if (!String.IsNullOrEmpty(payoutId))
              {
                title = title + Environment.NewLine + paymentOperator+" POUTID:"+payoutId;
              }

              if (!string.IsNullOrEmpty(marketplaceId))
              {
                title = title + Environment.NewLine + marketplaceId;
              }
              title = title.Trim();
              if (String.IsNullOrEmpty(title))
              {
                // When no part is present the description becomes the title, so the title is empty
                // only if the description is empty.
                title = description;
              }

              // personContact is rebuilt from login, paymentId and payoutId joined by spaces. Only
              // the ends are trimmed, so login L with only payoutId Y gives L and Y separated by
              // two spaces.
              personContact = (login+" "+paymentId+" "+payoutId).Trim();             
           
              string serviceId = "";
 
              // walletLogId is passed as the transaction identifier and the day-truncated date
              // fills both date arguments. The remaining text arguments and serviceId are empty
              // strings.
              TransactionBase transaction = new TransactionBase(walletLogId, transactionDate2, transactionDate2, amount, postTransactionBalance, description, title, person, personContact, "", null, "", null, "", serviceId);
              OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
            }
          }

          // A full page of 50 requests the next offset, and a shorter page ends the loop. Example:
          // 120 operations are read as pages of 50, 50 and 20. Exactly 100 operations need a third
          // request, which returns 0 and ends the loop.
          if (jsonArray.Count >= 50)
          {
            offset += 50;
            processNextPage = true;
          }
        }
        while (processNextPage);
        
      }
 
      /// <summary>
      /// Builds a Polish description from an operation type and an operator code. The codes p24,
      /// payu and af are replaced by display names in any case, and other codes pass through
      /// unchanged. Callers pass an empty string rather than null, because ToLower is called on the
      /// code. Known types match in any case, and an unknown type is returned as received without
      /// the operator. Example: CONTRIBUTION with payu returns wpłata PayU.
      /// </summary>
      private static string DecodeOperationType(string operationType, string paymentOperator)
      {
        paymentOperator = paymentOperator.ToLower()=="p24" ? "Przelewy24" : paymentOperator.ToLower()=="payu" ? "PayU" : paymentOperator.ToLower()=="af" ? "Allegro Finanse" : paymentOperator;

        switch (operationType.ToLower())
        {
          case "contribution":
            return "wpłata "+paymentOperator;
          case "payout":
            return "wypłata środków "+paymentOperator;
          case "deduction_charge":
            return "pobranie opłat ze środków "+paymentOperator;
          case "admin_increase":
            return "korekta "+paymentOperator;
          case "surcharge":
            return "dopłata "+paymentOperator;
          default:
            return operationType;
        }
      }

      /// <summary>
      /// Pages through billing entries for the account's marketplace from dateSince at local
      /// midnight to dateTo at 23:59:59, 50 per page. It raises a transaction for each entry in the
      /// account currency. The entry type name serves as both description and title, and person,
      /// contact and otherSide stay empty.
      /// </summary>
      void PerformGetAccountHistoryImplementationBillingEntriesRESTAPI(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
      {
        bool processNextPage = false;
        int offset = 0;
        HttpWebRequest webRequest =null;
        string responseString="";

        string importDataSelection = "";

        JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

        if (pluginConfiguration!=null)
        {
          if (pluginConfiguration["ImportData"]!=null)
          {
            importDataSelection = pluginConfiguration["ImportData"].Value<string>();
          }
        }

        JArray jsonArray=null;

        do
        {
          processNextPage = false;
          try
          {
            // The request carries no currency parameter. Currency filtering is done per entry
            // after the page is downloaded.
            webRequest = CreateGET(string.Format("https://api.allegro.pl/billing/billing-entries?limit={0}&offset={1}&occurredAt.gte={2}&occurredAt.lte={3}&marketplaceId={4}",50, offset, dateSince.Date.ToUniversalTime().ToString("o"), dateTo.Date.AddDays(1).AddSeconds(-1).ToUniversalTime().ToString("o"),GetMarketplaceId()));
            
            responseString = DoGET(webRequest);
          }
          catch (WebException e)
          {
            HttpStatusCode statusCode = HttpStatusCode.OK;
            responseString = HandleWebException(e, true, out statusCode);
            // Every WebException, whatever its status, is reported through ThrowException with the
            // exception message, the last URI and the error body.
            ThrowException("Wystąpił problem z pobraniem historii operacji billingowych: "+e.Message+"\r\n"+_lastUri+"\r\nDane:\r\n"+responseString);
          }

          JObject jo = JObject.Parse(responseString);
          jsonArray = jo["billingEntries"].Value<JArray>();         
          for(int i = 0; i < jsonArray.Count; i++)
          {
            
            // The billing entry id becomes the transaction identifier.
            string transactionId = jsonArray[i]["id"].Value<string>();
            DateTime transactionDate = jsonArray[i]["occurredAt"].Value<DateTime>().ToLocalTime();
            DateTime transactionDate2 = transactionDate.Date;
            string description = jsonArray[i]["type"]["name"].Value<string>();
            decimal amount = decimal.Parse(jsonArray[i]["value"].Value<JObject>()["amount"].Value<string>(), NumberStyles.Any,CultureInfo.InvariantCulture);
            // As in the edge import, only entries whose value currency, upper-cased, equals the
            // account currency produce a transaction.
            if (jsonArray[i]["value"].Value<JObject>()["currency"].Value<string>().ToUpper()==account.AccountCurrency)
            {
             
              // balance.amount is taken as the balance after this entry.
              decimal postTransactionBalance = decimal.Parse(jsonArray[i]["balance"].Value<JObject>()["amount"].Value<string>(), NumberStyles.Any, CultureInfo.InvariantCulture);

              string otherSide="";

              if (jsonArray[i]["order"]!=null)
              {
                string orderNumber = jsonArray[i]["order"]["id"].Value<string>();
              }

              string title = "";
              if (!String.IsNullOrEmpty(description))
              {
                title = title + Environment.NewLine + description;
              }
              title = title.Trim();

              string person="";
              string personContact="";

              TransactionBase transaction = new TransactionBase(transactionId, transactionDate2, transactionDate2, amount, postTransactionBalance, description, title, person, personContact, otherSide);
              OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
            }
          }

          // Uses the same paging rule as the edge import: 50 entries fetch another page, and fewer
          // end the loop.
          if (jsonArray.Count >= 50)
          {
            offset += 50;
            processNextPage = true;
          }
        }
        while (processNextPage);
      }

      /// <summary>
      /// Pages through api payment operations in the account currency from dateSince at local
      /// midnight to dateTo at 23:59:59, 50 per page. It can filter to one wallet operator and
      /// raises a transaction for each operation in that currency. IDs of a linked payment, payout,
      /// deduction and surcharge are added to the title under the tags PID, POUTID, DID and SID.
      /// </summary>
      void PerformGetAccountHistoryImplementationPaymentOperationsRESTAPI(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
      {
        bool processNextPage = false;
        int offset = 0;
        HttpWebRequest webRequest =null;
        string responseString="";

        string importDataSelection = "";

        JObject pluginConfiguration = GetSessionManagerProviderConfiguration();

        if (pluginConfiguration!=null)
        {
          if (pluginConfiguration["ImportData"]!=null)
          {
            importDataSelection = pluginConfiguration["ImportData"].Value<string>();
          }
        }

        string paymentOperatorSelected = "";

        // Uses the same first-match order as the edge import, mapped to upper-case
        // wallet.paymentOperator values. Example: af_p24 selects AF_P24, while a plain p24 skips
        // the first two tests and selects P24.
        if (importDataSelection.ToLower().Contains("af_p24")) paymentOperatorSelected="&wallet.paymentOperator=AF_P24";
        else if (importDataSelection.ToLower().Contains("af_payu")) paymentOperatorSelected="&wallet.paymentOperator=AF_PAYU";
        else if (importDataSelection.ToLower().Contains("payu")) paymentOperatorSelected="&wallet.paymentOperator=PAYU";
        else if (importDataSelection.ToLower().Contains("p24")) paymentOperatorSelected="&wallet.paymentOperator=P24";
        else if (importDataSelection.ToLower().Contains("af")) paymentOperatorSelected="&wallet.paymentOperator=AF";

        JArray jsonArray=null;

        do
        {
          processNextPage = false;
          try
          {
            webRequest = CreateGET(string.Format("https://api.allegro.pl/payments/payment-operations?currency={0}&limit={1}&offset={2}&occurredAt.gte={3}&occurredAt.lte={4}{5}", account.AccountCurrency,50, offset, dateSince.Date.ToUniversalTime().ToString("o"), dateTo.Date.AddDays(1).AddSeconds(-1).ToUniversalTime().ToString("o"),paymentOperatorSelected));
            
            responseString = DoGET(webRequest);
          }
          catch (WebException e)
          {
            HttpStatusCode statusCode = HttpStatusCode.OK;
            responseString = HandleWebException(e, true, out statusCode);
            // Any WebException stops the import through ThrowException with the message, last URI
            // and error body.
            ThrowException("Wystąpił problem z pobraniem listy płatności: "+e.Message+"\r\n"+_lastUri+"\r\nDane:\r\n"+responseString);
          }

          JObject jo = JObject.Parse(responseString);
          jsonArray = jo["paymentOperations"].Value<JArray>();         
          for(int i = 0; i < jsonArray.Count; i++)
          {
            string paymentId = "";
            // Each linked object adds its id only when its key is present on the operation.
            // Otherwise the matching ID stays an empty string and is left out of the title.
            if  (jsonArray[i]["payment"]!=null)
            {
              paymentId = jsonArray[i]["payment"].Value<JObject>()["id"].Value<string>();
            }
            string paymentOperator="";
            if (jsonArray[i]["wallet"]["paymentOperator"]!=null)
            {
              paymentOperator = jsonArray[i]["wallet"]["paymentOperator"].Value<string>()??"";
            }
            string payoutId = "";
            if  (jsonArray[i]["payout"]!=null)
            {
              payoutId = jsonArray[i]["payout"].Value<JObject>()["id"].Value<string>();
            }
            string deductionId = "";
            if  (jsonArray[i]["deduction"]!=null)
            {
              deductionId = jsonArray[i]["deduction"].Value<JObject>()["id"].Value<string>();
            }
            string surchargeId="";
            if  (jsonArray[i]["surcharge"]!=null)
            {
              surchargeId = jsonArray[i]["surcharge"].Value<JObject>()["id"].Value<string>();
            }
            // occurredAt is converted to local time and cut to the day, which fills both
            // transaction date arguments.
            DateTime transactionDate = jsonArray[i]["occurredAt"].Value<DateTime>().ToLocalTime();
            DateTime transactionDate2 = transactionDate.Date;
            // The operator passed to DecodeOperationType is the wallet's code, for example PAYU,
            // which is matched in any case.
            string description = DecodeOperationType(jsonArray[i]["type"].Value<string>(),paymentOperator).Trim();
            string description2 = jsonArray[i]["group"].Value<string>();
            decimal amount = decimal.Parse(jsonArray[i]["value"].Value<JObject>()["amount"].Value<string>(), NumberStyles.Any,CultureInfo.InvariantCulture);
            if (jsonArray[i]["value"].Value<JObject>()["currency"].Value<string>().ToUpper()==account.AccountCurrency)
            {
             
              // The balance after the operation comes from wallet.balance.amount rather than a
              // top-level balance.
              decimal postTransactionBalance = decimal.Parse(jsonArray[i]["wallet"].Value<JObject>()["balance"].Value<JObject>()["amount"].Value<string>(), NumberStyles.Any, CultureInfo.InvariantCulture);

              string marketplaceId="";  
              if (jsonArray[i]["marketplaceId"]!=null)
              {
                marketplaceId = jsonArray[i]["marketplaceId"].Value<string>()??"";
              }

              string person="";
              string login="";
              string personContact="";
              if (jsonArray[i]["participant"] is JObject jparticipant)
              {
                if (jparticipant["companyName"]!=null)
                {
                  person = jparticipant["companyName"].Value<string>()??"";
                }
                if (String.IsNullOrEmpty(person))
                {
                  person = (jparticipant["firstName"].Value<string>()+" "+jparticipant["lastName"].Value<string>()).Trim();
                }
                login=jparticipant["login"].Value<string>()??"";
                personContact = login;
              }

              // The parts are appended in the order person, LOGIN, PID, POUTID, DID, SID,
              // marketplace, each after a newline. The leading newline is trimmed, and the
              // description is used when every part is empty.
              string title = "";

              if (!String.IsNullOrEmpty(person))
              {
                title = title + Environment.NewLine + person;
              }
              if (!String.IsNullOrEmpty(login))
              {
                title = title + Environment.NewLine + "LOGIN:" + login;
              }
              if (!String.IsNullOrEmpty(paymentId))
              {
                title = title + Environment.NewLine + paymentOperator+" PID:"+paymentId;
              }
              if (!String.IsNullOrEmpty(payoutId))
              {
                title = title + Environment.NewLine + paymentOperator+" POUTID:"+payoutId;
              }
              if (!String.IsNullOrEmpty(deductionId))
              {
                title = title + Environment.NewLine + paymentOperator+" DID:"+deductionId;
              }
              if (!String.IsNullOrEmpty(surchargeId))
              {
                title = title + Environment.NewLine + paymentOperator+" SID:"+surchargeId;
              }
              if (!string.IsNullOrEmpty(marketplaceId))
              {
                title = title + Environment.NewLine + marketplaceId;
              }
              title = title.Trim();
              if (String.IsNullOrEmpty(title))
              {
                title = description;
              }

              // The contact string uses only login, paymentId and payoutId. Deduction and
              // surcharge IDs appear in the title but not here.
              personContact = (login+" "+paymentId+" "+payoutId).Trim();             
           
              string otherSide = "";
 
              // An empty string is passed as the transaction identifier. The edge and billing
              // imports pass walletLogId and the entry id instead.
              TransactionBase transaction = new TransactionBase("", transactionDate2, transactionDate2, amount, postTransactionBalance, description, title, person, personContact, otherSide);
              OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
            }
          }

          // A full page of 50 operations fetches the next offset, and a shorter page ends the
          // loop.
          if (jsonArray.Count >= 50)
          {
            offset += 50;
            processNextPage = true;
          }
        }
        while (processNextPage);
      }
    }
}
