/*
 * Logs on to PayPal's NVP endpoint by posting the stored credentials in a GetBalance call, so a
 * successful balance query is the sign-in check. The reply is a URL-encoded name/value string,
 * read with ParseQueryString. Any ACK other than Success raises an error: code 10002 goes to the
 * authorization-failure path, and every other code reports the first long message. Logout sends
 * nothing.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace dorvaRel.SessionManager.Providers
{
  public class PayPalBusinessNVPAPISessionManager : SessionManagerProviderBase, ISessionManager
  {
    protected const string API_URL = "https://api-3t.paypal.com/nvp";
    protected const string API_VERSION = "51.0";

    public override string ProviderFriendlyName
    {
      get { return "PayPal (NVP/SOAP API)"; }
    }

    public override IAccount.BankInstitutions BankInstitution
    {
      get { return IAccount.BankInstitutions.biPayPalNVPSOAPAPI; }
    }

    public override System.Text.Encoding SessionManagerEncodingResponse
    {
      get { return System.Text.Encoding.UTF8; }
    }

    protected override void PerformLogonImplementation(out bool cancellation)
    {
      cancellation = false;
      string postData = "";
      // Login, Password and Token are sent as USER, PWD and SIGNATURE. RETURNALLCURRENCIES=1 asks
      // for one balance row per held currency.
      postData = String.Format("USER={0}&PWD={1}&SIGNATURE={2}&METHOD=GetBalance&VERSION=51.0&RETURNALLCURRENCIES=1",
          this.Login, this.Password, this.Token);

      NameValueCollection parsedResult = HttpUtility.ParseQueryString(DoPOST(API_URL, postData));
      if (parsedResult["ACK"].ToString()!="Success")
      {
        // Only the first error slot is checked. 10002 is routed to ThrowAuthorizedHasFailed
        // instead of a general error.
        if (parsedResult["L_ERRORCODE0"].ToString()=="10002")
          ThrowAuthorizedHasFailed();
        string error = parsedResult["L_LONGMESSAGE0"].ToString();
        ThrowException("Wystąpił błąd logowania: " + error);
      }
    }

    protected override void PerformLogoutImplementation()
    {
      // NO logout in api
    }
  }
}
