/*
 * Implements a banking session provider that keeps an authenticated session alive and reads
 * account balances and transaction history through one of two server interfaces, chosen by
 * _useNewVersion. The newer path calls JSON endpoints, while the older path drives a web-forms
 * page by chaining postbacks to Default.aspx. Each postback appends _lastPayloadFields and hands
 * its response to TrackPayloadFieldsWithValue before the next request, so those calls must run in
 * sequence. On the newer path, history lookups depend on _accountsTags, which an earlier
 * account-details call with onlyTags set must fill. Both history paths may stop to request strong
 * authentication through OnAuthenticationCodeRequested, and each result is reported through an
 * OnAccountProcessed or OnTransactionProccesed event.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
  /// <summary>
  /// Routes each operation to its new or old variant and raises events for the accounts and
  /// transactions it finds, leaving session opening and HTTP helpers to the base class.
  /// </summary>
  public class NovumInternetBankingSessionManagerProvider : NovumInternetBankingSessionManager, ISessionManagerAccounts, ISessionManager {
    /// <summary>
    /// Maps an account number to its RachunekGuid value; only
    /// PerformGetAccountDetailsImplementationNew with onlyTags fills it, and
    /// PerformGetAccountHistoryImplementationNew reads it, guarded by lock on fill and clear.
    /// </summary>
    private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

    /// <summary>
    /// Sets the earliest history date this provider accepts, through the inherited
    /// MinAccountHistoryDate.
    /// </summary>
    public NovumInternetBankingSessionManagerProvider() {
      MinAccountHistoryDate = new DateTime(2001, 1, 1);
    }

    #region Implementacja abstrakcyjnych metod
    /// <summary>
    /// Repeats a keep-alive probe until IsSessionBrokenAndNeedReEstablish reports the session
    /// usable, then runs the delegated action inside that session.
    /// </summary>
    protected override void PerformRefreshImplementation(DelegateParamsBase args) {
      HttpWebRequest webReq = null;
      string responseContent = "";
      string initialResponseContent = "";
      string postDataString = "";
      // Marker that IsSessionBrokenAndNeedReEstablish looks for in the probe response; it switches
      // to a JSON status marker on the new path.
      string rachunkiLinkMark = ">Rachunki<";

      // Each pass first lets the base class open a new session if needed; a false result abandons
      // the refresh without running the action.
      do {
        //Establish authenticated session
        if(!OpenNewSessionIfNeeded()) {
          return;
        }

        // continue in a do-while jumps to the loop condition, so the broken-session check is still
        // evaluated with whatever responseContent holds from the previous pass.
        if(_authorizedHasFailed || _criticalExceptionOccured) {
          continue;
        }

        OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

        try {

          // The new path only extends the session; the old path sends a keep-alive and then opens
          // the accounts view, whose response doubles as the session test.
          if(_useNewVersion) {
            rachunkiLinkMark = "\"Status\":true";
            responseContent = PingSession();
          } else {
            //- 1. Podtrzymanie połączenia
            rachunkiLinkMark = ">Rachunki<";
            webReq = CreateJsonPOST(GetBaseURL() + "/WS.asmx/SesKeepAlive");
            responseContent = DoPOST(webReq, "");

            //- 2. Test stanu sesji - dostęp do zestawienia wszystkich rachunków 

            postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + _linkRachunkiEventArg + _lastPayloadFields;

            webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
            // initialResponseContent is passed to the loop condition too, so the check can see
            // both the first response and the final one.
            responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
            TrackPayloadFieldsWithValue(responseContent);
          }
        } catch(WebException webEx) {
          HttpStatusCode statusCode = HttpStatusCode.OK;
          responseContent = HandleWebException(webEx, true, out statusCode);
          if (statusCode == HttpStatusCode.Unauthorized) {
            responseContent = "Unauthorized";
          }
          else
            throw;
        }
      } while(IsSessionBrokenAndNeedReEstablish(responseContent, rachunkiLinkMark, initialResponseContent));

      // Reached only once the loop condition reports a working session.
      PerformDelegatedAction(args);
    }

    /// <summary>
    /// Extends the server session on the new interface; the literal body "null" is sent as the JSON
    /// payload and the raw response is returned for the marker check.
    /// </summary>
    protected override string PingSession() {
      HttpWebRequest webReq = CreateJsonPOST(GetBaseURL() + "/api/auth/extend-session");
      return DoPOST(webReq, "null");
    }

    /// <summary>
    /// Dispatches to the JSON or postback variant; refreshString is passed through but neither
    /// variant reads it.
    /// </summary>
    protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
    {
      if(_useNewVersion) {
        PerformGetAccountDetailsImplementationNew(account, refreshString, onlyTags);
      } else
        PerformGetAccountDetailsImplementationOld(account, refreshString, onlyTags);
    }

    /// <summary>
    /// Fetches the current account list from the new interface as a JSON object with a "Rachunki"
    /// array.
    /// </summary>
    string GetAccountsCall() {
      HttpWebRequest webReq = null;
      string initialResponseContent = "";
      webReq = CreateJsonPOST(GetBaseURL() + "/api/rachunki/pobierz-biezace");
      return DoPOST(webReq, "{}", out initialResponseContent);
    }

    /// <summary>
    /// In tag mode the method only rebuilds _accountsTags; otherwise it raises OnAccountProcessed
    /// for every account, or only for the requested one when account is set.
    /// </summary>
    private void PerformGetAccountDetailsImplementationNew(IAccount.IAccount account, string refreshString, bool onlyTags) {
      string responseContent = GetAccountsCall();
      bool accountFound = false;
      bool accountListEmpty = false;
      string errorContent = responseContent;

      // The map is rebuilt from scratch on every tag pass, so accounts that have disappeared do
      // not keep stale tags.
      if(onlyTags) {
        lock(_accountsTags) {
          _accountsTags.Clear();
        }
      }

      try {
        // Any missing key or wrong type in the JSON lands in the catch below, which reports the
        // raw response.
        JArray accounts = JObject.Parse(responseContent)["Rachunki"].Value<JArray>();
        for(int i = 0; i < accounts.Count; i++) {
          // Despite its name, this flag is set once any entry is seen; if it stays false the
          // method throws a no-accounts error.
          accountListEmpty = true;

          JObject jOAccount = accounts[i].Value<JObject>();

          string accountNo = jOAccount["Rachunek"].Value<string>();

          // Matching is an exact string comparison, so the stored number must have the same format
          // as the JSON "Rachunek" value.
          if((account != null) && (accountNo == account.AccountNumber)) {
            accountFound = true;
          }

          if(onlyTags) {
            string accountTag = jOAccount["RachunekGuid"].ToString();
            lock(_accountsTags) {
              // Dictionary.Add throws on a repeated account number, which the catch turns into a
              // read error.
              _accountsTags.Add(accountNo, accountTag);
            }
            // Tag mode skips balance parsing, but accountFound is already updated above, so the
            // not-found check still applies.
            continue;
          }

          string accountDescription = jOAccount["Opis"].ToString();
          var accountBalance = jOAccount["Saldo"].Value<decimal>();
          var accountAvaBalance = jOAccount["WolneSrodki"].Value<decimal>();
          string currency = jOAccount["Waluta"].Value<string>().ToUpper();

          AccountBase foundAccount = new AccountBase(BankInstitution, accountNo, accountDescription, accountBalance, accountAvaBalance, currency);

          // With no account requested, every account is reported; otherwise only the matching one
          // is reported.
          if((account == null) || (foundAccount.AccountNumber == account.AccountNumber)) {
            OnAccountProcessed(new AccountProcessedEA(foundAccount));
          }
        }
      } catch(Exception ex) {
        // The message carries the unparsed response so failures can be diagnosed from the log.
        ThrowException("Błąd odczytu informacji o kontach: " + ex.Message + ".\r\n" + "Dane:\r\n" + errorContent);
      }

      // Checked only when a specific account was requested.
      if(!accountFound && (account != null)) {
        ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\n" + "Dane:\r\n" + errorContent);
      }

      if(!accountListEmpty) {
        ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\n" + "Dane:\r\n" + errorContent);
      }
    }

    /// <summary>
    /// Opens the accounts view by postback, collects account ids from its HTML, then queries
    /// WS.asmx/Rachunek once per id for the account data.
    /// </summary>
    private void PerformGetAccountDetailsImplementationOld(IAccount.IAccount account, string refreshString, bool onlyTags) {
      HttpWebRequest webReq = null;
      string responseContent = "";

      string postDataString = "";
      string initialResponseContent = "";

      //Post - akcja Rachunki
      postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + _linkRachunkiEventArg + _lastPayloadFields;

      webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
      responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
      // Updates the tracked form fields so the next postback in any method carries the current
      // values.
      TrackPayloadFieldsWithValue(responseContent);

      // The id pattern depends on which of two page layouts came back, told apart by their
      // headings; any other page is an error.
      string regexClientRegAccTag = "";
      if(responseContent.Contains(">Informacje o rachunku<")) {
        regexClientRegAccTag = @"#(?<id>\d+)(#|'\))";
      }
      else if(responseContent.Contains(">Lista rachunków<")) {
        regexClientRegAccTag = @"#(?<id>\d+)'\)""><i[^<>]+></i>&nbsp;Historia</a>";
      }
      else {
        ThrowException("Brak informacji o dostępnych rachunkach.\r\n" + "Dane:\r\n" + responseContent);
      }

      List<string> clientRegisteredAccountTagsList = new List<string>();

      bool memberOfRegisteredAccountsFound = false;

      // Each match's numeric id group is collected; for example the ids 12, 12 and 15 yield the
      // list [12, 15].
      foreach(Match clientRegAccTag in Regex.Matches(responseContent, regexClientRegAccTag, RegexOptions.Singleline | RegexOptions.IgnoreCase)) {
        memberOfRegisteredAccountsFound = true;
        string clientRegisteredAccountTag = clientRegAccTag.Groups["id"].Value;
        // The same id can appear in several links on one page, so duplicates are dropped to avoid
        // querying an account twice.
        if(!clientRegisteredAccountTagsList.Contains(clientRegisteredAccountTag)) {
          clientRegisteredAccountTagsList.Add(clientRegisteredAccountTag);
        }
      }

      if(!memberOfRegisteredAccountsFound) {
        ThrowException("Nieudany odczyt informacji o identyfikatorach rachunków.\r\n" + "Dane:\r\n" + responseContent);
      }

      bool accountFound = false;
      bool accountListEmpty = false;

      string errorContent = responseContent;

      // Unlike the new variant, this loop has no try/catch, so JSON errors propagate unwrapped.
      foreach(string clientRegisteredAccountTag in clientRegisteredAccountTagsList) {

        // Builds the request body {"id":"<tag>","page":0} with the id inserted as a JSON string.
        JObject jORegAccTag = JObject.Parse("{\"id\":\"\",\"page\":0}");
        jORegAccTag["id"] = clientRegisteredAccountTag;

        postDataString = jORegAccTag.ToString(Formatting.None);

        webReq = CreateJsonPOST(GetBaseURL() + "/WS.asmx/Rachunek");

        // The service wraps its result in a "d" property holding an array of accounts.
        JArray clientRegisteredAccounts = JObject.Parse(DoPOST(webReq, postDataString))["d"].Value<JArray>();

        foreach(JObject jOAccount in clientRegisteredAccounts) {
          accountListEmpty = true;

          string accountDescription = (jOAccount["Nazwa"].Value<string>() ?? "").Trim();
          // Null fields become empty strings and spaces are removed from the number so it compares
          // equal to the stored account number.
          string accountNo = (jOAccount["NRB"].Value<string>() ?? "").RemoveSpaces().Trim();
          var accountBalance = jOAccount["SaldoD"].Value<decimal>();
          var accountAvaBalance = jOAccount["WolneSrodkiD"].Value<decimal>();
          string currency = (jOAccount["Waluta"].Value<string>() ?? "").Trim().ToUpper();

          if((account != null) && (accountNo == account.AccountNumber)) {
            accountFound = true;
          }

          AccountBase foundAccount = new AccountBase(BankInstitution, accountNo, accountDescription, accountBalance, accountAvaBalance, currency);

          if((account == null) || (foundAccount.AccountNumber == account.AccountNumber)) {
            OnAccountProcessed(new AccountProcessedEA(foundAccount));
          }
        }
      }

      if(!accountFound && (account != null)) {
        ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\n" + "Dane:\r\n" + errorContent);
      }

      if(!accountListEmpty) {
        ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\n" + "Dane:\r\n" + errorContent);
      }
    }

    protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
    {
      if(_useNewVersion) {
        PerformGetAccountHistoryImplementationNew(account, dateSince, dateTo);
      } else
        PerformGetAccountHistoryImplementationOld(account, dateSince, dateTo);
    }

    /// <summary>
    /// Reads history for one account in pages of 10, using its tag from _accountsTags; if the
    /// server demands strong authentication, it runs the SCA handshake and retries the first page.
    /// </summary>
    private void PerformGetAccountHistoryImplementationNew(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {

      HttpWebRequest webReq = null;
      string postDataString = "";
      string initialResponseContent = "";
      JObject jOReqContent = null;

      // The tag map is filled only by a tag-mode account-details call, which must run first;
      // without it ThrowNoAccountTag is called.
      if (!_accountsTags.ContainsKey(account.AccountNumber)) {
        ThrowNoAccountTag(account);
      }

      string accountTag = _accountsTags[account.AccountNumber];

      // Pages are numbered from 1 on this interface.
      int pageNumber = 1;

      //A - wszystkie, O - obciążenia, U - uznania
      bool getNextPage = false;
      
      // Jakie is A (all operations), Strona is the page number and LiczbaPozycjiNaStronie is the
      // page size of 10; dates go through the DateTimeToString helper.
      postDataString = string.Format("{{\"Jakie\":\"A\",\"Fraza\":\"\",\"OdDaty\":\"{0}\",\"DoDaty\":\"{1}\",\"SortParam\":\"\",\"RachunekGuid\":\"{2}\",\"Refresh\":true,\"Strona\":{3},\"LiczbaPozycjiNaStronie\":{4}}}", dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), accountTag, pageNumber, 10);
      webReq = CreateJsonPOST(GetBaseURL() + "/api/historia/rachunek");

      int totalTransactionsRetrieved;

      // A refused request may mean SCA is required, which the catch tells apart by the error body.
      try {
        initialResponseContent = DoPOST(webReq, postDataString);
      }
      catch(WebException webEx) {
        HttpStatusCode statusCode = HttpStatusCode.OK;
        initialResponseContent = HandleWebException(webEx, true, out statusCode);
        // The error body is parsed as JSON before the SCA test, and the parsed object itself is
        // not used afterwards.
        JObject jOHistoryReqFauiredReason = JObject.Parse(initialResponseContent);

        if(initialResponseContent.Contains("WymaganeSCA")) {
          //SCA exception response
          webReq = CreateJsonPOST(GetBaseURL() + "/api/sca/otp");
          // { "Code": "sca_wylaczenie_ograniczen"}
          initialResponseContent = DoPOST(webReq, "{\"Code\":\"sca_wylaczenie_ograniczen\"}");
          // The OTP request's response says which confirmation method the server chose through its
          // AuthType value.
          jOReqContent = JObject.Parse(initialResponseContent);

          string authType = jOReqContent["AuthType"].Value<string>();

          // Mobile confirmation: the user is told to approve in the app, then the status endpoint
          // is polled.
          if(authType == "AppMobile") {
            string authStatus = "";

            AuthenticationCodeRequestedEA eventArgsMobile = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
            eventArgsMobile.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
            eventArgsMobile.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
            OnAuthenticationCodeRequested(eventArgsMobile);
            if(eventArgsMobile.Cancel) {
              // Cancelling ends the history read silently with no transactions reported.
              return;
            }

            // Initial pause before the first status poll.
            SlowDown(3000);

            DateTime startMoment = DateTime.Now;

            do {
              var timeSpan = DateTime.Now - startMoment;

              // Polling stops without error after about 2.8 minutes or on REJECT or EXPIRED; the
              // time check runs before each poll, so the last poll can start just under the limit.
              if(((timeSpan.TotalMinutes > 2.8) || (authStatus == "REJECT")) || (authStatus == "EXPIRED")) {
                return;
              }

              SlowDown(5000);

              webReq = CreateJsonGET(GetBaseURL() + "/api/sca/status");
              initialResponseContent = DoGET(webReq);
              jOReqContent = JObject.Parse(initialResponseContent);
              // The loop repeats until Opis reads OK; the 5-second pause above sets the polling
              // rate.
              authStatus = jOReqContent["Opis"].Value<string>();

            } while (authStatus != "OK");
            
            //{"Status":true}
            webReq = CreateJsonPOST(GetBaseURL() + "/api/sca/check-otp");
            initialResponseContent = DoPOST(webReq, "{}");
            jOReqContent = JObject.Parse(initialResponseContent);
            // A false Status means the server did not accept the confirmation, which is treated as
            // fatal.
            if (!jOReqContent["Status"].Value<bool>()) {
              ThrowException("Błąd na etapie pobierania historii operacji - 'check-otp':\r\n" + jOReqContent.ToString(Formatting.None));
            }
          }
          else if(authType == "PrefixSMS") {
            //UW + Code SMS
            AuthenticationCodeRequestedEA eventArgsSMS = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
            eventArgsSMS.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
            // Requires at least 7 characters, since the user enters the authentication code and
            // the SMS code together as one string.
            eventArgsSMS.AuthCodeValidator = @".{7,}";
            eventArgsSMS.CodeNoHint = "Wprowadź łącznie kod UWIERZYTELNIANIA i kod SMS";
            OnAuthenticationCodeRequested(eventArgsSMS);
            if(eventArgsSMS.Cancel) {
              return;
            }
            // The combined code is sent unsplit as the Code value.
            jOReqContent = JObject.Parse("{\"Code\":\"\"}");
            jOReqContent["Code"] = eventArgsSMS.AuthCode;

            //{"Status":true}
            webReq = CreateJsonPOST(GetBaseURL() + "/api/sca/check-otp");
            initialResponseContent = DoPOST(webReq, jOReqContent.ToString(Formatting.None));
            jOReqContent = JObject.Parse(initialResponseContent);
            if (!jOReqContent["Status"].Value<bool>()) {
              ThrowException("Błąd na etapie pobierania historii operacji - 'check-otp':\r\n" + jOReqContent.ToString(Formatting.None));
            }
          }
          else {
            //unknown type
            ThrowException("Błąd na etapie pobierania historii operacji - nieznany typ SCA.\r\n" + "Dane:\r\n" + initialResponseContent);
          }

          // After SCA succeeds, the same first-page request is sent again.
          postDataString = string.Format("{{\"Jakie\":\"A\",\"Fraza\":\"\",\"OdDaty\":\"{0}\",\"DoDaty\":\"{1}\",\"SortParam\":\"\",\"RachunekGuid\":\"{2}\",\"Refresh\":true,\"Strona\":{3},\"LiczbaPozycjiNaStronie\":{4}}}", dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), accountTag, pageNumber, 10);
          webReq = CreateJsonPOST(GetBaseURL() + "/api/historia/rachunek");
          initialResponseContent = DoPOST(webReq, postDataString);
        }
        else {
          // Errors without the SCA marker are rethrown unchanged.
          throw;
        }
      }

      // Ile is the server's total transaction count, used to decide whether more pages exist.
      totalTransactionsRetrieved = JObject.Parse(initialResponseContent)["Ile"].Value<int>();

      int transactionNo = 0;

      try {

        // With a total of zero, no list is read and nothing is reported.
        if(totalTransactionsRetrieved > 0) {
          do {
            getNextPage = false;

            JArray jATransactions = JObject.Parse(initialResponseContent)["ListaOperacji"].Value<JArray>();

            foreach(JObject jOTransaction in jATransactions) {
              transactionNo++;
              ITransaction.TransactionBase transaction = ParseTransaction(jOTransaction);
              OnTransactionProccesed(new TransactionProcessedEA(account, transaction));
            }

            // Example with Ile = 23: after page 1 the count is 10 and page 2 is fetched; after
            // page 2 it is 20 and page 3 is fetched; after page 3 it is 23, so the loop stops.
            if(transactionNo < totalTransactionsRetrieved) {
              pageNumber++;
              postDataString = string.Format("{{\"Jakie\":\"A\",\"Fraza\":\"\",\"OdDaty\":\"{0}\",\"DoDaty\":\"{1}\",\"SortParam\":\"\",\"RachunekGuid\":\"{2}\",\"Refresh\":true,\"Strona\":{3},\"LiczbaPozycjiNaStronie\":{4}}}", dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d"), accountTag, pageNumber, 10);
              webReq = CreateJsonPOST(GetBaseURL() + "/api/historia/rachunek");
              initialResponseContent = DoPOST(webReq, postDataString);
              getNextPage = true;
            }
            // A short page also ends the loop, even if the running count is still below Ile.
            if(jATransactions.Count < 10) {
              getNextPage = false;
            }

          } while (getNextPage);
        }
      }
      catch(Exception ex) {
        // Any parse or request failure while paging is reported together with the last response
        // received.
        ThrowException("Błąd odczytu historii operacji: " + ex.Message + "\r\n" + "Dane:\r\n" + initialResponseContent);
      }
    }

    /// <summary>
    /// Turns one JSON operation into a TransactionBase, building a multi-line description from the
    /// counterparty, counterparty account and title fields.
    /// </summary>
    ITransaction.TransactionBase ParseTransaction(JObject jOTransaction) {
      try {

        string refNo = jOTransaction["IdHistoria"].Value<string>();
        string refNumber = jOTransaction["NrDokumentu"].Value<string>();
        decimal amount = jOTransaction["Kwota"].Value<decimal>();
        decimal balance = jOTransaction["Saldo"].Value<decimal>();
        string trnType = jOTransaction["Rodzaj"].Value<string>();

        // Only the date part is kept from both timestamps.
        DateTime dateDocument = jOTransaction["Data"].Value<DateTime>().Date;
        DateTime dateValue = jOTransaction["DataWaluty"].Value<DateTime>().Date;

        string paymentDetails1 = "";
        if(jOTransaction["Kontrahent1"] != null) {
          paymentDetails1 += jOTransaction["Kontrahent1"].Value<string>();
        }
        if(jOTransaction["Kontrahent2"] != null) {
          paymentDetails1 = paymentDetails1 + " " + jOTransaction["Kontrahent2"].Value<string>();
        }
        paymentDetails1 = paymentDetails1.Trim();

        string paymentDetails2 = "";
        if(jOTransaction["Kontrahent3"] != null) {
          paymentDetails2 += jOTransaction["Kontrahent3"].Value<string>();
        }
        if(jOTransaction["Kontrahent4"] != null) {
          paymentDetails2 = paymentDetails2 + " " + jOTransaction["Kontrahent4"].Value<string>();
        }
        paymentDetails2 = paymentDetails2.Trim();

        string partnerAccountNo = "";
        // Unlike the other fields, RachunekKontrahenta is read without a presence check; a null
        // value becomes an empty string.
        partnerAccountNo = jOTransaction["RachunekKontrahenta"].Value<string>() ?? "";

        string title = "";
        // Title parts are concatenated with no separator, so the server's own spacing is kept.
        if(jOTransaction["Tytul1"] != null) {
          title += jOTransaction["Tytul1"].Value<string>();
        }
        if(jOTransaction["Tytul2"] != null) {
          title += jOTransaction["Tytul2"].Value<string>();
        }
        if(jOTransaction["Tytul3"] != null) {
          title += jOTransaction["Tytul3"].Value<string>();
        }
        if(jOTransaction["Tytul4"] != null) {
          title += jOTransaction["Tytul4"].Value<string>();
        }
        title = title.Trim();

        string description = "";

        // Non-empty parts are joined by newlines; for example Kontrahent1 "A", Kontrahent2 "B",
        // account "123" and title "T" give "A B\n123\nT", while an empty first part makes the
        // result start with a newline.
        if(!string.IsNullOrEmpty(paymentDetails1)) {
          description += paymentDetails1;
        }

        if(!string.IsNullOrEmpty(paymentDetails2)) {
          description += Environment.NewLine + paymentDetails2;
        }

        if(!string.IsNullOrEmpty(partnerAccountNo)) {
          description += Environment.NewLine + partnerAccountNo;
        }

        if(!string.IsNullOrEmpty(title)) {
          description += Environment.NewLine + title;
        }

        // The value date comes before the document date in the constructor arguments, and
        // paymentDetails1 is passed as its own argument alongside the full description.
        return new TransactionBase(refNumber, dateValue, dateDocument, amount, balance, trnType, description, paymentDetails1, title, partnerAccountNo);
      }
      catch(Exception ex) {
        // The message includes the whole transaction JSON for diagnosis.
        ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jOTransaction.ToString());
        return null;
      }
    }

    /// <summary>
    /// Walks the postback pages from the accounts view to the account history, runs a date search,
    /// goes through SCA when the server redirects, and imports the result as CSV.
    /// </summary>
    private void PerformGetAccountHistoryImplementationOld(IAccount.IAccount account, DateTime dateSince, DateTime dateTo) {
      HttpWebRequest webReq = null;
      string postDataString = "";
      string responseContent = "";
      string initialResponseContent = "";
      string[] payloadFieldsNeededForHistorySearch;

      webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
      postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + _linkRachunkiEventArg + _lastPayloadFields;
      responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
      TrackPayloadFieldsWithValue(responseContent);

      // The history link is found differently in the list layout and the single-account layout;
      // any other page is an error.
      if(responseContent.Contains(">Lista rachunków<")) {

        //Sprawdzenie czy sa jakieś rachunki

        if(responseContent.Contains(">Brak rachunków<")) {
          ThrowException("Brak rachunków - przypuszczalna awaria.");
        }

        // Finds the history postback argument in the link that follows this account's number,
        // written in the IBAN format with spaces, so the number must appear on the page in that
        // form.
        Match getHistoryEventArgumentMatch = Regex.Match(responseContent, @"<div>" + account.AccountNumber.GetIBANFormatedAccountNo(" ") + @"</div></a><div [^<>]+><a [^<>]+doPostBack\('ibFormClear','(?<event_arg>[^']+)'\)""><i [^<>]+></i>(&nbsp;|)Historia</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        if(!getHistoryEventArgumentMatch.Success) {
          ThrowException("Brak opcji 'historia' dla podanego rachunku.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
        }

        string historyEventArgument = getHistoryEventArgumentMatch.Groups["event_arg"].Value;
        webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
        // Opens the history view for the chosen account.
        postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + historyEventArgument + _lastPayloadFields;
        responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
        TrackPayloadFieldsWithValue(responseContent);
      } else if (responseContent.Contains(">Informacje o rachunku<")) {
        //Płaski widok dla pojedynczego rachunku

        Match getHistoryEventArgumentMatch = Regex.Match(responseContent, @"<a [^<>]+doPostBack\('ibFormClear','(?<event_arg>[^']+)'\)"" class=""inactive"">Historia</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        if(!getHistoryEventArgumentMatch.Success) {
          ThrowException("Brak opcji 'historia' dla jedynego rachunku.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
        }

        string historyEventArgument = getHistoryEventArgumentMatch.Groups["event_arg"].Value;
        webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
        postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + historyEventArgument + _lastPayloadFields;
        responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
        TrackPayloadFieldsWithValue(responseContent);
      } else {
        ThrowException("Brak informacji o dostępnych rachunkach.\r\n" + "Dane:\r\n" + responseContent);
      }

      //Historia optional menu - operacje wykonane
      Match operacjeEventArgumentMatch = Regex.Match(responseContent, @"<a [^<>]+doPostBack\('ibFormClear','(?<event_arg>[^']+)'\)"" class=""active"">(Operacje wykonane|Operacje)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

      // The postback argument for the operations menu entry is required to reach the search form.
      if(!operacjeEventArgumentMatch.Success) {
        ThrowException("Brak wymaganej pozycji w menu (rachunki->historia->operacje).\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
      }

      string operacjeEventArgument = operacjeEventArgumentMatch.Groups["event_arg"].Value;
      // From here on, only these form fields are tracked and carried into the search and SCA
      // postbacks.
      payloadFieldsNeededForHistorySearch = new string[] { "__VIEWSTATE", "hidFullVer", "_XSRF_", "_WINID_", "hGx", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" };
      webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
      postDataString = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + operacjeEventArgument + _lastPayloadFields;
      responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
      TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);

      //Search button
      Match szukajEventArgMatch = Regex.Match(responseContent, @"\('(?<event_arg>[^']+)','1#'\)""[^<>]+>Szukaj</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

      // The Szukaj link's postback target becomes __EVENTTARGET, with "1#" as the argument.
      if(!szukajEventArgMatch.Success) {
        ThrowException("Brak parametru 'EventArgument' dla akcji 'Szukaj'.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
      }

      string szukajEventArg = szukajEventArgMatch.Groups["event_arg"].Value;

      webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
      // The search covers txtData1 to txtData2 in yyyy-MM-dd form, with typOperacji A and 100 rows
      // per page; the summary fields are sent as fixed zero values.
      postDataString = "__EVENTTARGET=" + UrlEncodeExt(szukajEventArg) + "&__EVENTARGUMENT=" + UrlEncodeExt("1#") +
        string.Format("&Ostatnie=14&typOkresu=D&txtTekstSzukaj=&Okres={0}&txtData1={1}&txtData2={2}&kwotaZL1_OD=&kwotaGR1_OD=&kwotaZL1_DO=&kwotaGR1_DO=&typOperacji=A&ddIleNaStronie={3}&podsumTyp=Uznania&podsumLiczba=0&podsumSaldo=+++0%2C00&podsumTyp=Obci%C4%85%C5%BCenia&podsumLiczba=0&podsumSaldo=+++0%2C00&podsumTyp=Saldo+pocz%C4%85tkowe&podsumSaldo=+++0%2C00&podsumTyp=Saldo+ko%C5%84cowe&podsumSaldo=+++0%2C00&btnTotal=&btnTotalClear=", 1, dateSince.ToString("yyyy-MM-dd"), dateTo.ToString("yyyy-MM-dd"), 100) + _lastPayloadFields;

      // When the form has an account drop-down, the option whose text starts with the account
      // number supplies its value, which is added as ddRachunki.
      if(responseContent.Contains("<select name=\"ddRachunki\" ")) {
        Match ddRachunkiMatch = Regex.Match(responseContent, @"<option( selected=""selected""|) value=""(?<ddRachunki>\d+)"">" + account.AccountNumber, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if(!ddRachunkiMatch.Success) {
          ThrowException("Brak parametru 'ddRachunki' dla wskazanego rachunku o numerze '" + account.AccountNumber + "'.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
        }
        postDataString += "&ddRachunki=" + ddRachunkiMatch.Groups["ddRachunki"].Value;
      }

      // Reuses the request object created before the drop-down check.
      responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
      TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);

      // A redirect marker in the response means the server wants strong authentication before
      // showing history.
      if(responseContent.Contains("ibFormRedirect")) {
        TrackPayloadFieldsWithValue(responseContent, new string[] { "__EVENTTARGET", "__EVENTARGUMENT" });
        //This is call for SCA auth
        webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
        // The redirect is followed by posting only the tracked fields, including the __EVENTTARGET
        // and __EVENTARGUMENT values just captured; ?? "" guards a null value.
        postDataString = (_lastPayloadFields ?? "");
        responseContent = DoPOST(webReq, postDataString, out initialResponseContent);

        // Only this restriction-lift page leads into the SCA flow; any other page ends with an
        // error.
        if(responseContent.Contains(">Wyłączenie ograniczeń dostępu<")) {
          TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);

          //SCA
          Match szcaEventArgMatch = Regex.Match(responseContent, @"\(('|&#39;)(?<event_arg>[^'&]+)('|&#39;),('|&#39;)1('|&#39;)\)[^<>]+>(Zatwierdź|Podpisz)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

          // The approve button's argument is matched with either plain or HTML-encoded quotes.
          if(!szcaEventArgMatch.Success) {
            ThrowException("Brak parametru 'EventArgument' dla akcji 'PrzelaczTryb'.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
          }

          string szcaEventArg = szcaEventArgMatch.Groups["event_arg"].Value;

          webReq = CreateJsonPOST(GetBaseURL() + "/WS.asmx/OTP");
          // WS.asmx/OTP reports the confirmation method in d.typ.
          string otpTypeResp = DoPOST(webReq, "");
          string otpType = JObject.Parse(otpTypeResp)["d"]["typ"].Value<string>();
          if(otpType == "SMS") {
            // If the response mentions otpAuthCode, the server expects both an SMS password and an
            // authentication code.
            bool authCodeNeeded = otpTypeResp.Contains("otpAuthCode");
            //Wymaga haslo otpAuthCode -> wymagane przed podaniem otpCode.
            //Wymaga haslo SMS -> wymagane przed podaniem otpCode.
            string smsAuthCode = "";
            string smsAuthCode2 = "";
            if(authCodeNeeded) {
              AuthenticationCodeRequestedEA eventArgsSMSv2 = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
              eventArgsSMSv2.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
              eventArgsSMSv2.AccountHistoryPSD2 = true;
              eventArgsSMSv2.AuthCodeValidator = @"[a-zA-Z0-9]{7,}";
              eventArgsSMSv2.CodeNoHint = "Wprowadź łącznie hasło SMS (6 znaków) i kod uwierzytelniania";
              OnAuthenticationCodeRequested(eventArgsSMSv2);
              if(eventArgsSMSv2.Cancel) {
                return;
              }
              // The first 6 characters are the SMS password and the rest is the authentication
              // code; for example "ABC123XY9" gives otpCode "ABC123" and otpAuthCode "XY9".
              smsAuthCode = eventArgsSMSv2.AuthCode.Substring(0, 6);
              smsAuthCode2 = eventArgsSMSv2.AuthCode.Substring(6);
            } else {
              AuthenticationCodeRequestedEA eventArgsSMSv3 = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
              eventArgsSMSv3.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
              eventArgsSMSv3.AccountHistoryPSD2 = true;
              eventArgsSMSv3.AuthCodeValidator = @"[a-zA-Z0-9]{6}";
              eventArgsSMSv3.CodeNoHint = "Wprowadź hasło SMS";
              OnAuthenticationCodeRequested(eventArgsSMSv3);
              if(eventArgsSMSv3.Cancel) {
                return;
              }
              smsAuthCode = eventArgsSMSv3.AuthCode;
              smsAuthCode2 = "";
            }

            // Posts the approve button with the entered codes, then follows the redirect the same
            // way as before.
            postDataString = "__EVENTTARGET=" + UrlEncodeExt(szcaEventArg) + "&__EVENTARGUMENT=1" + _lastPayloadFields;
            postDataString += "&otpCode=" + smsAuthCode;
            if(authCodeNeeded) {
              postDataString += "&otpAuthCode=" + smsAuthCode2;
            }
            webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
            responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
            TrackPayloadFieldsWithValue(responseContent, new string[] { "__EVENTTARGET", "__EVENTARGUMENT" });

            webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
            postDataString = (_lastPayloadFields ?? "");
            responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
            TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);
          } else if(otpType == "AUTORYZACJA_MOBILNA") {
            AuthenticationCodeRequestedEA eventArgsMobile = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
            eventArgsMobile.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
            eventArgsMobile.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
            OnAuthenticationCodeRequested(eventArgsMobile);
            if(eventArgsMobile.Cancel) {
              return;
            }
            // Mobile approval uses a shorter limit than the new interface: polling ends after
            // about 1.8 minutes or on state -1 or -2.
            SlowDown(3000);

            DateTime startMoment = DateTime.Now;

            string otpState = "0";

            do {
              var timeSpan = DateTime.Now - startMoment;
              if((timeSpan.TotalMinutes > 1.8) || (otpState == "-1") || (otpState == "-2")) {
                return;
              }

              SlowDown(5000);

              // GetStatus is polled every 5 seconds until d.message reads "1".
              webReq = CreateJsonPOST(GetBaseURL() + "/WS.asmx/GetStatus");
              CreateXMLHttpRequest(webReq, "");
              otpTypeResp = DoPOST(webReq, "");
              otpState = JObject.Parse(otpTypeResp)["d"]["message"].Value<string>();

            } while (otpState != "1");

            // After approval, the approve button is posted without codes and the redirect is
            // followed.
            postDataString = "__EVENTTARGET=" + UrlEncodeExt(szcaEventArg) + "&__EVENTARGUMENT=1" + _lastPayloadFields;
            webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
            responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
            TrackPayloadFieldsWithValue(responseContent, new string[] { "__EVENTTARGET", "__EVENTARGUMENT" });

            webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
            postDataString = (_lastPayloadFields ?? "");
            responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
            TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);
          } else {
            ThrowException("Nieznana metoda silnego uwierzytelniania.\r\n" + "Dane:\r\n" + otpTypeResp);
          }

          // The search is posted again after SCA, because the first search was answered with the
          // redirect instead of results.
          webReq = CreatePOST(GetBaseURL() + "/Default.aspx");
          postDataString = "__EVENTTARGET=" + UrlEncodeExt(szukajEventArg) + "&__EVENTARGUMENT=" + UrlEncodeExt("1#") +
            string.Format("&Ostatnie=14&typOkresu=D&txtTekstSzukaj=&Okres={0}&txtData1={1}&txtData2={2}&kwotaZL1_OD=&kwotaGR1_OD=&kwotaZL1_DO=&kwotaGR1_DO=&typOperacji=A&ddIleNaStronie={3}&podsumTyp=Uznania&podsumLiczba=0&podsumSaldo=+++0%2C00&podsumTyp=Obci%C4%85%C5%BCenia&podsumLiczba=0&podsumSaldo=+++0%2C00&podsumTyp=Saldo+pocz%C4%85tkowe&podsumSaldo=+++0%2C00&podsumTyp=Saldo+ko%C5%84cowe&podsumSaldo=+++0%2C00&btnTotal=&btnTotalClear=", 1, dateSince.ToString("yyyy-MM-dd"), dateTo.ToString("yyyy-MM-dd"), 100) + _lastPayloadFields;

          if(responseContent.Contains("<select name=\"ddRachunki\" ")) {
            Match ddRachunkiMatch = Regex.Match(responseContent, @"<option( selected=""selected""|) value=""(?<ddRachunki>\d+)"">" + account.AccountNumber, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if(!ddRachunkiMatch.Success) {
              ThrowException("Brak parametru 'ddRachunki' dla wskazanego rachunku o numerze '" + account.AccountNumber + "'.\r\n" + "Dane:\r\n" + initialResponseContent + "\r\n" + responseContent);
            }
            postDataString += "&ddRachunki=" + ddRachunkiMatch.Groups["ddRachunki"].Value;
          }
          responseContent = DoPOST(webReq, postDataString, out initialResponseContent);
          TrackPayloadFieldsWithValue(responseContent, payloadFieldsNeededForHistorySearch);
        }
        else {
          ThrowException("Brak możliwości pobrania historii operacji.\r\n" + "Dane:\r\n" + responseContent);
        }
      }

      // The search results page contains this text when the period has no operations, and then
      // nothing is imported.
      if(!responseContent.Contains("Brak operacji w okresie")) {
        //Alternatywny wyciąg ze strony
        Match doCsvExportMatch = Regex.Match(responseContent, @"data-typ=""csv"" data-op=""(?<op>[^""]+)"">CSV<", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        // The CSV export's op value identifies the result set to download.
        if(!doCsvExportMatch.Success) {
          ThrowException("Brak wymaganego parametru eksportu CSV (op-data).\r\n" + "Dane:\r\n" + responseContent);
        }

        string op = doCsvExportMatch.Groups["op"].Value;

        // This call is made right before the export with the fixed arguments Historia and true;
        // its response is ignored.
        postDataString = "{\"p1\":\"Historia\",\"p2\":true}";
        webReq = CreateJsonPOST(GetBaseURL() + "/WS.asmx/CheckAll2");
        DoPOST(webReq, postDataString);

        // Sets up the CSV importer for this account, reading windows-1250 text with the oldest
        // transactions first.
        IFileImporter importer = ImporterTools.GetFileImporterInstance(typeof(ImportCSVBSIBPrivate));
        importer.AccountNumber = account.AccountNumber;
        importer.Encoding = Encoding.GetEncoding("windows-1250");
        importer.NewestTransactionsOnTop = false;

        // op is URL-encoded in the response encoding before being sent to HistZest.
        postDataString = "op=" + UrlEncodeExt(op, ResponseEncoding) + "&typ=csv";
        webReq = CreatePOST(GetBaseURL() + "/WS.asmx/HistZest");
        string csvContent = DoPOST(webReq, postDataString, out initialResponseContent, importer.Encoding);

        // An empty download reports no transactions and raises no error.
        if(!string.IsNullOrEmpty(csvContent)) {
          importer.Prepare(csvContent, importer.Encoding);

          ITransaction.ITransaction transaction = null;
          int trnCount = 0;

          // Reads until GetNextTransaction returns null; each result is copied into a
          // TransactionBase before being reported.
          while (true) {
            trnCount++;
            transaction = importer.GetNextTransaction();
            if(transaction == null) {
              break;
            } else {
              ITransaction.TransactionBase trnToReport = new ITransaction.TransactionBase(transaction.TransactionRefNumber, transaction.TransactionOperationDate, transaction.TransactionBookingDate, transaction.TransactionAmount, transaction.TransactionBalance, transaction.TransactionType, transaction.TransactionDescription, transaction.TransactionPartnerName, transaction.TransactionPaymentDetails, transaction.TransactionPartnerAccountNo);
              OnTransactionProccesed(new TransactionProcessedEA(account, trnToReport));
            }
          }
        }
      }
    }
    #endregion
  }
}
