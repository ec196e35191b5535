/*
 * Logs in to a consumer bank's web portal by replaying its browser requests, keeps that session
 * alive, and scrapes its savings accounts and their transaction history. SantanderCBSessionManager
 * handles logon and logout. It stores the tokens scraped from pages (x-aft, WindowId, the logout
 * form token, the script-tag hashes) in fields, and SetCustomHeaders adds them to every later
 * request. SantanderCBSessionManagerProvider builds on that session. A details call in tag-only
 * mode maps account numbers to portal product ids, and the history download needs that mapping, so
 * the details call must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

using System.Net;

using Newtonsoft.Json.Linq;

using dorvaRel.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;

using IAccount;
using ITransaction;


namespace dorvaRel.SessionManager.Providers
{
  /// <summary>
  /// Holds the per-session state that the logon flow fills and that every later request reads
  /// through SetCustomHeaders.
  /// </summary>
  public class SantanderCBSessionManager : SessionManagerProviderBase, Interfaces.ISessionManagerSingleSession
  {

    #region public

    public override string ProviderFriendlyName
    {
      get { return "Santander Consumer Bank"; }
    }

    public override IAccount.BankInstitutions BankInstitution
    {
      get { return IAccount.BankInstitutions.biSantanderConsumerBank; }
    }

    #endregion //public

    #region protected

    /// <summary>
    /// Runs for each request this provider builds, so a token appears in the headers only once
    /// logon has stored it. X-AFT is added after the Authentication page is scraped, and WindowId
    /// only after the Authenticate step succeeds.
    /// </summary>
    protected override void SetCustomHeaders(HttpWebRequest req)
    {
      if ("GET".Equals(req.Method))
      {
        req.ContentType = " ";
      }

      if ("POST".Equals(req.Method))
      {
        req.Headers["Origin"] = "https://online.santanderconsumer.pl";
      }

      if (!String.IsNullOrEmpty(_xaft))
      {
        req.Headers["X-AFT"] = _xaft;
      }

      if (!String.IsNullOrEmpty(_windowId))
      {
        req.Headers["WindowId"] = _windowId;
      }
    }

    /// <summary>
    /// Znalezione wartości w dokumencie dotyczące logowania.
    /// 
    /// Wszystko w "Authentication/BrowserDetection":
    ///   "X-AFT" - daje przy stronie "https://online.santanderconsumer.pl/Authentication"
    ///     - <meta name="x-aft" content="..." />
    ///   "WindowId"
    /// </summary>
    private string _xaft = "";
    /// <summary>
    /// Filled from the Authenticate response's LoginResult and kept for the rest of the session.
    /// </summary>
    private string _windowId = "";

    /// <summary>
    /// Taken from the logout form on any page passed to TrackHiddenFields; stays empty if no such
    /// form was ever seen.
    /// </summary>
    private string _logoutRequestVerificationToken = "";

    /// <summary>
    /// SHA-256 of the Authentication page's script tags, sent as the SrcHash header on every logon
    /// POST.
    /// </summary>
    protected string _srcHashAuth = "";
    /// <summary>
    /// Fixed SrcHash value sent only with the history SMS authorization and the transactions
    /// request that follows it.
    /// </summary>
    protected string _srcHashAuthHistory = "d3b98a350faa2a15f3113fecd7d6ce8c8810e79f7a7007466f5428991e57036b";
    /// <summary>
    /// Recomputed from the account's History page on each history download.
    /// </summary>
    protected string _srcHashHistory = "";

    /// <summary>
    /// Each value is overwritten only when its pattern matches, so a page without the tag leaves
    /// the earlier value in place.
    /// </summary>
    protected void TrackHiddenFields(string responseString)
    {
      Match m;

      m = Regex.Match(responseString, "<meta name=\"x-aft\" content=\"(?<xaft>[^\"]+)\"");
      if (m.Success) this._xaft = m.Groups["xaft"].Value;

      // Case-insensitive and single-line so the form tag and its hidden input match even across
      // line breaks.
      m = Regex.Match(responseString, "\"LogoutByUserForm\" method=\"post\"><input name=\"__RequestVerificationToken\" type=\"hidden\" value=\"(?<value>[^\"]+)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      if (m.Success) _logoutRequestVerificationToken = m.Groups["value"].Value;
    }

    /// <summary>
    /// Concatenates, in document order, every script element that has attributes and an empty body,
    /// then hashes the joined text. Changing the page's script list changes the hash the portal
    /// expects in SrcHash.
    /// </summary>
    protected string CalcSrcHash(string htmlString)
    {
      string hashString = "";
      foreach (Match mch in Regex.Matches(htmlString, "<script [^<>]+></script>"))
      {
        hashString += mch.Value;
      }

      return Crypto.Helpers.Crypto.HashSHA256(hashString);
    }

    /// <summary>
    /// Order matters: x-aft and the script hash come from the Authentication page before any POST,
    /// the login step returns the mask and client session needed to build the password, and the
    /// password is RSA-encrypted before Authenticate. Sets cancellation only when the user declines
    /// the SMS code.
    /// </summary>
    protected override void PerformLogonImplementation(out bool cancellation)
    {
      cancellation = false;

      HttpWebRequest req_portal = null;
      HttpWebRequest req = null;
      string resp_portal = "";
      string url_portal = "";
      string resp = "";
      string url = "";
      string post_data = "";

      req_portal = CreateGET("https://online.santanderconsumer.pl");
      resp_portal = DoGET(req_portal, out url_portal);

      // A redirect to a maintenance page aborts logon with a service break instead of failing
      // later on missing tokens.
      if (url_portal.Contains("prace_serwisowe"))
        ThrowServiceMaintenanceBreak();

      // Follows the redirect target by hand, prefixing the portal host when the target is a
      // relative path.
      if (!String.IsNullOrEmpty(url_portal))
        resp_portal = DoGET(url_portal.StartsWith("http") ? url_portal : ("https://online.santanderconsumer.pl" + url_portal), out url_portal);

      req_portal = CreateGET("https://online.santanderconsumer.pl/Authentication");
      resp_portal = DoGET(req_portal, out url_portal);

      if (url_portal.Contains("/Unavailable"))
        ThrowServiceMaintenanceBreak();

      _srcHashAuth = CalcSrcHash(resp_portal);
      TrackHiddenFields(resp_portal);
      // Without x-aft every later POST would lack the X-AFT header, so logon stops here with the
      // page content attached.
      if (String.IsNullOrEmpty(_xaft))
        ThrowException(
          "Błąd logowania - brak elementu 'x-aft'." + Environment.NewLine +
          "Dane:" + Environment.NewLine +
          resp_portal);

      // The response is discarded; the request is made only because the browser makes it.
      resp_portal = DoGET("https://online.santanderconsumer.pl/Configuration/Parameters");

      string browserFingerprint = "437309677";
      string browserVersion = "133.0.0.0";

      post_data = "BrowserName=Chrome&BrowserFingerprint=" + browserFingerprint + "&BrowserVersion=" + browserVersion;

      req = CreatePOST("https://online.santanderconsumer.pl/Authentication/BrowserDetection");
      CreateXMLHttpRequest(req, "");
      req.Headers["SrcHash"] = _srcHashAuth;
      resp = DoPOST(req, post_data, out url);

      // Sends the login alone; the portal answers with a client session id and a password mask.
      post_data =
          "BrowserFingerprint=" + browserFingerprint + "&BrowserName=Chrome&IsFromUnlocking=False&TppToken=" +
          "&Login.Value=" + UrlEncodeExt(Login) +
          "&X-Requested-With=XMLHttpRequest";

      req = CreatePOST("https://online.santanderconsumer.pl/Authentication/GetDataForLogin");
      CreateXMLHttpRequest(req, "");
      req.Headers["SrcHash"] = _srcHashAuth;
      resp = DoPOST(req, post_data, out url);

      JObject jrMain = JObject.Parse(resp);

      if (!((bool)jrMain["Success"]))
      {
        ThrowException("Błąd przy logowaniu - etap login." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
      }

      string clientSession = (string)jrMain["Data"]["ClientSession"];
      // A missing mask becomes an empty string, which selects sending the whole password.
      string mask = (string)jrMain["Data"]["Mask"] ?? "";

      string passwordAuth = "";
      if (String.IsNullOrEmpty(mask)) passwordAuth = Password;
      else
      {
        // Each underscore in the mask takes the password character at the same index, and every
        // other mask character is copied unchanged. Example: mask "_*_*" with password "secret"
        // gives "s*c*". An underscore past the end of the password stays as an underscore.
        for (int i = 0; i < mask.Length; i++)
        {
          if ((i < Password.Length) && (mask[i] == '_')) passwordAuth += Password[i].ToString();
          else passwordAuth += mask[i].ToString();
        }
      }

      // The client session is appended after a tilde, so the encrypted value is bound to this
      // login attempt.
      passwordAuth += "~" + clientSession;

      req = CreateGET("https://online.santanderconsumer.pl/Configuration/RsaPublicKey");
      CreateXMLHttpRequest(req, "");
      resp = DoGET(req, out url);

      // The key arrives as a JSON string, so escaped newlines, the PEM header and footer lines and
      // the surrounding quotes are stripped before the key text is parsed.
      RSAParameters RSA_PARAMS = Crypto.Helpers.Crypto.CreateRSAParameters(resp
        .Replace("\\n", "")
        .Replace("-----BEGIN PUBLIC KEY-----", "")
        .Replace("-----END PUBLIC KEY-----", "")
        .Trim(new char[] { '\"' }));

      // Implementation in JavaScript is convoluted and uses inaccessible libs, so.... ROBIĘ TO NA SZYBKO :P
      string passwordHash;
      using (System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider())
      {
        rsa.ImportParameters(RSA_PARAMS);
        Byte[] buffer = System.Text.Encoding.UTF8.GetBytes(passwordAuth);
        // false selects PKCS#1 v1.5 padding; the Base64 ciphertext is then URL-encoded into the
        // form below.
        passwordHash = Convert.ToBase64String(rsa.Encrypt(buffer, false));
      }

      // Device details are fixed values describing a Windows PC browser.
      post_data =
        "AuthenticationCredentialsViewModel%5BPassword%5D=" + UrlEncodeExt(passwordHash) +
        "&DeviceInfo%5BBrowserVersion%5D=" + browserVersion +
        "&DeviceInfo%5BDevice%5D=Pc" +
        "&DeviceInfo%5BMobileDeviceName%5D=" +
        "&DeviceInfo%5BOperatingSystem%5D=Windows" +
        "&DeviceInfo%5BScreenResolution%5D=1366x768";

      req = CreatePOST("https://online.santanderconsumer.pl/Authentication/Authenticate");
      CreateXMLHttpRequest(req, "");
      req.Headers["SrcHash"] = _srcHashAuth;
      resp = DoPOST(req, post_data);

      jrMain = JObject.Parse(resp);
      if (!((bool)jrMain["Success"]))
      {
        ThrowException("Błąd przy logowaniu - etap hasła." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
      }

      // Stored before the checks below so that the following requests carry the WindowId header.
      _windowId = (string)jrMain["Data"]["LoginResult"]["WindowId"];

      if ((bool)jrMain["Data"]["LoginResult"]["HasToChangePassword"])
      {
        ThrowPasswordChangeRequired();
      }

      // The portal has already sent the SMS at this point; its response supplies the token to
      // confirm and the day's SMS counter shown to the user.
      if ((bool)jrMain["Data"]["LoginResult"]["SessionAuthorizationRequired"])
      {
        string operationToken = (string)jrMain["Data"]["LoginResult"]["SendSessionAuthorizationSmsResult"]["SessionAuthorizationInfo"]["AuthorizationToken"];
        int smsNumberPerDay = (int)jrMain["Data"]["LoginResult"]["SendSessionAuthorizationSmsResult"]["SessionAuthorizationInfo"]["SmsNumberPerDay"];

        AuthenticationCodeRequestedEA acrEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
        acrEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
        // The login SMS code must be eight digits, unlike the six digits used for history
        // authorization.
        acrEA.AuthCodeValidator = @"\d{8}";
        acrEA.CodeNoHint = String.Format("SMS nr {0} z dn. {1}", smsNumberPerDay, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
        OnAuthenticationCodeRequested(acrEA);

        // Leaves logon with cancellation set and no further requests, so the session is not
        // completed.
        if (acrEA.Cancel)
        {
          cancellation = true;
          return;
        }

        string authCode = acrEA.AuthCode;

        post_data = "AuthorizationToken=" + operationToken + "&SmsCode=" + authCode + "&X-Requested-With=XMLHttpRequest";

        req = CreatePOST("https://online.santanderconsumer.pl/Authentication/Authorize");
        CreateXMLHttpRequest(req, "");
        req.Headers["SrcHash"] = _srcHashAuth;
        resp = DoPOST(req, post_data);

        jrMain = JObject.Parse(resp);
        if (!((bool)jrMain["Success"]))
        {
          ThrowException("Błąd przy logowaniu - etap sms." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
        }
      }

      // Loads the dashboard both to confirm the login and to pick up the logout form token.
      resp = DoGET("https://online.santanderconsumer.pl/Home/Index");

      TrackHiddenFields(resp);

      // The dashboard caption is the only success test; its absence means the session was not
      // established.
      if (!resp.Contains(">Pulpit<"))
        ThrowException("Nie zalogowano użytkownika." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
    }

    /// <summary>
    /// Posts whichever logout token was last scraped; the response is not checked.
    /// </summary>
    protected override void PerformLogoutImplementation()
    {
      string post_data = "";
      string resp = "";

      post_data = "__RequestVerificationToken=" + _logoutRequestVerificationToken;
      resp = DoPOST("https://online.santanderconsumer.pl/Authentication/LogoutByUser", post_data);
    }

    #endregion //protected
  }

  /// <summary>
  /// Adds account listing, balance scraping and history download on top of the session handling.
  /// </summary>
  public class SantanderCBSessionManagerProvider : SantanderCBSessionManager, Interfaces.ISessionManagerAccounts
  {
    #region public

    /// <summary>
    /// Sets a fixed earliest date for account history requests.
    /// </summary>
    public SantanderCBSessionManagerProvider()
    {
      MinAccountHistoryDate = new DateTime(2001, 1, 1);
    }

    #endregion //public

    #region protected

    /// <summary>
    /// Maps account numbers without spaces to portal product ids. Filled only by a tag-only details
    /// call and read by the history download; locked while cleared or filled.
    /// </summary>
    private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

    /// <summary>
    /// Pings the portal to keep the session alive and reopens it as needed, then runs the delegated
    /// action.
    /// </summary>
    protected override void PerformRefreshImplementation(DelegateParamsBase args)
    {
      HttpWebRequest req = null;
      string resp = "";
      string url = "";

      do
      {
        if (!OpenNewSessionIfNeeded())
        {
          // User may have cancelled creating new session
          return;
        }

        // When an earlier authorization failure or critical error is flagged, no ping is sent and
        // resp stays as it was.
        if (!_authorizedHasFailed && !_criticalExceptionOccured)
        {
          OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

          try
          {
            req = CreateGET("https://online.santanderconsumer.pl/Configuration/WindowId");
            resp = DoGET(req);

            // The epoch value is added to the query, as the browser does with its cache-busting
            // parameter.
            req = CreateGET(String.Format("https://online.santanderconsumer.pl/Configuration/KeepSessionAlive?X-Requested-With=XMLHttpRequest&_={0}", GetEpochDate()));
            resp = DoGET(req);

            // Success is reported as "OK", the value the loop condition below compares against.
            resp = "OK";
          }
          catch (WebException ex)
          {
            // Only 401 and 403 are turned into marker strings for the re-establish check; any
            // other web error is rethrown.
            HttpStatusCode httpStatusCode = HttpStatusCode.OK;
            HandleWebException(ex, false, out httpStatusCode);

            if (httpStatusCode == HttpStatusCode.Unauthorized)
            {
              resp = "Unauthorized";
            }
            else if (httpStatusCode == HttpStatusCode.Forbidden)
            {
              resp = "Forbidden";
            }
            else throw;
          }
        }
      }
      while (IsSessionBrokenAndNeedReEstablish(resp, "OK", url));

      // Reached only once the session check no longer asks for re-establishment.
      PerformDelegatedAction(args, "", true);
    }

    /// <summary>
    /// Loading the Savings page also refreshes the scraped hidden fields.
    /// </summary>
    private string GetAccountsCall()
    {
      string resp = "";
      string url = "";

      resp = DoGET("https://online.santanderconsumer.pl/Savings", out url);
      TrackHiddenFields(resp);

      return resp;
    }

    /// <summary>
    /// With onlyTags it rebuilds the number-to-product map and reports nothing; otherwise it
    /// reports accounts, limited to a when a is not null.
    /// </summary>
    protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
    {
      string resp;

      // A
      resp = GetAccountsCall();

      // Keeps only the text from the main content to the last footer, so the link pattern below
      // cannot match navigation elsewhere on the page.
      int ndx = resp.IndexOf("main_content");
      if (ndx != -1) resp = resp.Substring(ndx);

      ndx = resp.LastIndexOf("<footer");
      if (ndx != -1) resp = resp.Remove(ndx);

      // B
      if (onlyTags)
      {
        // Clearing first means accounts no longer listed do not keep stale product ids.
        lock (_accountsTags)
        {
          _accountsTags.Clear();
        }
      }

      // C
      MatchCollection mcRachunki = Regex.Matches(resp, "/SavingsAccounts/Single\\?product=(?<productId>[a-z0-9\\-]+)&amp;subpageName=Details\" class=\"title\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      // Each product link costs two requests: the Details page, then its XMLHttpRequest fragment
      // holding the name, number and balance.
      foreach (Match mch in mcRachunki)
      {
        string productId = mch.Groups["productId"].Value;

        HttpWebRequest req = null;
        string resp_account = "";
        string url_account = "";

        resp_account = DoGET("https://online.santanderconsumer.pl/SavingsAccounts/Single?product=" + productId + "&subpageName=Details");
        TrackHiddenFields(resp_account);

        req = CreateGET(String.Format("https://online.santanderconsumer.pl/SavingsAccounts/Details?product={0}&X-Requested-With=XMLHttpRequest&_={1}", productId, GetEpochDate()));
        resp_account = DoGET(req, out url_account, Encoding.UTF8);

        // Needs the label, the account number and the available-funds block in that order; if any
        // is missing, processing stops with an exception.
        Match mchDetale = Regex.Match(resp_account, "<h3 id=\"Label\">(?<nazwaRachunku>[^<>]+)</h3>.*<span class=\"nrb-with-copy\">(?<numerRachunku>[0-9 ]+)</span>.*<h4>Dostępne środki</h4>\\s+<span>(?<dostepne>[^<>]+) (?<waluta>[A-Z]{3})</span>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (mchDetale.Success)
        {
          // Spaces are removed so the key matches the form used for lookups in the history
          // download.
          string accountNumber = FormatExt.RemoveSpaces(mchDetale.Groups["numerRachunku"].Value);

          if (onlyTags)
          {
            lock (_accountsTags)
            {
              // Dictionary.Add throws if the same account number appears twice in one listing.
              _accountsTags.Add(accountNumber, productId);
            }
          }
          else
          {
            string accountName = mchDetale.Groups["nazwaRachunku"].Value.Trim();
            // Non-breaking spaces are stripped before HTML decoding, then all spaces are removed.
            // Example: "1&#160;234,56" becomes "1234,56", parsed with nfPL.
            string balanceAvailable = FormatExt.RemoveSpaces(HtmlDecodeExt(mchDetale.Groups["dostepne"].Value.Replace("&#160;", ""))).Trim();
            string cur = mchDetale.Groups["waluta"].Value.Trim().ToUpper();

            // The same available amount is passed for both balance arguments.
            AccountBase account = new AccountBase(BankInstitution, accountNumber, accountName,
              Decimal.Parse(balanceAvailable, nfPL), Decimal.Parse(balanceAvailable, nfPL), cur);

            // Forcing tags to every detected account
            if (a == null || account.AccountNumber == a.AccountNumber)
            {
              // Accounts that do not match are still fetched and parsed but are not reported.
              OnAccountProcessed(new AccountProcessedEA(account));
            }
          }
        }
        else
        {
          ThrowException("Nierozpoznany rachunek oszczędnościowy." + Environment.NewLine + "Dane:" + Environment.NewLine + resp_account);
        }
      }
    }

    /// <summary>
    /// Needs a tag from an earlier tag-only details call. Runs: the History page for the script
    /// hash and tokens, the filtered table, an authorization check with an optional SMS step, then
    /// the CSV download parsed into transactions.
    /// </summary>
    protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
    {
      HttpWebRequest req = null;
      string post_data = "";
      string resp = "";
      string url = "";

      if (!_accountsTags.ContainsKey(account.AccountNumber))
      {
        ThrowNoAccountTag(account);
      }
      string productid = _accountsTags[account.AccountNumber];

      // This page is fetched to compute the history SrcHash, not for its data.
      resp = DoGET("https://online.santanderconsumer.pl/SavingsAccounts/Single?product=" + productid + "&subpageName=History");

      _srcHashHistory = CalcSrcHash(resp);
      TrackHiddenFields(resp);

      req = CreateGET(String.Format("https://online.santanderconsumer.pl/SavingsAccounts/History?product={0}&X-Requested-With=XMLHttpRequest&_={1}", productid, GetEpochDate()));
      resp = DoGET(req, out url, Encoding.UTF8);

      // Two separate anti-forgery tokens are taken from this one fragment: one for the
      // authorization check and one for the CSV download.
      Group grpSavingsAccountHistoryForm = Regex.Match(resp, "SavingsAccountsFilterForm\" method=\"post\"><input name=\"__RequestVerificationToken\" type=\"hidden\" value=\"(?<value>[^\"]+)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups["value"];
      Group grpGetHistoryCsvForm = Regex.Match(resp, "GetHistoryCsvForm\" method=\"post\"><input name=\"__RequestVerificationToken\" type=\"hidden\" value=\"(?<value>[^\"]+)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups["value"];

      // Posts the date filter so the later CSV download covers dateSince to dateTo; the table
      // response itself is not read.
      post_data =
        "Product=" + productid +
        "&PagingData%5BPageNumber%5D=1&PagingData%5BRecordsCount%5D=0" +
        "&SavingsAccountHistoryFilter%5BPeriodStart%5D=" + dateSince.ToString("dd.MM.yyyy") +
        "&SavingsAccountHistoryFilter%5BPeriodEnd%5D=" + dateTo.ToString("dd.MM.yyyy") +
        "&SavingsAccountHistoryFilter%5BAmountRangeFrom%5D=&SavingsAccountHistoryFilter%5BAmountRangeTo%5D=&SavingsAccountHistoryFilter%5BText%5D=" +
        "&SavingsAccountHistoryFilter%5BCategory%5D=0&SavingsAccountHistoryFilter%5BDebitCreditIndicatorFilter%5D=0";

      req = CreatePOST("https://online.santanderconsumer.pl/SavingsAccounts/TransactionsTable");
      CreateXMLHttpRequest(req, "");
      req.Headers["SrcHash"] = _srcHashHistory;
      resp = DoPOST(req, post_data, out url);

      post_data =
        "__RequestVerificationToken=" + grpSavingsAccountHistoryForm +
        "&Product=" + productid +
        "&SavingsAccountHistoryFilter.Text=" +
        "&SavingsAccountHistoryFilter.PeriodStart=" + dateSince.ToString("dd.MM.yyyy") +
        "&SavingsAccountHistoryFilter.PeriodEnd=" + dateTo.ToString("dd.MM.yyyy") +
        "&SavingsAccountHistoryFilter.AmountRangeFrom=" +
        "&SavingsAccountHistoryFilter.AmountRangeTo=" +
        "&SavingsAccountHistoryFilter.DebitCreditIndicatorFilter=0" +
        "&SavingsAccountHistoryFilter.Category=0" +
        "&HasNextPage=false";

      req = CreatePOST("https://online.santanderconsumer.pl/SavingsAccounts/CheckHistoryDownloadAuthorization");
      CreateXMLHttpRequest(req, "");
      req.Headers["SrcHash"] = _srcHashHistory;
      resp = DoPOST(req, post_data, out url);

      // A false Success here stops the download before any SMS is requested.
      JObject jrMain = JObject.Parse(resp);
      if (!((bool)jrMain["Success"]))
      {
        ThrowException("Błąd przy pobieraniu historii operacji - 'CheckHistoryDownloadAuth'." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
      }

      // When the portal requires an SMS for history access, the mode and token it returns are
      // echoed back with the code.
      if ((bool)jrMain["Data"]["AuthorizationRequired"])
      {
        int authorizationMode = (int)jrMain["Data"]["AuthorizationMode"];
        string operationToken = (string)jrMain["Data"]["AuthorizationToken"];

        AuthenticationCodeRequestedEA acrEA = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
        acrEA.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
        acrEA.AccountHistoryPSD2 = true;
        // History authorization codes are six digits.
        acrEA.AuthCodeValidator = @"\d{6}";
        acrEA.CodeNoHint = "SMS z dn. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
        OnAuthenticationCodeRequested(acrEA);

        // Cancelling returns without downloading or reporting any transaction, and without an
        // error.
        if (acrEA.Cancel)
        {
          return;
        }

        string authCode = acrEA.AuthCode;

        post_data = String.Format("AuthorizationMode={0}&AuthorizationToken={1}&SmsCode={2}&X-Requested-With=XMLHttpRequest", authorizationMode, operationToken, authCode);

        req = CreatePOST("https://online.santanderconsumer.pl/SavingsAccounts/AuthorizeHistory");
        CreateXMLHttpRequest(req, "");
        // Uses the fixed history SrcHash, not the one computed from the History page.
        req.Headers["SrcHash"] = _srcHashAuthHistory;
        resp = DoPOST(req, post_data, out url);

        jrMain = JObject.Parse(resp);
        if (!((bool)jrMain["Success"]))
        {
          ThrowException("Błąd przy pobieraniu historii operacji - PSD2." + Environment.NewLine + "Dane:" + Environment.NewLine + resp);
        }

        post_data = "";

        req = CreatePOST("https://online.santanderconsumer.pl/SavingsAccounts/TransactionsTableAfterAuthorization");
        CreateXMLHttpRequest(req, "");
        req.Headers["SrcHash"] = _srcHashAuthHistory;
        resp = DoPOST(req, post_data, out url);
      }

      // Uses the CSV form token scraped before the SMS step.
      post_data =
        "__RequestVerificationToken=" + grpGetHistoryCsvForm;

      req = CreatePOST("https://online.santanderconsumer.pl/SavingsAccounts/GetHistoryCsv");
      resp = DoPOST(req, post_data, out url, Encoding.UTF8);

      // A response without the amount column header is treated as having no transactions and is
      // ignored.
      if (resp.Contains(";Kwota"))
      {
        // The importer parses the CSV from memory, and each transaction is read until
        // GetNextTransaction returns null.
        IFileImporter fi = ImporterTools.GetFileImporterInstance(typeof(ImportCSVSantanderConsumerBank));
        fi.Prepare(resp, Encoding.UTF8);

        ITransaction.ITransaction t = null;
        int transactionNo = 0;

        while (true)
        {
          // A
          transactionNo++;

          t = fi.GetNextTransaction();
          if (t == null) break;

          // Builds a new transaction from the importer's fields, so the event receives the
          // provider's own transaction type.
          ITransaction.TransactionBase tr = new ITransaction.TransactionBase(
            t.TransactionRefNumber,

            t.TransactionOperationDate,
            t.TransactionBookingDate,
            t.TransactionAmount,
            t.TransactionBalance,
            t.TransactionType,
            t.TransactionDescription,
            t.TransactionPartnerName,
            t.TransactionPaymentDetails,
            t.TransactionPartnerAccountNo);

          OnTransactionProccesed(new TransactionProcessedEA(account, tr));
        }
      }
    }

    #endregion //protected
  }
}
