/*
 * Logs a user in and out of a family of bank internet-banking sites using either a JSON API flow
 * or an older form-postback flow, chosen at logon by the optional "V2" configuration flag. The
 * default is the API flow. The host comes from provider configuration or, failing that, from a
 * six-character slice of the account number, and SetCustomHeaders adds per-request headers that
 * depend on it. The API flow posts JSON to /api endpoints, sends the password RSA-encrypted and
 * asks the user for SCA codes through OnAuthenticationCodeRequested. The older flow sends each
 * page to WS.asmx/DK, decrypts the '#'-separated reply with a 3DES key derived from its first
 * part, and posts forms back to StartPage.aspx and Default.aspx. Logon leaves state behind for
 * ChangeUserProfile and PerformLogoutImplementation: _useNewVersion, _platformVersion,
 * _lastPayloadFields and the menu event arguments.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.Helpers;
using dorvaRel.SessionManager.Cryptography;
using dorvaRel.SessionManager.Events;
using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.SessionManager.Providers
{
  /// <summary>
  /// Implementacja menadżera dla bankowości internetowej Novum
  /// </summary>
  public class NovumInternetBankingSessionManager : SessionManagerProviderBase, Interfaces.ISessionManager
  {
    #region Protected Properties and Fields -----------------------------------

    /// <summary>
    /// NG Version
    /// </summary>
    protected string _ngVersion = "1.19.0";

    /// <summary>
    /// Platform Version
    /// </summary>
    protected string _platformVersion = "";

    /// <summary>
    /// Event argument dla linku wyloguj
    /// </summary>
    protected string _linkWylogujEventArg = "";

    /// <summary>
    /// Event argument dla linku pulpit
    /// </summary>
    protected string _linkPulpitEventArg = "";

    /// <summary>
    /// Event argument dla linku rachunki
    /// </summary>
    protected string _linkRachunkiEventArg = "";

    /// <summary>
    /// Event argument dla linku wiadomosci
    /// </summary>
    protected string _linkWiadomosciEventArg = "";

    /// <summary>
    /// Payload przekazany przy pomyślnym logowaniu
    /// </summary>
    protected string _lastPayloadFields = "";

    /// <summary>
    /// Używaj nowej wersji
    /// </summary>
    protected bool _useNewVersion = true;

    #endregion Protected Properties and Fields --------------------------------

    #region Public Properties -------------------------------------------------

    /// <summary>
    /// Nazwa dostarczyciela (Provider)
    /// </summary>
    public override string ProviderFriendlyName { get { return "Novum (Internet Banking)"; } }

    /// <summary>
    /// Identyfikator banku
    /// </summary>
    public override IAccount.BankInstitutions BankInstitution { get { return IAccount.BankInstitutions.biNovumInternetBanking; } }

    /// <summary>
    /// Kodowanie odpowiedzi z dostarczyciela (Provider)
    /// </summary>
    public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

    #endregion Public Properties ----------------------------------------------

    #region Protected Methods -------------------------------------------------

    /// <summary>
    /// Zwraca adres bankowości
    /// </summary>
    /// <returns>Adres</returns>
    protected virtual string GetBaseURL()
    {
      // A "BaseURL" entry in the provider configuration wins over the account-number lookup, so a
      // bank missing from the table below can still be served by configuration alone; the
      // configuration is read again on every call.
      JObject jO = this.GetSessionManagerProviderConfiguration();
      if (jO != null)
      {
        if (jO["BaseURL"] != null)
          return (jO["BaseURL"]).Value<string>();
      }

      if (_accountForCurrentAction != null)
      {
        // Takes six characters starting at index 2, so AccountNumber must have at least 8
        // characters or Substring throws; for example "12345678..." gives "345678". Only the first
        // four characters of the slice are compared below, and that example matches no prefix.
        string validateBS = _accountForCurrentAction.AccountNumber.Substring(2, 6);

        if (validateBS.StartsWith("8003")) return "https://ebank.mazoviabank.pl";
        if (validateBS.StartsWith("8042")) return "https://e.bsparczew.pl";
        if (validateBS.StartsWith("8110")) return "https://www.absbank24.pl";
        if (validateBS.StartsWith("8137")) return "https://konto.bs-zywiec.pl";
        if (validateBS.StartsWith("8300")) return "https://online.powislanski.pl";
        if (validateBS.StartsWith("8309")) return "https://online.bssztum.pl";
        if (validateBS.StartsWith("8313")) return "https://konto24.bspaslek.pl";
        if (validateBS.StartsWith("8335")) return "https://ekonto.bspruszczgd.pl";
        if (validateBS.StartsWith("8362")) return "https://online.lwbsdrezdenko.pl";
        if (validateBS.StartsWith("8369")) return "https://ebank.bsosno.pl";
        if (validateBS.StartsWith("8453")) return "https://online.bsczechowice.com.pl";
        if (validateBS.StartsWith("8689")) return "https://online.sbppiaski.pl";
        if (validateBS.StartsWith("8733")) return "https://online.bsnaleczow.pl";
        if (validateBS.StartsWith("8762")) return "https://online.hexabank.pl";
        if (validateBS.StartsWith("8769")) return "https://online.sbrbank.pl";
        if (validateBS.StartsWith("8774")) return "https://konto.bswysokiemazowieckie.pl";
        if (validateBS.StartsWith("8784")) return "https://online.lodzkibs.pl";
        if (validateBS.StartsWith("9193")) return "https://ib.bsmokobody.pl";
        if (validateBS.StartsWith("9194")) return "https://online.bssiedlce.pl";
        if (validateBS.StartsWith("9204")) return "https://ib.bslukow.pl";
        if (validateBS.StartsWith("9210")) return "https://online.bsgarwolin.com.pl";
        if (validateBS.StartsWith("9217")) return "https://online.bslaskarzew.pl";
        if (validateBS.StartsWith("9291")) return "https://online.bsbr.pl";
        if (validateBS.StartsWith("9283")) return "https://login.bssochaczew.pl";
        if (validateBS.StartsWith("9284")) return "https://ibonline.bszl.pl";
        if (validateBS.StartsWith("9288")) return "https://ibonline.bszl.pl";
        if (validateBS.StartsWith("9585")) return "https://ebanknet.bs.olawa.pl";

        // No prefix matched, so the message reports the whole six-character slice to make the
        // unmatched value visible.
        ThrowException("Nieznany numer rozrachunkowy banku " + validateBS + " dla bankowości internetowej Novum Internet Banking.");
      }
      ThrowException("Nieznana identyfikacja banku dla bankowości internetowej Novum Internet Banking.");
      return null;
    }

    /// <summary>
    /// Ustawia customowe nagłówki
    /// Uwaga, gdy ustawimy nagłówki przed ustawieniem innych istotnych parametrów, może to spowodować nieprzewidziane błędy
    /// </summary>
    /// <param name="req">Request</param>
    protected override void SetCustomHeaders(HttpWebRequest req)
    {
      // Origin is added to every request, API or form, and GetBaseURL is evaluated again for each
      // one.
      req.Headers.Add("Origin", GetBaseURL() + "");

      // The remaining headers go only to URLs containing "/api/", which only the API flow
      // requests.
      if (req.RequestUri.AbsoluteUri.Contains("/api/"))
      {
        req.Headers.Add("NgVersion", _ngVersion);
        // Masks the login to its first two and last two characters, e.g. "jankowal" gives
        // "ja**al"; with 2 or 3 characters they overlap ("abc" gives "ab**bc"), and a login
        // shorter than 2 characters makes Substring throw.
        req.Headers.Add("X-Client-Identity", Login.Substring(0, 2) + "**" + Login.Substring(Login.Length - 2, 2));
        // Stays empty until the initial-config response fills it, so the first API request carries
        // an empty value.
        req.Headers.Add("X-Platform-Version", _platformVersion);

        // The IBSTAT4 cookie is URL-decoded and echoed as a header only when it has a value.
        string IBSTAT4 = UrlDecodeExt(ReadCookieValue("IBSTAT4"));
        if (!string.IsNullOrEmpty(IBSTAT4))
        {
          req.Headers.Add("IBSTAT4", IBSTAT4); //Chrome
        }
      }
    }

    /// <summary>
    /// Szyfruje stringa za pomocą 3DES
    /// </summary>
    /// <param name="input">Input</param>
    /// <param name="key">Key</param>
    /// <returns>Output</returns>
    private static string Encrypt(string input, string key)
    {
      // The hex key must decode to 16 or 24 bytes for TripleDES; DecodeResponseD supplies 48 hex
      // characters, i.e. 24 bytes. With ECB and PKCS7 the output is a multiple of 8 bytes, so one
      // character becomes 8 bytes and 12 Base64 characters ending in one "=", which callers
      // replace with "ą" before sending.
      byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);
      var tripleDES = new TripleDESCryptoServiceProvider();
      tripleDES.Key = TextExt.HexStringToBytes(key);
      tripleDES.Mode = CipherMode.ECB;
      tripleDES.Padding = PaddingMode.PKCS7;
      ICryptoTransform cTransform = tripleDES.CreateEncryptor();
      // TransformFinalBlock encrypts the whole input in one call, including the padding block.
      byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
      // Clear releases the provider's key material once the result is computed.
      tripleDES.Clear();
      return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// Deszyfruje zaszyfrowanego stringa 3DES
    /// </summary>
    /// <param name="input">Input</param>
    /// <param name="key">Key</param>
    /// <returns>Output</returns>
    private static string Decrypt(string input, string key)
    {
      // Expects standard Base64, so callers restore '=' from 'ą' before calling; with a wrong key
      // or damaged data, PKCS7 padding validation in TransformFinalBlock throws a
      // CryptographicException.
      byte[] inputArray = Convert.FromBase64String(input);
      var tripleDES = new TripleDESCryptoServiceProvider();
      tripleDES.Key = TextExt.HexStringToBytes(key);
      tripleDES.Mode = CipherMode.ECB;
      tripleDES.Padding = PaddingMode.PKCS7;
      ICryptoTransform cTransform = tripleDES.CreateDecryptor();
      byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
      tripleDES.Clear();
      return UTF8Encoding.UTF8.GetString(resultArray);
    }

    /// <summary>
    /// Dekoduje odpowiedź metody DK dla serwisu Web WS.asmx
    /// </summary>
    /// <param name="jO">Obiekt JSON z odpowiedzi</param>
    /// <param name="hexKey">Klucz HEX dla 3DES</param>
    /// <param name="htmlBody">Część ciała HTML</param>
    /// <param name="cssLink">Link do CSS</param>
    /// <param name="jsLink">Link do JS</param>
    /// <param name="dA">Tablica wszystkich danych z odpowiedzi</param>
    private static void DecodeResponseD(JObject jO, out string hexKey, out string htmlBody, out string cssLink, out string jsLink, out string[] dA)
    {
      // The "d" string is split on '#': part 0 is the key seed, parts 1 to 3 are the encrypted CSS
      // link, JS link and HTML body, and callers read further parts (4, 5, 6) from dA directly.
      // Fewer than four parts makes the indexing below throw.
      string dEncoded = jO["d"].Value<string>();
      dA = dEncoded.Split('#');
      // The key is the lowercase MD5 hex of the seed (32 hex characters, 16 bytes) followed by its
      // own first 16 hex characters (8 bytes), giving a 24-byte key whose third 8-byte part
      // repeats the first.
      string seedMd5 = Crypto.Helpers.Crypto.HashMD5(dA[0]).ToLower();
      string seedMd5Prefix = seedMd5.Substring(0, 16);
      hexKey = seedMd5 + seedMd5Prefix;
      cssLink = dA[1].Replace("ą", "=");
      // The server writes Base64 '=' padding as 'ą', so it is swapped back before decrypting; the
      // same mapping is used in reverse when values are sent.
      cssLink = Decrypt(dA[1].Replace("ą", "="), hexKey);
      jsLink = dA[2].Replace("ą", "=");
      jsLink = Decrypt(dA[2].Replace("ą", "="), hexKey);
      htmlBody = dA[3].Replace("ą", "=");
      htmlBody = Decrypt(dA[3].Replace("ą", "="), hexKey);
    }

    /// <summary>
    /// Wyszukuje wszystkie pola z wartościami (input type=hidden lub type=text)
    /// </summary>
    /// <param name="input">Zawartość strony do przeszukiwania</param>
    /// <param name="inputNames">Tablica z nazwami pól do wyszukania</param>
    /// <returns>Stringa JSON POST</returns>
    protected string TrackPayloadFieldsWithValue(string input, string[] inputNames = null)
    {
      // Builds a form-urlencoded fragment in which each field starts with "&", so it can be
      // appended directly after __EVENTTARGET/__EVENTARGUMENT; it is empty when nothing matches.
      string jsonPost = "";
      // The pattern needs the name attribute before value, a non-empty value and at least one more
      // character before the tag ends, so inputs with value="" or with value before name are not
      // collected.
      foreach (Match field in Regex.Matches(input, "<input[^<>]+name=('|\")(?<name>[^'\"]+)('|\")[^<>]+value=('|\")(?<value>[^'\"]+)('|\")[^<>]+",
        RegexOptions.IgnoreCase | RegexOptions.Singleline))
      {
        // Submit buttons are excluded, but only when their type is written exactly as
        // type="submit" or type='submit'.
        if (!field.Value.ToLower().Contains("type=\"submit\"") && !field.Value.ToLower().Contains("type='submit'"))
        {
          string fieldName = field.Groups["name"].Value;
          // inputNames filters by name prefix; null keeps every field, and an empty array keeps
          // none.
          if (inputNames == null || inputNames.Where(w => fieldName.StartsWith(w)).Count() > 0)
          {
            // Instead of the page's own value, hGx gets a new 32-character lowercase hex GUID
            // without dashes on every call.
            if (fieldName == "hGx")
            {
              jsonPost += "&" + fieldName + "=" + UrlEncodeExt(Guid.NewGuid().ToString().ToLower().Replace("-", ""), ResponseEncoding);
            }
            else
            {
              jsonPost += "&" + fieldName + "=" + UrlEncodeExt(field.Groups["value"].Value, ResponseEncoding);
            }
          }
        }
      }

      // Every call overwrites _lastPayloadFields, even with an empty string, which is why some
      // callers invoke this method only for this side effect.
      _lastPayloadFields = jsonPost;
      return jsonPost;
    }

    /// <summary>
    /// Wykonanie procesu logowania
    /// </summary>
    /// <param name="cancellation">Informacja czy wystąpiła przerwa w procesie logowania</param>
    protected override void PerformLogonImplementation(out bool cancellation)
    {
      // "V2" is read on each logon; when it is absent the current value, true by default, is kept,
      // and the choice also steers ChangeUserProfile and logout later.
      JObject jO = this.GetSessionManagerProviderConfiguration();
      if (jO != null)
      {
        if (jO["V2"] != null)
          _useNewVersion = (jO["V2"]).Value<bool>();
      }
      if (_useNewVersion)
      {
        PerformLogonImplementationNew(out cancellation);
      }
      else
      {
        PerformLogonImplementationOld(out cancellation);
      }
    }

    /// <summary>
    /// Wykonanie procesu logowania
    /// </summary>
    /// <param name="cancellation">Informacja czy wystąpiła przerwa w procesie logowania</param>
    private void PerformLogonImplementationNew(out bool cancellation)
    {
      // Steps: initial-config, login1 (password mask and RSA key), login2 (encrypted password),
      // optional no-dfp, optional SCA, then access-type. Each step's checks read the JObject
      // produced by the step before it.
      cancellation = false;
      HttpWebRequest req = null;
      string response = "";
      string payload = "";
      JObject jO = null;

      //Nawiązanie połączenia, ale potrzeba danych z sesji, headerów i payloadu inicjalnego z firmware
      payload = "{\"DfpJson\":\"{\\\"Browser\\\":{\\\"cookieEnabled\\\":true,\\\"hardwareConcurrency\\\":8,\\\"platform\\\":\\\"Win32\\\",\\\"vendor\\\":\\\"Google Inc.\\\",\\\"language\\\":\\\"pl-PL\\\",\\\"webdriver\\\":false,\\\"pdf\\\":true,\\\"deviceMemory\\\":16,\\\"localStorage\\\":true,\\\"sessionStorage\\\":true,\\\"indexedDB\\\":true,\\\"openDB\\\":false,\\\"timezoneOffset\\\":-120,\\\"timezone\\\":\\\"Europe/Warsaw\\\"},\\\"GPU\\\":{\\\"unmkaskedVendor\\\":\\\"WebKit\\\",\\\"unmkaskerRenderer\\\":\\\"WebKit WebGL\\\",\\\"A1\\\":\\\"1,1\\\",\\\"A2\\\":\\\"1,1024\\\",\\\"A3\\\":\\\"8\\\",\\\"A4\\\":\\\"8\\\",\\\"A5\\\":\\\"24\\\",\\\"A6\\\":\\\"8\\\",\\\"A7\\\":\\\"32\\\",\\\"A8\\\":\\\"16384\\\",\\\"A9\\\":\\\"1024\\\",\\\"A10\\\":\\\"16384\\\",\\\"A11\\\":\\\"16\\\",\\\"A12\\\":\\\"16384\\\",\\\"A13\\\":\\\"30\\\",\\\"A14\\\":\\\"16\\\",\\\"A15\\\":\\\"16\\\",\\\"A16\\\":\\\"4096\\\",\\\"A17\\\":\\\"32767,32767\\\",\\\"A18\\\":\\\"WebKit WebGL\\\",\\\"A19\\\":\\\"WebGL GLSL ES 1.0 (OpenGL ES GLSL ES 1.0 Chromium)\\\",\\\"A20\\\":\\\"0\\\",\\\"A21\\\":\\\"WebKit\\\",\\\"A22\\\":\\\"WebGL 1.0 (OpenGL ES 2.0 Chromium)\\\",\\\"A23\\\":true,\\\"A24\\\":\\\"8\\\",\\\"A25\\\":16,\\\"canvas\\\":\\\"e5deffcd66612709a08271f6c5994f9d92ccda6e794cc93c296b8fdc3adcef91\\\",\\\"WebGl\\\":\\\"804c1c1203ed9c43e0e95c8c03dfaa949fec005783800eaf0d63242a82ac8a2f\\\"},\\\"Screen\\\":{\\\"width\\\":1536,\\\"height\\\":864,\\\"availWidth\\\":1536,\\\"availHeight\\\":816,\\\"availTop\\\":0,\\\"availLeft\\\":0,\\\"colorDepth\\\":32,\\\"pixelDepth\\\":32,\\\"touchSupport\\\":{\\\"maxTouchPoint\\\":0,\\\"isTouchEvent\\\":false,\\\"touchStart\\\":false}" +
                   "" + "" +
                   " },\\\"Audio\\\":{\\\"baseLatency\\\":\\\"0.01\\\",\\\"sampleRate\\\":48000,\\\"gnInputs\\\":0,\\\"gnOutputs\\\":1,\\\"gnChannelCount\\\":2,\\\"gnChannelCountMode\\\":\\\"max\\\",\\\"gnChannelInterpretation\\\":\\\"speakers\\\",\\\"anFFTsize\\\":2048,\\\"anFrequencyBin\\\":1024,\\\"anMinDecibels\\\":-100,\\\"anMaxDecibels\\\":-30,\\\"anSmoothingTime\\\":0.8,\\\"anInputs\\\":1,\\\"anOutputs\\\":1,\\\"anChannelCount\\\":2,\\\"anChannelCountMode\\\":\\\"max\\\",\\\"anChannelInterpretation\\\":\\\"speakers\\\"},\\\"SupportedInputs\\\":{\\\"search\\\":true,\\\"number\\\":true,\\\"range\\\":true,\\\"color\\\":true,\\\"tel\\\":true,\\\"url\\\":true,\\\"email\\\":true,\\\"date\\\":true,\\\"month\\\":true,\\\"week\\\":true,\\\"time\\\":true,\\\"datetime\\\":false,\\\"datetime-local\\\":true}}\",\"DfpJson2\":{\"Platform\":\"Windows\",\"PlatformVersion\":\"19.0.0\"}}";

      // Posts a fixed device-description JSON; DfpJson is a JSON document stored as a string
      // inside the outer JSON, hence the double escaping. The "Wersja" value in the reply feeds
      // X-Platform-Version on every later API request.
      req = CreateJsonPOST(GetBaseURL() + "/api/start/initial-config");
      response = DoPOST(req, payload);

      jO = JObject.Parse(response);
      _platformVersion = jO["Wersja"].Value<string>();

      // Setting the login through JObject keeps quotes or backslashes in it from breaking the
      // JSON.
      jO = JObject.Parse("{\"Login\":\"\"}");
      jO["Login"] = Login;
      payload = jO.ToString(Formatting.None);

      req = CreateJsonPOST(GetBaseURL() + "/api/auth/login1");
      response = DoPOST(req, payload);

      jO = JObject.Parse(response);

      string passwordResult = "";
      // Maska lists 1-based password positions separated by commas; for Password "sekret12" and
      // mask "1,3,8" the indexes 0, 2 and 7 give "sk2". An empty mask sends the whole password,
      // and a non-numeric entry makes int.Parse throw.
      string maska = jO["Maska"].Value<string>();
      if (maska.Length > 0)
      {
        string[] p = maska.Split(',');
        foreach (string s in p)
        {
          int i = int.Parse(s) - 1;
          // A position beyond the password length means the stored password does not fit the mask,
          // so logon is stopped.
          if (i < Password.Length)
          {
            passwordResult += Password.Substring(i, 1);
          }
          else
          {
            ThrowException("Błąd podczas logowania: 'Maska hasła wykracza po znaki hasła'.\r\nSprawdź wpisany login i hasło.");
          }
        }
      }
      else
      {
        passwordResult = Password;
      }

      string E = jO["E"].Value<string>();
      // N and E are the server's Base64 modulus and exponent; the password fragment is encrypted
      // with OAEP SHA-256 and sent Base64Url-encoded.
      RSAParameters RSAParams = RSALib.CreateRSAParametersFromBase64Strings(jO["N"].Value<string>(), E);
      string passwordEncrypted = "";
      using (var rsa = new RSACng())
      {
        rsa.ImportParameters(RSAParams);
        byte[] bytes = Encoding.UTF8.GetBytes(passwordResult);
        passwordEncrypted = TextExt.Base64UrlEncode(rsa.Encrypt(bytes, RSAEncryptionPadding.OaepSHA256));
      }

      jO = JObject.Parse("{\"Password\":\"\"}");
      jO["Password"] = passwordEncrypted;
      // Fn is sent with empty Jsc and Hdim strings next to the password.
      jO["Fn"] = JObject.Parse("{\"Jsc\":\"\",\"Hdim\":\"\"}");

      payload = jO.ToString(Formatting.None);

      req = CreateJsonPOST(GetBaseURL() + "/api/auth/login2");

      try
      {
        // A rejected login2 arrives as a WebException; its body is read via HandleWebException and
        // parsed, and "WrongLoginOrPasswordError" becomes an authorization failure while anything
        // else is rethrown with its original stack. A non-JSON error body fails in JObject.Parse
        // before that check.
        response = DoPOST(req, payload);
        jO = JObject.Parse(response);
      }
      catch (WebException wex)
      {
        HttpStatusCode sc = HttpStatusCode.OK;
        response = HandleWebException(wex, true, out sc);
        jO = JObject.Parse(response);
        if (response.Contains("WrongLoginOrPasswordError"))
        {
          ThrowAuthorizedHasFailed();
        }
        else
        {
          throw;
        }
      }

      // A false Status or a true WymaganeSCA stops logon and includes the whole response in the
      // message.
      if (!jO["Status"].Value<bool>())
      {
        ThrowException("Błąd na etapie logowania - 'login2':\r\nDane:\r\n" + (jO).ToString(Formatting.None));
      }
      if (jO["WymaganeSCA"].Value<bool>())
      {
        ThrowException("Błąd na etapie logowania - wymaga SCA.\r\nDane:\r\n" + (jO).ToString(Formatting.None));
      }

      // When NextStep is "DFP", the JSON literal null is posted to no-dfp and its reply replaces
      // jO, so the SCA check below reads NextStep from that reply.
      if (jO["NextStep"].Value<string>() == "DFP")
      {
        req = CreateJsonPOST(GetBaseURL() + "/api/auth/no-dfp");
        try
        {
          response = DoPOST(req, "null");
        }
        catch (WebException wex)
        {
          HttpStatusCode sc = HttpStatusCode.OK;
          response = HandleWebException(wex, true, out sc);
          ThrowException("Błąd na etapie logowania: 'no-dfp'.\r\n" + wex.Message + "\r\nDane:\r\n" + response);
        }
        jO = JObject.Parse(response);
      }

      if (jO["NextStep"].Value<string>() == "SCA")
      {
        // Starts the SCA challenge for the "logowanie" code; AuthType in the reply chooses how the
        // user confirms.
        req = CreateJsonPOST(GetBaseURL() + "/api/sca/otp");
        response = DoPOST(req, "{\"Code\":\"logowanie\"}");
        jO = JObject.Parse(response);

        string AuthType = jO["AuthType"].Value<string>();
        if (AuthType == "AppMobile")
        {
          string status = "";
          var codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
          codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
          codeRequest.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
          OnAuthenticationCodeRequested(codeRequest);

          if (codeRequest.Cancel)
          {
            // A cancel here is reported as a cancellation, like every other cancel path.
            cancellation = true;
            return;
          }
          // Waits 3 s, then loops: the 2.8-minute (168 s) limit and REJECT/EXPIRED are checked
          // before each 5 s pause and status GET, so a status read in one pass takes effect at the
          // start of the next. Only "OK" ends the loop. Timeout and rejection end logon as a
          // cancellation, not an error, and with 3 s plus 5 s per pass there are at most about 33
          // polls.
          SlowDown(3000);
          DateTime start = DateTime.Now;
          do
          {
            if ((DateTime.Now - start).TotalMinutes > 2.8)
            {
              cancellation = true;
              return;
            }
            if (status == "REJECT" || status == "EXPIRED")
            {
              cancellation = true;
              return;
            }
            SlowDown(5000);
            req = CreateJsonGET(GetBaseURL() + "/api/sca/status");
            response = DoGET(req);
            jO = JObject.Parse(response);
            status = jO["Opis"].Value<string>();
          } while (status != "OK");

          // After the app approves, check-otp is posted with an empty object to finish the
          // challenge.
          req = CreateJsonPOST(GetBaseURL() + "/api/sca/check-otp");
          response = DoPOST(req, "{}");
          jO = JObject.Parse(response);
          if (!jO["Status"].Value<bool>())
          {
            ThrowException("Błąd na etapie logowania - 'check-otp':\r\n" + (jO).ToString(Formatting.None));
          }
        }
        else if (AuthType == "SMS")
        {
          AuthenticationCodeRequestedEA codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
          codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
          codeRequest.AuthCodeValidator = @".{6}";
          codeRequest.CodeNoHint = $"SMS z dn. {DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")}";
          OnAuthenticationCodeRequested(codeRequest);
          if (codeRequest.Cancel)
          {
            cancellation = true;
            return;
          }
          jO = JObject.Parse("{\"Code\":\"\"}");
          // The code typed by the user is sent unchanged as Code.
          jO["Code"] = codeRequest.AuthCode;

          req = CreateJsonPOST(GetBaseURL() + "/api/sca/check-otp");
          response = DoPOST(req, jO.ToString(Formatting.None));
          jO = JObject.Parse(response);
          if (!jO["Status"].Value<bool>())
          {
            ThrowException("Błąd na etapie logowania - 'check-otp':\r\n" + (jO).ToString(Formatting.None));
          }
        }
        else if (AuthType == "PrefixSMS")
        {
          AuthenticationCodeRequestedEA codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
          codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
          codeRequest.AuthCodeValidator = @".{7,}";
          // The user enters both codes joined together, and the joined text is sent unchanged as a
          // single Code.
          codeRequest.CodeNoHint = "Wprowadź łącznie kod UWIERZYTELNIANIA i kod SMS";
          OnAuthenticationCodeRequested(codeRequest);
          if (codeRequest.Cancel)
          {
            cancellation = true;
            return;
          }
          jO = JObject.Parse("{\"Code\":\"\"}");
          jO["Code"] = codeRequest.AuthCode;

          req = CreateJsonPOST(GetBaseURL() + "/api/sca/check-otp");
          response = DoPOST(req, jO.ToString(Formatting.None));
          jO = JObject.Parse(response);
          if (!jO["Status"].Value<bool>())
          {
            ThrowException("Błąd na etapie logowania - 'check-otp':\r\n" + (jO).ToString(Formatting.None));
          }
        }
        else
        {
          // Any other AuthType stops logon and includes the raw otp response.
          ThrowException("Błąd logowania - nieznany typ SCA.\r\nDane:\r\n" + (response).ToString());
        }

        // next-step is called after SCA; its parsed reply is replaced by the access-type reply
        // before it is read.
        req = CreateJsonGET(GetBaseURL() + "/api/auth/next-step");
        response = DoGET(req);
        jO = JObject.Parse(response);
      }

      req = CreateJsonPOST(GetBaseURL() + "/api/auth/access-type");
      response = DoPOST(req, "null");
      jO = JObject.Parse(response);
      // "AkcjePrzedZalogowaniem" means the bank requires actions before access; any other
      // TypUslugi ends logon normally.
      if (jO["TypUslugi"].Value<string>() == "AkcjePrzedZalogowaniem")
      {
        req = CreateJsonPOST(GetBaseURL() + "/api/home-page/wymagane-akcje");
        // Posts an empty body; a true ZmianaHasla means a forced password change, and any other
        // required action stops logon with the response.
        response = DoPOST(req, "");
        jO = JObject.Parse(response);
        if (jO["ZmianaHasla"] != null && jO["ZmianaHasla"].Value<bool>())
        {
          ThrowPasswordChangeRequired();
        }
        else
        {
          ThrowException("Wymagane dodatkowe akcje po zalogowaniu do serwisu banku.\r\nDane:\r\n" + (response).ToString());
        }
      }
    }

    /// <summary>
    /// Wykonanie procesu logowania
    /// </summary>
    /// <param name="cancellation">Informacja czy wystąpiła przerwa w procesie logowania</param>
    private void PerformLogonImplementationOld(out bool cancellation)
    {
      // Steps: StartPage through DK, login form post, DK, password form post, optional DK with
      // DFP/mobile/OTP steps, then Default.aspx, where the menu event arguments used later are
      // captured. Each DK call turns the raw page text into an encrypted '#' reply that
      // DecodeResponseD opens.
      cancellation = false;
      HttpWebRequest req = null;
      string response = "";
      string startPage = "";
      string payload = "";
      JObject jO = null;
      string[] dA = null;
      string hex = "";
      string htmlBody = "";
      string cssLink = "";
      string jsLink = "";

      //Nawiązanie połączenia, ale potrzeba danych z sesji IBSTAT
      startPage = DoGET(GetBaseURL() + "/StartPage.aspx", out response);
      // The raw page text is embedded as p1 of the DK request, and p3 carries fixed platform data.
      payload = "{'p1':'" + startPage + "','p2':'{}','p3':'{\"platform\":\"Windows\",\"platformVersion\":\"10.0.0\"}'}";
      req = CreateJsonPOST(GetBaseURL() + "/WS.asmx/DK");
      startPage = DoPOST(req, payload);

      jO = JObject.Parse(startPage);
      DecodeResponseD(jO, out hex, out htmlBody, out cssLink, out jsLink, out dA);
      // The decoded body is checked for the bank's connection-error and maintenance messages
      // before any form is built.
      if (htmlBody.Contains("Błąd połączenia z Bankiem"))
      {
        ThrowException("Błąd połączenia z Bankiem. Spróbuj ponownie za chwilę.");
      }
      if (htmlBody.Contains("Przepraszamy aktualnie trwa przerwa"))
      {
        ThrowServiceNotAvailable();
      }
      // Part 4 of the DK reply is the name of the input that must receive the login.
      string sLogin = dA[4];
      // The CSS path is the decrypted link without its "css/" prefix; at this step the CSS is used
      // only in the error message.
      string css = DoGET(GetBaseURL() + "/StartPage.aspx/" + cssLink.Replace("css/", ""));
      // Step "1#" (encoded as 1%23) of the StartPage postback, followed by the page's hidden and
      // text fields.
      payload = "__EVENTTARGET=StartPage&__EVENTARGUMENT=1%23&slides=on" + TrackPayloadFieldsWithValue(htmlBody);
      bool loginFound = false;
      // Every text input with a maxlength and a data-* attribute is posted; only the one named by
      // part 4 gets a value and the others are sent empty.
      foreach (Match loginMatch in Regex.Matches(htmlBody, "<input[^<>]+name=\"(?<name>[^\"]+)\" type=\"text\" maxlength=\"[0-9]+\" (?<data>data[^=]+=\\S+)[^<>]+/>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
      {
        string login_Name = loginMatch.Groups["name"].Value;
        string login_Data = loginMatch.Groups["data"].Value;
        if (login_Name == sLogin)
        {
          loginFound = true;
          // The login is 3DES-encrypted with the current key, '=' is written as 'ą', and the
          // result is URL-encoded.
          payload += "&" + login_Name + "=" + UrlEncodeExt(Encrypt(Login, hex).Replace("=", "ą"), ResponseEncoding);
        }
        else
        {
          payload += "&" + login_Name + "=";
        }
      }
      if (!loginFound)
      {
        ThrowException("Wystąpił błąd podczas logowania - brak danych do identyfikatora.\r\nDane:\r\n\r\nCSS:\r\n" + css + "\r\n\r\nHTML:\r\n" + htmlBody + "\r\n\r\nControlId:\r\n" + sLogin);
      }

      req = CreatePOST(GetBaseURL() + "/StartPage.aspx");
      // An empty reply here means the login step produced nothing usable, so logon stops.
      startPage = DoPOST(req, payload, out response);
      if (string.IsNullOrEmpty(startPage))
      {
        ThrowException("Serwer nie zwrócił żadnych danych (etap login).");
      }

      payload = "{'p1':'" + startPage + "','p2':'{}','p3':'{\"platform\":\"Windows\",\"platformVersion\":\"10.0.0\"}'}";
      req = CreateJsonPOST(GetBaseURL() + "/WS.asmx/DK");
      startPage = DoPOST(req, payload);

      jO = JObject.Parse(startPage);
      DecodeResponseD(jO, out hex, out htmlBody, out cssLink, out jsLink, out dA);
      // Part 5 of this reply is the text that password input names contain.
      string pass = dA[5];
      string sRodzaj = dA[6];
      css = DoGET(GetBaseURL() + "/StartPage.aspx/" + cssLink.Replace("css/", ""));
      // Step "2#" of the StartPage postback.
      payload = "__EVENTTARGET=StartPage&__EVENTARGUMENT=2%23&slides=on" + TrackPayloadFieldsWithValue(htmlBody);
      // The CSS containing "table.mask input:not" selects the masked-password form; otherwise the
      // whole password is sent.
      if (css.Contains("table.mask input:not"))
      {//Hasło maskowane
        bool passFound = false;
        // Password inputs whose names lack the part-5 text are sent empty. For the others the rest
        // of the name, after removing that text and leading underscores, is a 1-based position:
        // part "pw" and name "pw_3" give "3", i.e. index 2. A non-numeric rest makes int.Parse
        // throw.
        foreach (Match passMatch in Regex.Matches(htmlBody, "<input[^<>]+type=\"password\"[^<>]+name=\"(?<name>[^\"]+)\"[^<>]+>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
          string pass_Name = passMatch.Groups["name"].Value;
          if (!pass_Name.Contains(pass))
          {
            payload += "&" + pass_Name + "=";
            continue;
          }
          passFound = true;

          string pass_Id = pass_Name.Replace(pass, "").TrimStart('_');
          int sKey = int.Parse(pass_Id) - 1;

          // A position gets a character only when the CSS contains a :not([id$='_N']) rule for it
          // and N fits in the password; every other position is sent empty.
          if (css.Contains(":not([id$='_" + pass_Id + "'])") && sKey < Password.Length)
          {
            // Each character is encrypted on its own and the ciphertext is split: the first
            // character goes under the field's own name, the rest under a field named by the
            // encrypted field name. One character gives 12 Base64 characters, posted as 1 + 11.
            string pass_data = Encrypt(Password[sKey] + "", hex).Replace("=", "ą");
            payload += "&" + pass_Name + "=" + UrlEncodeExt(pass_data.Substring(0, 1), ResponseEncoding);
            payload += "&" + UrlEncodeExt(Encrypt(pass_Name, hex).Replace("=", "ą"), ResponseEncoding) + "=" + UrlEncodeExt(pass_data.Substring(1), ResponseEncoding);
          }
          else
          {
            payload += "&" + pass_Name + "=";
          }
        }
        if (!passFound)
        {
          ThrowException("Wystąpił błąd podczas logowania - brak danych do hasła maskowanego.\r\nDane:\r\n\r\nCSS:\r\n" + css + "\r\n\r\nHTML:\r\n" + htmlBody + "\r\n\r\nControlId:\r\n" + pass);
        }
      }
      else
      {//Hasło Pełne
        bool passFound = false;
        // In this pattern name must come before type="password", the reverse of the masked-form
        // pattern.
        foreach (Match passMatch in Regex.Matches(htmlBody, "<input[^<>]+name=\"(?<name>[^\"]+)\"[^<>]+type=\"password\"[^<>]+>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
          string pass_Name = passMatch.Groups["name"].Value;
          if (!pass_Name.Contains(pass))
          {
            payload += "&" + pass_Name + "=";
            continue;
          }
          passFound = true;
          // The whole password is encrypted once and split the same way as in the masked branch.
          string pass_data = Encrypt(Password, hex).Replace("=", "ą");
          payload += "&" + pass_Name + "=" + UrlEncodeExt(pass_data.Substring(0, 1), ResponseEncoding);
          payload += "&" + UrlEncodeExt(Encrypt(pass_Name, hex).Replace("=", "ą"), ResponseEncoding) + "=" + UrlEncodeExt(pass_data.Substring(1), ResponseEncoding);
        }
        if (!passFound)
        {
          ThrowException("Wystąpił błąd podczas logowania - brak danych do hasła pełnego.\r\nDane:\r\n\r\nCSS:\r\n" + css + "\r\n\r\nHTML:\r\n" + htmlBody + "\r\n\r\nControlId:\r\n" + pass);
        }
      }

      req = CreatePOST(GetBaseURL() + "/StartPage.aspx");
      startPage = DoPOST(req, payload, out response);
      if (string.IsNullOrEmpty(startPage))
      {
        ThrowException("Serwer nie zwrócił żadnych danych (etap hasło).");
      }

      // A reply without __EVENTTARGET is not a form page, so it goes through DK. A decoded body
      // with the invalid-credentials text becomes an authorization failure, and a reply that is
      // not a "d" object stops logon.
      if (!startPage.Contains("__EVENTTARGET"))
      {
        payload = "{'p1':'" + startPage + "','p2':'{}','p3':'{\"platform\":\"Windows\",\"platformVersion\":\"10.0.0\"}'}";
        req = CreateJsonPOST(GetBaseURL() + "/WS.asmx/DK");
        startPage = DoPOST(req, payload);
        if (startPage.StartsWith("{\"d\":"))
        {
          jO = JObject.Parse(startPage);
          DecodeResponseD(jO, out hex, out htmlBody, out cssLink, out jsLink, out dA);
          if (htmlBody.Contains("Podany identyfikator lub hasło są nieprawidłowe."))
          {
            ThrowAuthorizedHasFailed();
          }
        }
        else
        {
          ThrowException("Brak danych (etap login/hasło).\r\nDane:\r\n" + response + "\r\n" + startPage);
        }
      }

      if (startPage.StartsWith("{\"d\":"))
      {//Dodatkowe kroki logowania
        // Any exception inside this block is reported again by one ThrowException call carrying
        // its message and the last responses; the cancellation returns inside leave normally.
        try
        {
          jO = JObject.Parse(startPage);
          DecodeResponseD(jO, out hex, out htmlBody, out cssLink, out jsLink, out dA);
          if (htmlBody.Contains("isDFP"))
          {
            // A DFP prompt is answered by posting the page fields with isDFP=false; a non-form
            // reply goes through DK again.
            payload = TrackPayloadFieldsWithValue(htmlBody) + "&isDFP=false";
            req = CreatePOST(GetBaseURL() + "/StartPage.aspx");
            startPage = DoPOST(req, payload, out response);

            if (!startPage.Contains("__EVENTTARGET"))
            {
              payload = "{'p1':'" + startPage + "','p2':'{}','p3':'{\"platform\":\"Windows\",\"platformVersion\":\"10.0.0\"}'}";
              req = CreateJsonPOST(GetBaseURL() + "/WS.asmx/DK");
              startPage = DoPOST(req, payload);
            }
          }
          if (startPage.StartsWith("{\"d\":"))
          {//Dodatkowe kroki logowania
            jO = JObject.Parse(startPage);
            DecodeResponseD(jO, out hex, out htmlBody, out cssLink, out jsLink, out dA);

            //Zaakceptuj rachunek w aplikacji mobilnej
            if (htmlBody.Contains("Zatwierdź w aplikacji mobilnej"))
            {
              AuthenticationCodeRequestedEA codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
              codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
              codeRequest.CodeNoHint = "Potwierdź logowanie w aplikacji mobilnej";
              OnAuthenticationCodeRequested(codeRequest);

              if (codeRequest.Cancel)
              {
                cancellation = true;
                return;
              }

              // Waits 3 s, then polls GetStatus every 5 s with a 1.8-minute limit. Message "-1" or
              // "-2" is seen at the start of the next pass and ends logon as a cancellation, and
              // only "1" leaves the loop.
              SlowDown(3000);
              DateTime startCheckingStatus = DateTime.Now;
              string messageCheckingStatus = "0";
              JArray arrCheckingStatus = null;
              do
              {
                if ((DateTime.Now - startCheckingStatus).TotalMinutes > 1.8)
                {
                  cancellation = true;
                  return;
                }
                if (messageCheckingStatus == "-1")
                {
                  cancellation = true;
                  return;
                }
                if (messageCheckingStatus == "-2")
                {
                  cancellation = true;
                  return;
                }

                SlowDown(5000);
                req = CreateJsonPOST(GetBaseURL() + "/WS.asmx/GetStatus");
                CreateXMLHttpRequest(req, "", false);
                jO = JObject.Parse(DoPOST(req, ""));
                messageCheckingStatus = jO["d"]["message"].Value<string>();

              } while (messageCheckingStatus != "1");
              //{"d":{"code":1,"message":"0","Dane":["StartPage","ibForm","AuthKrok=true&autoConfirm=1"]}}
              //{"d":{"code":1,"message":"-2","Dane":["StartPage","logInError"]}}
              arrCheckingStatus = jO["d"]["Dane"].Value<JArray>();

              // Dane[1] becomes the event argument and Dane[0] the page path; for the first sample
              // reply above this posts __EVENTARGUMENT=ibForm to /StartPage.
              payload = "__EVENTTARGET=ibForm&__EVENTARGUMENT=" + arrCheckingStatus[1].Value<string>();
              req = CreatePOST(GetBaseURL() + "/" + arrCheckingStatus[0].Value<string>());
              startPage = DoPOST(req, payload, out response);
            }

            // htmlBody is still the body decoded before the mobile step, so the OTP check looks at
            // that same page.
            if (htmlBody.Contains("otpAuthCode") || htmlBody.Contains("otpCode"))
            {//Miesięczny kod uwierzytelniający (OTP)

              // otpAuthCode on the page means both codes are needed; otherwise only the SMS code
              // is asked for.
              bool isFullOTP = htmlBody.Contains("otpAuthCode");

              string otpCode = "";
              string otpAuthCode = "";

              if (isFullOTP)
              {
                AuthenticationCodeRequestedEA codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                codeRequest.AuthCodeValidator = @".{7,}";
                codeRequest.CodeNoHint = "Wprowadź łącznie kod SMS i kod UWIERZYTELNIANIA";
                OnAuthenticationCodeRequested(codeRequest);
                if (codeRequest.Cancel)
                {
                  cancellation = true;
                  return;
                }
                // The first 6 characters are the SMS code and the rest the authentication code,
                // e.g. "123456ABCD" gives "123456" and "ABCD"; fewer than 6 characters makes
                // Substring throw.
                otpCode = codeRequest.AuthCode.Substring(0, 6);
                otpAuthCode = codeRequest.AuthCode.Substring(6);
              }
              else
              {
                AuthenticationCodeRequestedEA codeRequest = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                codeRequest.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                codeRequest.AuthCodeValidator = @"[a-zA-Z0-9]{6}";
                codeRequest.CodeNoHint = "Wprowadź hasło SMS";
                OnAuthenticationCodeRequested(codeRequest);

                if (codeRequest.Cancel)
                {
                  // This cancel is also reported as a cancellation.
                  cancellation = true;
                  return;
                }
                otpCode = codeRequest.AuthCode;
                otpAuthCode = "";
              }

              payload = "__EVENTTARGET=&__EVENTARGUMENT=&slides=on" + TrackPayloadFieldsWithValue(htmlBody);
              // The codes are appended without URL encoding.
              payload += "&otpCode=" + otpCode;
              if (isFullOTP)
              {
                payload += "&otpAuthCode=" + otpAuthCode;
              }

              req = CreatePOST(GetBaseURL() + "/StartPage.aspx");
              startPage = DoPOST(req, payload, out response);
              if (string.IsNullOrEmpty(startPage))
              {
                ThrowException("Serwer nie zwrócił żadnych danych (etap OTP).");
              }
              // After the OTP post the reply must be a form page, otherwise logon stops.
              if (!startPage.Contains("__EVENTTARGET"))
              {
                ThrowException("Błąd logowania do systemu (etap OTP).");
              }
            }
          }
        }
        catch (Exception ex)
        {
          ThrowException("Niezalogowano użytkownika. EX=" + ex.Message + "\r\nDane:\r\n" + response + "\r\n" + startPage);
        }
      }

      // Keeps the page from before Default.aspx for the error message below.
      string wsz = startPage;
      // Posts the last page's fields to Default.aspx to reach the logged-in home page.
      payload = TrackPayloadFieldsWithValue(startPage);
      req = CreatePOST(GetBaseURL() + "/Default.aspx");
      startPage = DoPOST(req, payload, out response);

      //Czy konieczna jest zmiana hasła?
      if (startPage.Contains("Zmiana hasła logowania"))
      {
        // Either the password-change title or the pair of new-password labels means the bank
        // forces a password change before access.
        ThrowPasswordChangeRequired();
      }
      if (startPage.Contains(">Nowe hasło:<") && startPage.Contains(">Powtórz hasło:<"))
      {
        ThrowPasswordChangeRequired();
      }

      // The ">Rachunki<" menu entry is taken as proof that logon succeeded.
      if (!startPage.Contains(">Rachunki<"))
      {
        ThrowException("Niezalogowano użytkownika (Rachunki).\r\nDane:\r\n" + response + "\r\n" + startPage + "\r\nPRE Dane:\r\n" + wsz);
      }

      // Stores the home page's fields in _lastPayloadFields for the later postbacks in
      // ChangeUserProfile and logout.
      TrackPayloadFieldsWithValue(startPage);

      // The __doPostBack arguments of the Wyloguj and Rachunki links are required later, so logon
      // stops if either is missing; the Rachunki link may be labelled either way.
      Match matchWyloguj = Regex.Match(startPage, "doPostBack\\('ibFormClear','(?<event_arg>[^']+)'\\)\"[^<>]*>Wyloguj</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      if (!matchWyloguj.Success)
      {
        ThrowException("Brak wymaganej pozycji w menu (wyloguj).\r\nDane:\r\n" + response + "\r\n" + startPage);
      }
      _linkWylogujEventArg = matchWyloguj.Groups["event_arg"].Value;

      Match matchRachunki = Regex.Match(startPage, "<a [^<>]+doPostBack\\('ibFormClear','(?<event_arg>[^']+)'\\)\"[^<>]*>(Rachunki|Lista rachunków)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      if (!matchRachunki.Success)
      {
        ThrowException("Brak wymaganej pozycji w menu (rachunki).\r\nDane:\r\n" + response + "\r\n" + startPage);
      }
      _linkRachunkiEventArg = matchRachunki.Groups["event_arg"].Value;
      // When the home page has a Komunikaty div, an empty __VIEWSTATEENCRYPTED field is added to
      // every later postback.
      if (startPage.Contains("<div id=\"Komunikaty\">"))
      {
        _lastPayloadFields += "&__VIEWSTATEENCRYPTED=";
      }
    }

    /// <summary>
    /// Zmiana profilu użytkownika
    /// </summary>
    protected override void ChangeUserProfile()
    {
      // Runs only for the form flow and a non-empty UserContext; the API flow does nothing here.
      if (!string.IsNullOrEmpty(UserContext) && !_useNewVersion)
      {
        HttpWebRequest req = null;
        string startPage = "";
        string payload = "";
        string response = "";

        //GET >Rachunki<
        payload = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + _linkRachunkiEventArg + _lastPayloadFields;
        // Opens the accounts page through the stored Rachunki event argument and the stored
        // fields, then refreshes those fields from the reply.
        req = CreatePOST(GetBaseURL() + "/Default.aspx");
        startPage = DoPOST(req, payload, out response);
        TrackPayloadFieldsWithValue(startPage);

        if (startPage.Contains(">Nazwa jednostki<"))
        { //Konieczność zmiany kontekstu na Uwierzytelnienia
          int iPos = startPage.IndexOf(">Nazwa jednostki<");
          if (iPos != -1)
          {
            // Narrows the page to the unit table, from the marker to the next "</table>"; if that
            // tag is missing, IndexOf returns -1 and Substring throws.
            startPage = startPage.Substring(iPos, startPage.IndexOf("</table>", iPos) - iPos);
            Match matchEt = null;
            // UserContext is regex-escaped and must appear in a link's text followed by a
            // "Wybierz" cell; that link's target and argument are posted.
            matchEt = Regex.Match(startPage, "<a [^<>]+doPostBack\\('(?<event_target>[^']+)','(?<event_arg>[^']+)'\\);\">[^<>]*" + Regex.Escape(UserContext) +
              "[^<>]*</a></td><td class=\"Sterowanie\"><a [^<>]+>Wybierz</a>",
              RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (matchEt.Success)
            {
              string et = matchEt.Groups["event_target"].Value;
              string ea = matchEt.Groups["event_arg"].Value;
              payload = "__EVENTTARGET=" + UrlEncodeExt(et) + "&__EVENTARGUMENT=" + UrlEncodeExt(ea) + _lastPayloadFields;
              req = CreatePOST(GetBaseURL() + "/Default.aspx");
              startPage = DoPOST(req, payload, out response);
              // An ibFormRedirect page is followed by posting its own fields once more.
              if (startPage.Contains("ibFormRedirect"))
              {
                payload = TrackPayloadFieldsWithValue(startPage);
                req = CreatePOST(GetBaseURL() + "/Default.aspx");
                startPage = DoPOST(req, payload, out response);
              }
              TrackPayloadFieldsWithValue(startPage);
              // After switching, the unit table must show again, otherwise the switch counts as
              // failed.
              if (!startPage.Contains(">Nazwa jednostki<"))
              {
                ThrowException("Nie udana próba zmiany kontekstu.\r\n" + response + "\r\nDane:\r\n" + startPage);
                return;
              }
            }
            else
            {
              // With no matching link, no error is raised when the HTML-decoded table contains
              // UserContext without surrounding quotes, and no switch is posted.
              if (!HtmlDecodeExt(startPage).Contains(UserContext.Trim('"')))
              {
                ThrowException("Podany kontekst użytkownika '" + UserContext + "' nie został odnaleziony.\r\nDane:\r\n" + startPage);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Metoda umożliwia wykonanie dowolnej implementacji wylogowania.
    /// </summary>
    protected override void PerformLogoutImplementation()
    {
      if (_useNewVersion)
      {
        // The API flow logs out with Key "Manual" on the logout endpoint.
        HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/api/auth/logout");
        DoPOST(req, "{\"Key\":\"Manual\"}");
      }
      else
      {
        //GET >Wyloguj<
        string payload = "__EVENTTARGET=ibFormClear&__EVENTARGUMENT=" + _linkWylogujEventArg + _lastPayloadFields;
        // The form flow posts the Wyloguj event argument with the stored fields, both captured at
        // logon; if logon never reached the menu, the argument is empty.
        DoPOST(GetBaseURL() + "/Default.aspx", payload);
      }
    }

    #endregion Protected Methods ----------------------------------------------  
  }
}
