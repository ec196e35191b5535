/*
 * Adds refresh, account-details and history handling to the PeP logon. Refresh pings the API and
 * turns the outcome into the marker "OK" or "Unauthorized" for IsSessionBrokenAndNeedReEstablish.
 * The account-details handler makes its own request for one account, identified by UserContext or
 * the account number. History follows the ImportMode setting: transactions by default, refunds on
 * request, and chargebacks rejected. Both list paths post paged JSON queries of 10 rows until a
 * page comes back short.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
  public class PePOnlineSessionManagerProvider : PePOnlineSessionManager, ISessionManagerAccounts
  {
    public PePOnlineSessionManagerProvider():base()
    {
      // Earliest history date for this provider is 2011-01-01.
      MinAccountHistoryDate = new DateTime(2011, 1, 1);
    }


    protected override void PerformRefreshImplementation(DelegateParamsBase args)
    {
      HttpWebRequest req = null;
      string redirectUrl = "";
      string responseRawData = "";

      do
      {
        // 0. check to open session
        if (!OpenNewSessionIfNeeded())
          return;

        if (!this._authorizedHasFailed && !this._criticalExceptionOccured)
        {
          OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

          // 1. prepare request
          req = CreateJsonGET("https://merchant.pep.pl/api/v1/ping");

          try
          {
            // The ping body is discarded, so any successful ping yields the marker "OK".
            responseRawData = DoGET(req, out redirectUrl);
            responseRawData = "OK";
          }
          catch(WebException ex)
          {
            // A 401 becomes "Unauthorized", which does not match "OK" and so lets the loop decide
            // to re-establish the session. Other errors propagate.
            HttpStatusCode HSC = HttpStatusCode.OK;
            responseRawData = HandleWebException(ex, true, out HSC);
            if (HSC == HttpStatusCode.Unauthorized)
              responseRawData = "Unauthorized";
            else
              throw;
          }
                              
        }

      } while (IsSessionBrokenAndNeedReEstablish(responseRawData, "OK", redirectUrl));
            

      // An empty string is passed because the account-details handler fetches its own data.
      PerformDelegatedAction(args, "");
    }

    /// <summary>
    /// UserContext takes priority over the account number. With neither set, the id is empty and
    /// the request URL ends in "/accounts/".
    /// </summary>
    private string GetAccountId(IAccount.IAccount a)
    {
      string id = "";
      // there can be only one (for session), either in provider or in Options dialog
      if (!String.IsNullOrEmpty(this.UserContext))
        id = this.UserContext;
      else
        id = a?.AccountNumber ?? "";
      return id;
    }

    private string GetAccountDetailsCall(IAccount.IAccount a)
    {
      string redirectUrl = "";
      HttpWebRequest req = CreateJsonGET("https://merchant.pep.pl/api/v1/accounts/"+GetAccountId(a));
      return DoGET(req, out redirectUrl);
    }


    protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string responseString, bool onlyTags)
    {
      bool found = false;

      // The incoming responseString is always replaced by a fresh account request.
      responseString = GetAccountDetailsCall(a);

      JObject jO = JObject.Parse(responseString);
      string id = jO["id"].ToString();

      // Matches when the returned id equals the account number or UserContext. The balance, funds
      // and currency come from the passed account, and default to 0, 0 and PLN when no account is
      // given. No match raises an error that lists the reply and the accounts saved at logon.
      if ((a != null && a.AccountNumber==id) || 
          (this.UserContext==id))
      {
        found = true;
        IAccount.AccountBase iA = new IAccount.AccountBase(BankInstitution, a?.AccountNumber ?? id, a?.AccountName??"",
          a?.AccountBalance ?? 0.0m, a?.AccountAvailableFunds ?? 0.0m, a?.AccountCurrency ?? "PLN");
        if((a == null || iA.AccountNumber == a.AccountNumber) || this.UserContext == id)
          OnAccountProcessed(new AccountProcessedEA(iA));
               
      }

      if (!found)
      {
        ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\nDane:\r\n" +
                       responseString + "\r\nAccounts:\r\n" +
                       this._jAUserAccounts.ToString(Newtonsoft.Json.Formatting.None));
      }
    }



    protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
    {
      string importMode = "";

      var jO = GetSessionManagerProviderConfiguration();
      if (jO != null)
        if (jO["ImportMode"] != null)
          importMode = jO["ImportMode"].Value<string>()??"";
      // ImportMode is compared in lower case: "transakcje" and "zwroty" select a path,
      // "chargebacki" is rejected, and empty or unknown values import transactions.
      if (importMode.ToLower()=="transakcje")
        PerformGetAccountHistoryImplementationTransactions(account,dateSince,dateTo);
      else if (importMode.ToLower() == "zwroty")
        PerformGetAccountHistoryImplementationRefunds(account,dateSince,dateTo);
      else if (importMode.ToLower() == "chargebacki")
        ThrowException("Nieobsługiwany ImportMode=chargebacki.");
      else
        PerformGetAccountHistoryImplementationTransactions(account , dateSince, dateTo);
      
    }

    private void PerformGetAccountHistoryImplementationTransactions(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
    {
      HttpWebRequest req = null;
      string historyRawJSON = "";
      string importData = "";

      // An ImportData value containing "details" in any case adds one detail GET per transaction.
      var jO = GetSessionManagerProviderConfiguration();
      if (jO != null)
        if (jO["ImportData"] != null)
          importData = jO["ImportData"].Value<string>();

      // 3. request transaction history
      string uContext = GetAccountId(account);
      bool anotherPageExists = false;
      int page = 1;
      // page++ sends 1 first. Dates go out as epoch seconds, with the end at 23:59:59 of dateTo,
      // and rows are newest first. Paging continues while a page holds 10 or more rows. Example:
      // 23 rows need three requests of 10, 10 and 3. Exactly 20 rows need a third, empty request.
      do
      {
        anotherPageExists = false;

        // 2. prepare transaction request
        historyRawJSON = string.Format("{{\"from_date\":[{0}],\"to_date\":[{1}],\"label_date\":[\"custom\"],\"currencies\":[\"{2}\"]," +
                                       "\"per_page\":{3},\"page\":{4},\"order\":{{\"by\":\"transaction_date\",\"ascending\":false}}}}",
                                        GetEpochDateInSec( dateSince ), GetEpochDateInSec(dateTo.AddDays(1).AddSeconds(-1)), 
                                        account.AccountCurrency.ToUpper(), 10, page++);
        req = CreateJsonPOST("https://merchant.pep.pl/api/v1/accounts/" + uContext + "/payments/transactions/successful/list");

        var rawResp = DoPOST(req, historyRawJSON);
        // A reply without a transactions array throws here.
        JArray historyTransactions = JObject.Parse(rawResp)["transactions"].Value<JArray>();
        if (historyTransactions.Count > 0)
        {
          foreach (JObject next in historyTransactions)
          {
            var transId = next["id"].Value<int>();
            JObject jATransDetails = null;

            if (importData.ToLower().Contains("details"))
            {
              req = CreateJsonGET($"https://merchant.pep.pl/api/v1/accounts/{uContext}/payments/transactions/successful/{transId}" );
              jATransDetails = JObject.Parse(DoGET(req));
            }
            ITransaction.TransactionBase transaction = ParseTransaction(next, jATransDetails);
            this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
          }
          if (historyTransactions.Count >= 10)
            anotherPageExists = true;
        }

      } while (anotherPageExists);
    }

    /// <summary>
    /// Builds a transaction from a list row plus optional detail data. Missing detail sections
    /// leave the email, order id and description empty. fullNote has one line each for the customer
    /// name, email, description and "custom_order_id:" plus id. The subject is the description and
    /// order id joined by a space. Example: "Shoes" and "A12" give the subject "Shoes A12". The fee
    /// is always 0. Any parse failure is raised with the raw row JSON.
    /// </summary>
    private TransactionBase ParseTransaction(JObject jO, JObject jODetails)
    {
      TransactionBase tB = null;
      try
      {
        int id = jO["id"].Value<int>();

        // transaction_date is read as a numeric Unix timestamp, and only its date part is kept.
        DateTime transactionDate = dorvaRel.Base.Helpers.DateTimeExt.UnixTimeStampToDateTime(jO["transaction_date"].Value<long>()).Date;
        decimal amount = jO["amount"].Value<decimal>();
        decimal feeAmount = 0.0m;
        string type = jO["transaction_type"].Value<string>();
        string who = jO["customer_name"].Value<string>() ?? "";
        string address = "";
        string subject = "";
        string note = "";

        if ((jODetails != null) && (jODetails["transaction"] != null))
          if (jODetails["transaction"]["details"] != null)
          {
            if ((jODetails["transaction"]["details"]["customer"] != null) && (jODetails["transaction"]["details"]["customer"]["email_address"] != null))
              address = jODetails["transaction"]["details"]["customer"]["email_address"].Value<string>() ?? "";
            if (jODetails["transaction"]["details"]["basic"] != null)
            {
              if (jODetails["transaction"]["details"]["basic"]["custom_order_id"] != null)
                subject = jODetails["transaction"]["details"]["basic"]["custom_order_id"].Value<string>() ?? "";
              if (jODetails["transaction"]["details"]["basic"]["product_description"] != null)
                note = jODetails["transaction"]["details"]["basic"]["product_description"].Value<string>() ?? "";
            }
          }

        // prepare  
        string subject2 = $"{note} {subject}".Trim();
        string fullNote = $"";
        if (!String.IsNullOrEmpty(who))
          fullNote += $"{who}";
        if (!String.IsNullOrEmpty(address))
          fullNote += $"\r\n{address}";

        if (!String.IsNullOrEmpty(note))
          fullNote += $"\r\n{note}";
        if (!String.IsNullOrEmpty(subject))
          fullNote += $"\r\ncustom_order_id:{subject}";
        
        fullNote = fullNote.Trim();
        tB = new ITransaction.TransactionBase(id.ToString(), transactionDate, transactionDate,
          amount, feeAmount, type, fullNote, who, subject2, "");

      }
      catch (Exception ex)
      {
        ThrowException("Błąd parsowania transakcji: " + ex.Message + "\r\nDane:\r\n" + jO.ToString());
      }
      return tB;
    }


    private void PerformGetAccountHistoryImplementationRefunds(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
    {
      HttpWebRequest req = null;
      string historyRawJSON = "";

      // 3. request transaction history
      string uContext = GetAccountId(account);
      bool anotherPageExists = false;
      int page = 1;
      // Same paging as the transaction path, ordered by id_refund and descending.
      do
      {
        anotherPageExists = false;

        // 2. prepare transaction request
        historyRawJSON = string.Format("{{\"from_date\":[{0}],\"to_date\":[{1}],\"label_date\":[\"custom\"],\"currencies\":[\"{2}\"]," +
                                       "\"per_page\":{3},\"page\":{4},\"order\":{{\"by\":\"id_refund\",\"ascending\":false}}}}",
                                        GetEpochDateInSec(dateSince), GetEpochDateInSec(dateTo.AddDays(1).AddSeconds(-1)),
                                        account.AccountCurrency.ToUpper(), 10, page++);
        req = CreateJsonPOST("https://merchant.pep.pl/api/v1/accounts/" + uContext + "/payments/refunds/successful/list");

        var rawResp = DoPOST(req, historyRawJSON);
        // A reply without a refunds array throws here.
        JArray historyRefunds = JObject.Parse(rawResp)["refunds"].Value<JArray>();
        if (historyRefunds.Count > 0)
        {
          foreach (JObject next in historyRefunds)
          {
            ITransaction.TransactionBase transaction = ParseRefunds(next);
            this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
          }
          if (historyRefunds.Count >= 10)
            anotherPageExists = true;
        }

      } while (anotherPageExists);
    }

    /// <summary>
    /// Refund fields arrive as strings and are parsed explicitly, numbers with nfUS. The refund
    /// amount is negated, so "12.50" becomes -12.50. transaction_amount and transaction_date must
    /// also parse, or the row fails. The note holds only the customer name, because address stays
    /// empty, and the type is empty.
    /// </summary>
    private TransactionBase ParseRefunds(JObject jO)
    {
      TransactionBase tB = null;
      try
      {
        string id = jO["id_refund"].Value<string>();
        
        DateTime transactionDate = dorvaRel.Base.Helpers.DateTimeExt.UnixTimeStampToDateTime(long.Parse(jO["refund_date"].Value<string>())).Date;

        decimal amount = decimal.Parse(jO["refund_amount"].Value<string>(), SessionManagerBase.nfUS) * (-1m);
        decimal feeAmount = 0.0m;
        string type = "";

        decimal transAmount = decimal.Parse(jO["transaction_amount"].Value<string>(), SessionManagerBase.nfUS);
        DateTime paymentDate = dorvaRel.Base.Helpers.DateTimeExt.UnixTimeStampToDateTime(long.Parse(jO["transaction_date"].Value<string>())).Date;

        string who = jO["customer_name"].Value<string>() ?? "";
        string address = "";
                
        // prepare  
        string fullNote = $"";
        if (!String.IsNullOrEmpty(who))
          fullNote += $"{who}";
        if (!String.IsNullOrEmpty(address))
          fullNote += $"\r\n{address}"; 
        
        fullNote = fullNote.Trim();
        tB = new ITransaction.TransactionBase(id.ToString(), transactionDate, transactionDate,
          amount, feeAmount, type, fullNote, who, address, "");

      }
      catch (Exception ex)
      {
        ThrowException("Błąd parsowania zwrotu: " + ex.Message + "\r\nDane:\r\n" + jO.ToString());
      }
      return tB;
    }

  }
}
