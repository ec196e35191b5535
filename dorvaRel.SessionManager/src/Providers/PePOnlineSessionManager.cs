/*
 * Logs on to the PeP merchant panel API with a JSON login request. It takes the session token from
 * the Authorization header of the reply and keeps the account list from the reply body.
 * SetCustomHeaders then sends that token back as the raw Authorization header on every request
 * once it is set. Logout only clears the token.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
  public class PePOnlineSessionManager : SessionManagerProviderBase, ISessionManager
  {
    /// <summary>
    /// Copied from the login reply headers, and empty before logon and after logout.
    /// </summary>
    protected string _sessionToken = "";
    /// <summary>
    /// The accounts array from the login reply. The provider class includes it in error text when
    /// no account matches.
    /// </summary>
    protected JArray _jAUserAccounts;



    public override string ProviderFriendlyName
    {
      get { return "PeP Online"; }
    }

    public override IAccount.BankInstitutions BankInstitution
    {
      get { return IAccount.BankInstitutions.biPePOnline; }
    }

    public override System.Text.Encoding SessionManagerEncodingResponse
    {
      get { return System.Text.Encoding.UTF8; }
    }

    protected override void SetCustomHeaders(HttpWebRequest req)
    {
      base.SetCustomHeaders(req);
      if (!string.IsNullOrEmpty(_sessionToken))
        req.Headers[HttpRequestHeader.Authorization] = _sessionToken;
    }

    protected override void PerformLogonImplementation(out bool cancellation)
    {
      cancellation = false;
      HttpWebRequest req = null;
      string redirectUrl = "";
      string responseRawData = "";
      string postData = "";
      JObject jO = null;

      // 1. get startup page 
      responseRawData = DoGET("https://merchant.pep.pl/", out redirectUrl);

      // 2. perform login
      jO = new JObject();
      // The login body is a compact JSON object with login and password fields.
      jO["login"] = this.Login;
      jO["password"] = this.Password;
      postData = jO.ToString(Newtonsoft.Json.Formatting.None);

      req = CreateJsonPOST("https://merchant.pep.pl/api/v1/auth/login");
      try
      {
        responseRawData = DoPOST(req, postData, out redirectUrl);
      }
      catch(WebException ex)
      {
        // An empty error body rethrows the web error. An error code of 42 means a periodic
        // password change is required. A 401 goes to the authorization-failure path, and anything
        // else rethrows.
        HttpStatusCode hSC = HttpStatusCode.OK;
        responseRawData = HandleWebException(ex, true, out hSC);
        if (String.IsNullOrEmpty(responseRawData))
          throw;
        jO = JObject.Parse(responseRawData);
        if (jO["error"]["code"].Value<int>() == 42) 
          ThrowException("Błąd logowania: wymagana okresowa zmiana hasła.");
        if (hSC == HttpStatusCode.Unauthorized)
          ThrowAuthorizedHasFailed();
        throw;
      }

      // The session token comes from the Authorization header of the login reply, not from its
      // body.
      _sessionToken = _lastResponseHeaders["Authorization"];
      if (String.IsNullOrEmpty(_sessionToken))
        ThrowException("Błąd logowania - nie zostałeś zalogowany.\r\nDane:\r\n" + responseRawData);
      if (String.IsNullOrEmpty(responseRawData))
        ThrowException("Błąd logowania: brak odpowiedzi z serwera.\r\nPrzekierowanie:\r\n" + redirectUrl);

      // 3. parse accounts
      jO = JObject.Parse(responseRawData);
      // Logon fails unless the reply lists at least one account.
      _jAUserAccounts = jO["accounts"].Value<JArray>();
      if (_jAUserAccounts.Count == 0)
        ThrowException("Błąd logowowania - brak kont użytkownika.\r\nDane:\r\n" + responseRawData);

    }

    protected override void PerformLogoutImplementation()
    {
      // NO logout in api
      _sessionToken = "";
    }
  }
}
