/*
 * Signs in to the PayPal REST API with an OAuth2 client-credentials request and keeps the returned
 * bearer token. Every later request except the token call is sent as JSON with that bearer header.
 * A true TestMode entry in the provider configuration switches all calls to the sandbox base URL.
 * Logout only clears the token.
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
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
  public class PayPalBusinessRestAPISessionManager:SessionManagerProviderBase, ISessionManager
  {
    protected const string API_URL = "https://api-m.paypal.com/v1";
    protected const string API_SANDBOX_URL = "https://api-m.sandbox.paypal.com/v1";
    /// <summary>
    /// Set by logon, cleared by logout, and read by SetCustomHeaders for each non-token request.
    /// </summary>
    protected string _bearerToken= "";

    public override string ProviderFriendlyName
    {
      get { return "PayPal (REST API)"; }
    }

    public override IAccount.BankInstitutions BankInstitution
    {
      get { return IAccount.BankInstitutions.biPayPalRESTAPI; }
    }

    public override System.Text.Encoding SessionManagerEncodingResponse
    {
      get { return System.Text.Encoding.UTF8; }
    }
    
    protected string GetBASEURL()
    {
      var jO = GetSessionManagerProviderConfiguration();
      if (jO != null)
         if(jO["TestMode"] != null)
          if (jO["TestMode"].Value<bool>())
            return API_SANDBOX_URL;

      return API_URL;
    }

    protected override void SetCustomHeaders(HttpWebRequest req)
    {
      base.SetCustomHeaders(req);
      // Any URL containing "/token" is left without JSON headers or a bearer header, so the token
      // request carries only basic authorization and its form body.
      if (!req.RequestUri.AbsoluteUri.Contains("/token"))
      {
        req.Accept = "application/json";
        req.ContentType = "application/json";
        AddBearerAuthorization(req, this._bearerToken);
      }
    }

    protected override void PerformLogonImplementation(out bool cancellation)
    {
      cancellation = false;
      HttpWebRequest req = null;
      // The Password and Token settings are used as the user and password of the basic
      // authorization. The Login setting is not used here.
      string login = this.Password; // LOGIN
      string password = this.Token; // PASSWORD
      try
      {
        req = CreatePOST(GetBASEURL() + "/oauth2/token");
        AddBasicAuthorization( req, login, password);

        // access_token from the JSON reply becomes the bearer token for later requests.
        JObject jO = JObject.Parse(DoPOST(req, "grant_type=client_credentials"));
        this._bearerToken = jO["access_token"].Value<string>();
      }
      catch (WebException ex)
      {
        // A 401 is treated as a credential failure. Any other web error returns after
        // HandleWebException with _bearerToken unchanged.
        HttpStatusCode HSC = HttpStatusCode.OK;
        string response = HandleWebException(ex, true, out HSC);
        if (HSC == HttpStatusCode.Unauthorized)
          ThrowAuthorizedHasFailed();
      }
    }

    protected override void PerformLogoutImplementation()
    {
      this._bearerToken = "";
      // NO logout in api
    }
  }
}
