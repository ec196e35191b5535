/*
 * Adds refresh, account-details and history handling on top of the NVP logon. Refresh repeats
 * GetBalance until IsSessionBrokenAndNeedReEstablish accepts a reply, then hands that raw reply to
 * PerformDelegatedAction. The account-details handler turns each currency row of that reply into
 * an account. History runs TransactionSearch for the account currency over a clamped date range.
 * It filters rows and adds GetTransactionDetails data to each one. When PayPal reports truncation,
 * it reissues the search ending at the last timestamp read. The configuration keys DebugMode and
 * TransactionAmountImportKind change what history does.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
  public class PayPalBusinessNVPAPISessionManagerProvider : PayPalBusinessNVPAPISessionManager, ISessionManagerAccounts
  {
    public PayPalBusinessNVPAPISessionManagerProvider():base()
    {
      MinAccountHistoryDate = new DateTime(1990, 1, 1);
    }

    protected override void PerformRefreshImplementation(DelegateParamsBase args)
    {
      // 0. check to open new session
      string responseData = "";
      string redirectUrl = "";

      // A false result from OpenNewSessionIfNeeded ends refresh without any delegated action.
      // After an authorization failure or a critical exception no request is sent, so responseData
      // keeps its previous value, which is empty on the first pass. The loop passes the expected
      // marker L_CURRENCYCODE0 and the redirect URL to IsSessionBrokenAndNeedReEstablish, which
      // decides whether to go round again.
      do
      {

        if (!OpenNewSessionIfNeeded())
          return;

        if (!this._authorizedHasFailed && !this._criticalExceptionOccured)
        {
          OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

          string postData = "";
          postData = String.Format("USER={0}&PWD={1}&SIGNATURE={2}&METHOD=GetBalance&VERSION=51.0&RETURNALLCURRENCIES=1",
            this.Login, this.Password, this.Token);

          responseData = DoPOST(API_URL, postData, out redirectUrl);
        }

      } while (IsSessionBrokenAndNeedReEstablish(responseData, "L_CURRENCYCODE0", redirectUrl));

      // For account details, this raw GetBalance reply is the responseString parsed below.
      PerformDelegatedAction(args, responseData);
    }

    protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string responseString, bool onlyTags)
    {
      NameValueCollection parsedResult = HttpUtility.ParseQueryString(responseString);
      if (parsedResult["ACK"].ToString() == "Success")
      {
        // Reads at most 10 currency rows, L_CURRENCYCODE0 to L_CURRENCYCODE9, and stops at the
        // first missing index. Example: a reply with USD in row 0 and EUR in row 1 gives two rows.
        // With no account passed, both are reported. For an EUR account, only the EUR row is
        // reported. L_AMT is parsed with nfUS and used for both the balance and the available
        // funds.
        for (int i = 0; i < 10; i++)
        {
          string currency = parsedResult["L_CURRENCYCODE" + i.ToString()];
          if (currency == null)
            break;
          string amt = parsedResult["L_AMT" + i.ToString()];
          IAccount.AccountBase iA = new AccountBase(BankInstitution, a?.AccountNumber ?? "", a?.AccountName ?? "",
            Decimal.Parse(amt, SessionManagerBase.nfUS), Decimal.Parse(amt, SessionManagerBase.nfUS));
          if((a == null) || (currency == a.AccountCurrency))
            OnAccountProcessed(new AccountProcessedEA(iA));
        }
      }
      else
      {
        string error = parsedResult["L_LONGMESSAGE0"].ToString();
        ThrowException("Wystąpił błąd: " + error);
      }
    }




    /// <summary>
    /// Keeps the end date no later than today and the span at no more than 730 days, moving the
    /// start forward if needed. Example: a range from 2020-01-01 to 2024-06-30 becomes 2022-07-01
    /// to 2024-06-30.
    /// </summary>
    protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
    {
      base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
      if (dateTo > DateTime.Today)
        dateTo = DateTime.Today;
      if (dateTo.Subtract(dateSince).TotalDays > 730.0)
        dateSince = dateTo.AddDays(-730.0);
    }

    protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
    {
      string postData = "";
      string rawResponse = "";
      bool debugMode = false;
      string debugModeContent = "";

      // DebugMode is on whenever the key exists. Its string value is searched for in each
      // TransactionSearch reply, and a match throws the whole reply as a diagnostic message.
      var jO = GetSessionManagerProviderConfiguration();
      if (jO != null)
        if (jO["DebugMode"] != null)
        {
          debugMode = true;
          debugModeContent = jO["DebugMode"].Value<string>();
        }

      string currency = account.AccountCurrency;
      dateSince = dateSince.Date;
      // Extends the end to the last second of its day. Example: 2024-03-05 becomes
      // 2024-03-05T23:59:59, written with a literal trailing Z and URL-encoded.
      dateTo = dateTo.Date.AddDays(1.0).AddSeconds(-1.0);
      postData = String.Format("USER={3}&PWD={4}&SIGNATURE={5}&METHOD=TransactionSearch" +
        "&VERSION=51.0&STARTDATE={0}&ENDDATE={1}&TRANSACTIONCLASS=All&CURRENCYCODE={2}",
                                  UrlEncodeExt(dateSince.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                                  UrlEncodeExt(dateTo.ToString("yyyy-MM-ddTHH:mm:ssZ")), 
                                  currency, Login, Password, Token);
      rawResponse = DoPOST(API_URL, postData);

      // These hold the id and timestamp of the last row read, set before the currency and status
      // filters. A row identical to the one just before it is skipped, such as the boundary row
      // that can reappear when the search is reissued ending at prevTimestamp.
      string prevTransactionId = "";
      string prevTimestamp = "";
      bool dataTruncated = false;

      do
      {
        dataTruncated = false;
        if (debugMode && (rawResponse.Contains(debugModeContent)))
        {
          ThrowException("Komunikat diagnostyczny.\r\nDane:\r\n" + rawResponse);
        }

        NameValueCollection result = HttpUtility.ParseQueryString(rawResponse);
        // SuccessWithWarning is accepted, so replies carrying a warning, such as the truncation
        // message checked below, are still read.
        string ACK = result["ACK"].ToString().ToUpper();
        if ("SUCCESS" == ACK || "SUCCESSWITHWARNING" == ACK)
        {
          // One reply holds at most 100 rows, L_TYPE0 to L_TYPE99, and reading stops at the first
          // missing index.
          for (int i = 0; i < 100; i++)
          {
            string type = result["L_TYPE" + i.ToString()];
            if (type == null)
              break;
            string transactionId = result["L_TRANSACTIONID" + i.ToString()];
            string timestamp = result["L_TIMESTAMP" + i.ToString()];
            if (timestamp != prevTimestamp || transactionId != prevTransactionId)
            {
              prevTransactionId = transactionId;
              prevTimestamp = timestamp;
              string currencyOther = result["L_CURRENCYCODE" + i.ToString()];
              // Rows in other currencies are skipped, as are rows whose status is Pending,
              // Processing or Denied.
              if (currencyOther != currency)
                continue;
              string status = result["L_STATUS" + i.ToString()];
              if (status == "Pending" || status == "Processing" || status == "Denied")
                continue;
              // The booking and value dates both become the date part of L_TIMESTAMP.
              dateTo = DateTime.ParseExact(timestamp, "yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
              DateTime transactionDate = dateTo.Date;
              string amount = result["L_AMT" + i.ToString()];
              string transactionFee = result["L_FEEAMT" + i.ToString()];
              string netAmount = result["L_NETAMT" + i.ToString()];
              // By default the gross L_AMT is imported. TransactionAmountImportKind can pick
              // GrossAmount, NetAmount or FeeAmount, and any other value keeps gross.
              string amountCalculate = amount;
              if (jO != null)
                if (jO["TransactionAmountImportKind"] != null)
                {
                  string taik = jO["TransactionAmountImportKind"].Value<string>();
                  if (taik == "GrossAmount")
                    amountCalculate = amount;
                  else if (taik == "NetAmount")
                    amountCalculate = netAmount;
                  else if (taik == "FeeAmount")
                    amountCalculate = transactionFee;
                }

              // who is built as name, then email on a new line, then "gross|fee|net". Example:
              // name N, email E and amounts 10.00, -0.59 and 9.41 give "N", "E" and
              // "10.00|-0.59|9.41" on three lines.
              string who = "";
              string who_1 = result["L_NAME" + i.ToString()] ?? "";
              string who_2 = result["L_EMAIL" + i.ToString()] ?? "";
              if (!String.IsNullOrEmpty(who_1))
                who += who_1;
              if (!String.IsNullOrEmpty(who_2))
                who += System.Environment.NewLine + who_2;

              string subject = "";
              who += System.Environment.NewLine + "" + amount + "|" + transactionFee + "|" + netAmount;

              string note2 = "";
              // detailed transaction data
              try
              {
                // Fetches per-row details. Any exception here is swallowed, which leaves note2 and
                // subject empty. The rows keep coming from the already parsed result, so
                // overwriting rawResponse does not affect them.
                postData = String.Format("USER={1}&PWD={2}&SIGNATURE={3}&METHOD=GetTransactionDetails" +
                                          "&VERSION=51.0&TRANSACTIONID={0}", transactionId, Login, Password, Token);
                rawResponse = DoPOST(API_URL, postData);
                NameValueCollection resultDetailed = HttpUtility.ParseQueryString(rawResponse);
                if (result["ACK"].ToString().ToUpper() == "SUCCESS")
                {
                  note2 = resultDetailed["NOTE"] ?? "";
                  subject = resultDetailed["L_NAME0"] ?? "";
                }
              }
              catch (Exception)
              {
              }

              // The note joins who, the detail NOTE and the detail L_NAME0, each on its own line,
              // skipping empty parts.
              string note = "";
              if (!String.IsNullOrEmpty(who))
                note += who;
              if (!String.IsNullOrEmpty(note2))
                note += System.Environment.NewLine + note2;
              if (!String.IsNullOrEmpty(subject))
                note += System.Environment.NewLine + subject;

              // The fee passed is 0. The counterparty is the plain L_NAME and the subject is the
              // detail L_NAME0.
              ITransaction.TransactionBase transaction = new ITransaction.TransactionBase(transactionId, transactionDate, transactionDate,
                Decimal.Parse(amountCalculate, SessionManagerBase.nfUS), 0.0m, type, note, who_1, subject, "");
              OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
            }
          }

          // check if data was truncated
          if (result["L_LONGMESSAGE0"] != null)
            if(result["L_LONGMESSAGE0"].ToString().Contains("The number of results were truncated"))
            {
              // truncate data
              dataTruncated = true;
              // rerun TransactionSearch query
              postData = String.Format("USER={3}&PWD={4}&SIGNATURE={5}&METHOD=TransactionSearch" +
                                      "&VERSION=51.0&STARTDATE={0}&ENDDATE={1}&TRANSACTIONCLASS=All&CURRENCYCODE={2}",
                                                UrlEncodeExt(dateSince.ToString("yyyy-MM-ddTHH:mm:ssZ")), prevTimestamp, currency,
                                                Login, Password, Token);
              // The resend keeps the original start date and ends at prevTimestamp, which is
              // passed unencoded. Setting dataTruncated sends the outer loop round again to
              // process this new reply.
              rawResponse = DoPOST(API_URL, postData);
            }
        }
        else
        {
          string error = result["L_LONGMESSAGE0"].ToString();
          // Masks credentials before they appear in the error. Example: "PWD=abc&SIGNATURE=xyz"
          // becomes "PWD=***&SIGNATURE=***".
          string safePostData = Regex.Replace(postData, "(PWD|SIGNATURE)=[^&]*", "$1=***");
          ThrowException("Wystąpił błąd: " + error+".\r\nZapytanie:\r\n"+safePostData+"\r\nOdpowiedź:\r\n" + rawResponse);
        }
      } while (dataTruncated); 
    }
  }
}
