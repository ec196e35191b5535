/*
 * Manages a login session with a remote service: it holds the current credentials, per-account
 * authentication data and a connection status, and reports changes through events.
 * InvokeActionAsync runs each requested action on a background STA thread. InvokeAction, on that
 * thread, marks the manager as waiting and then takes a static lock, so only one action body runs
 * at a time across every instance. Inside the lock it loads the stored credentials for the
 * action's account and calls PerformRefreshImplementation. Logging on goes from
 * OpenNewSessionIfNeeded through Logon, which may raise AuthenticationRequested for credentials,
 * to PerformLogonImplementation. Provider configuration, with per-account settings laid over it,
 * sets request latency and the OTP exchange URL.
 */
namespace dorvaRel.SessionManager
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Net;
  using System.Text;
  using System.Threading;
  using System.Web;
  using dorvaRel.Base;
  using dorvaRel.SessionManager.Actions;
  using dorvaRel.SessionManager.Base;
  using dorvaRel.SessionManager.Events;
  using dorvaRel.SessionManager.Events.Classes;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using IAccount;

  public partial class SessionManagerBase : WebRequestBase
  {
    /// <summary>
    /// Static, so it is shared by all instances: whichever InvokeAction holds it blocks every other
    /// action in the process until it finishes.
    /// </summary>
    private static readonly object _oneActiveTaskGuard = new object();
    /// <summary>
    /// Static count of InvokeAction calls that have started and not yet finished, including those
    /// still waiting for the guard; it is passed to TaskStarted and TaskFinished.
    /// </summary>
    private static int tasksCounter = 0;

    /// <summary>
    /// The formats are built with useUserOverride false, so the user's regional settings cannot
    /// change the decimal and group separators.
    /// </summary>
    protected static readonly NumberFormatInfo nfPL = new CultureInfo("pl-PL", false).NumberFormat;
    protected static readonly NumberFormatInfo nfUS = new CultureInfo("en-US", false).NumberFormat;

    protected bool _noToken = false;

    protected bool _authorized;
    public const int MAX_CANCELED_AUTH_ATTEMPTS = 3;

    protected ConnectionStatusEnum _connectionStatus = ConnectionStatusEnum.csDisconnected;
    /// <summary>
    /// Status saved when the manager enters csOnWait; RevertToNonWaitingStatus restores it.
    /// </summary>
    protected ConnectionStatusEnum _beforeWaitConnectionStatus = ConnectionStatusEnum.csDisconnected;
    /// <summary>
    /// Set by OnExceptionOccurred and cleared at the start of Logon, so OpenNewSessionIfNeeded sees
    /// only exceptions reported during the latest logon.
    /// </summary>
    protected bool _criticalExceptionOccured = false;
    // Status połączenia może zostać zmieniony w wyniku oczekiwania.
    // Ustawia się wraz z tą kontrolką aby uniemnożliwić zmianę statusu z oczekiwania
    // wraz z przybyciem wyjątku.
    private bool _connectionStatusLockedForWait = false;

    private const int MAX_SESSION_REESTABLISH_ATTEMPTS = 3;
    /// <summary>
    /// Reset to 0 at the start of each InvokeAction and raised by every call to
    /// IsSessionBrokenAndNeedReEstablish, so one action can rebuild its session at most twice.
    /// </summary>
    protected int _sessionReEstablishAttempts = 0;

    private const int MONITOR_MIN_INTERVAL_IN_MIN = 5;
    /// <summary>
    /// Set from args.Account in InvokeAction; it selects the stored credentials, the per-account
    /// configuration overrides and the self-managed throttle key.
    /// </summary>
    protected IAccount _accountForCurrentAction = null;

    protected readonly object _connectionStatusLock = new object();

    /// <summary>
    /// Set when PerformLogonImplementation throws AuthorizedHasFailedException and cleared at the
    /// start of Logon; IsSessionBrokenAndNeedReEstablish uses it to choose its error message.
    /// </summary>
    protected bool _authorizedHasFailed = false;

    protected string _login = "";
    protected string _password = "";
    protected string _token = "";
    protected string _userContext = "";

    /// <summary>
    /// Maps "AccountId-actionKey" to the last time that action started in self-managed mode; it is
    /// replaced with an empty map after a reported exception or a failed authorization, so a failed
    /// action is not throttled.
    /// </summary>
    private Dictionary<string, DateTime> _lastCheckedDictForCurrentAction = new Dictionary<string, DateTime>();

    /// <summary>
    /// Credentials keyed by AccountId; InvokeAction copies an account's entry into the current
    /// login fields before the action runs.
    /// </summary>
    protected Dictionary<int, AuthenticationData> _accountsAuthorizationData = new Dictionary<int, AuthenticationData>();

    /// <summary>
    /// ISO-8859-2 for both directions; the constructor reads them through the virtual properties,
    /// so a subclass can replace either one.
    /// </summary>
    private readonly Encoding sessionManagerEncoding = Encoding.GetEncoding("iso-8859-2");
    private readonly Encoding sessionManagerEncodingResponse = Encoding.GetEncoding("iso-8859-2");

    private Random _random = new Random();
    /// <summary>
    /// Unix epoch in UTC, the base of every GetEpochDate conversion.
    /// </summary>
    private DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public SessionManagerBase()
    {
      // The properties are virtual, so a derived class's override is already used here, before the
      // derived constructor runs.
      this.RequestEncoding = this.SessionManagerEncoding;
      this.ResponseEncoding = this.SessionManagerEncodingResponse;
    }
    // Obsługa parametrów konfigurowalnych opóźnienia żądań.
    protected bool DoRequestLatencyCustomSettingsHandler()
		{
      // Returns true only if a latency setting was applied, which tells DoRequestLatency to skip
      // the base delay. "RequestLatency" is checked first, so if both keys exist,
      // "RequestLatencyRandom" is ignored.
      var smCnf = GetSessionManagerProviderConfiguration();
      if(smCnf != null)
			{
        // szybkość
        if (smCnf["RequestLatency"] != null)
        {
					// A fixed delay is passed as both bounds, e.g. 500 gives SlowDownRandom(500,
					// 500).
					var delay = smCnf["RequestLatency"].Value<int>();
					SlowDownRandom(delay, delay);
          return true;
        }
        // szybkość random
        if (smCnf["RequestLatencyRandom"] != null)
        {
					// The value is expected as "min-max": "200-800" gives SlowDownRandom(200,
					// 800). A missing null value becomes "", which makes int.Parse throw.
					var delayRandom = smCnf["RequestLatencyRandom"].Value<string>() ?? "";
					//Handle parameter
					SlowDownRandom(int.Parse(delayRandom.Split(new char[] { '-' })[0]), int.Parse(delayRandom.Split(new char[] { '-' })[1]));
          return true;
        }


      }
      return false;
		}
    //delegata do opóźniania
    protected override void DoRequestLatency()
		{
      //Jeżeli nie wystąpiła obsługa parametrów do custom handling
      if (!DoRequestLatencyCustomSettingsHandler()) base.DoRequestLatency();
    }

    /// <summary>
    /// The provider key is the numeric value of BankInstitution as a string. The current action's
    /// account, if there is one, adds its overrides.
    /// </summary>
    public JObject GetSessionManagerProviderConfiguration()
    {
      string providerId = ((int)this.BankInstitution).ToString();
      int? accountId = null;
      if(_accountForCurrentAction != null)
      {
        accountId = _accountForCurrentAction.AccountId;
      }
      return GetSessionManagerProviderConfiguration(providerId, accountId);
    }

    /// <summary>
    /// When the shared Instance exists, empty "Providers" and provider sections are added to it if
    /// they are missing. When Instance is null, a new object is used and the result is an empty
    /// JObject.
    /// </summary>
    public static JObject GetSessionManagerProviderConfiguration(string providerId, int? accountId)
    {
      var JO = SessionManagerConfigurationService.Instance;
      //Jeżeli obiekt nie jest stworzony - stwórz.
      //To finalnie zwróci jsonObject ("{ }")
			if (JO == null) JO = new JObject();
      //Jeżeli plik konfiguracyjny nie ma sekcji Providers - stwórz
			if (JO["Providers"] == null) JO["Providers"] = new JObject();
      //Jeżeli w konfiguracji nie ma właściwego Providera to stwórz.
      if (JO["Providers"][providerId] == null) JO["Providers"][providerId] = new JObject();
      //Pobierz uniwersalne
      JObject smrc = JO["Providers"][providerId].Value<JObject>();
      // The clone keeps the account overrides below from writing into the shared configuration
      // that other accounts read.
      smrc = (JObject)smrc.DeepClone();
      if (accountId.HasValue)
      {
        OverrideSessionManagerProviderConfigurationWithAccountSettings(smrc, (int)accountId);
      }
      return smrc;
    }

    /// <summary>
    /// Parses the account's setting string and writes each entry into jO in place. A leading '|' or
    /// '&amp;' picks that separator, otherwise ';' is used. For example, "|RequestLatency=500|Flag"
    /// sets RequestLatency to the string "500" and Flag to "true". Each entry is split only at its
    /// first '=', so a value may itself contain '='.
    /// </summary>
    private static JObject OverrideSessionManagerProviderConfigurationWithAccountSettings(JObject jO, int accountId)
    {
      string tokenFromAccountSettings = "";
      //Jeżeli jest account:
      if (SessionManagerConfigurationService.AccountsProviderSettings.TryGetValue(accountId.ToString(), out tokenFromAccountSettings))
      {
        if (!String.IsNullOrEmpty(tokenFromAccountSettings))
        {
          char separator = ';';
          if (tokenFromAccountSettings.StartsWith("|"))
          {
            separator = '|';
          }
          else if (tokenFromAccountSettings.StartsWith("&"))
          {
            separator = '&';
          }
          foreach (string prop in tokenFromAccountSettings.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries))
          {
            string[] keyValuePair = prop.Split(new[] { '=' }, 2);
            jO[keyValuePair[0].Trim()] = keyValuePair.Length > 1 ? keyValuePair[1].Trim() : "true";
          }
        }
      }
      return jO;
    }

    /// <summary>
    /// When true, PerformDelegatedAction skips an action that ran for the same account within the
    /// last three minutes.
    /// </summary>
    public bool SelfManaged { get; set; }

    //ProviderInfo
    public virtual BankInstitutions BankInstitution
    {
      get
      {
        return BankInstitutions.biUnknown;
      }
    }
    public virtual String ProviderFriendlyName
    {
      get
      {
        return "SessionManagerProviderBase";
      }
    }
    
    public String Login
    {
      get
      {
        return _login;
      }
    }

    public String Password
    {
      get
      {
        return _password;
      }
    }

    public String Token
    {
      get
      {
        return _token;
      }
    }

    public bool NoToken
    {
      get
      {
        return _noToken;
      }
      set
      {
        _noToken = value;
      }
    }

    public String UserContext
    {
      get
      {
        return _userContext;
      }
      set
      {
        _userContext = value;
      }
    }
    
    /// <summary>
    /// Ignores _authorized: it is true only while both login and password are non-empty. Setting
    /// false clears both, so the getter turns false; setting true leaves the getter unchanged.
    /// </summary>
    public virtual Boolean Authorized
    {
      get
      {
        if (!string.IsNullOrEmpty(_login) && !string.IsNullOrEmpty(_password))
          return true;
        else
          return false;
      }
      set
      {
        if (!value)
        {
          _login = "";
          _password = "";
        }
        _authorized = value;
      }
    }

    public int AuthCodeReqAutoCancelledCounter { get; set; }

    /// <summary>
    /// Changes only the current fields; the per-account entries in _accountsAuthorizationData stay
    /// as they are.
    /// </summary>
    public void ChangeUser(string login, string password, string token, bool noToken, string userContext)
    {
      _login = login;
      _password = password;
      _token = token;
      _noToken = noToken;
      _userContext = userContext;
    }

	#region Events

	public event AuthenticationRequestedEH AuthenticationRequested;

	protected virtual void OnAuthenticationRequested(AuthenticationRequestedEA e)
	{
	  AuthenticationRequested?.Invoke(this, e);
	}

	public event AuthenticationCodeRequestedEH AuthenticationCodeRequested;

	protected virtual void OnAuthenticationCodeRequested(AuthenticationCodeRequestedEA e)
	{
	  // Copies OTPExchangeURL from the configuration into the event args before handlers run; if
	  // the key is absent, e keeps its own value.
	  JObject jOCfg = GetSessionManagerProviderConfiguration();
	  
	  if(jOCfg != null && jOCfg["OTPExchangeURL"] != null)
	  {
		var value = jOCfg["OTPExchangeURL"].Value<String>() ?? "";
		e.OTPExchangeURL = value;
	  }

	  AuthenticationCodeRequested?.Invoke(this, e);
	}

	public event TokenRefreshedEH TokenRefreshed;

	protected virtual void OnTokenRefreshed(TokenRefreshedEA e)
	{
	  TokenRefreshed?.Invoke(this, e);
	}

	public event ConnectionStatusChangedEH ConnectionStatusChanged;

	/// <summary>
	/// Raises the event with the current status without changing it, unlike the overload that takes
	/// a status.
	/// </summary>
	protected virtual void OnConnectionStatusChanged()
	{
	  ConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangedEventArgs(ConnectionStatus));
	}
	#endregion

	/// <summary>
	/// Restores the saved status only if the manager is still csOnWait, but raises the event either
	/// way.
	/// </summary>
	private void RevertToNonWaitingStatus()
    {
      lock (_connectionStatusLock)
      {
        if (_connectionStatus == ConnectionStatusEnum.csOnWait)
          _connectionStatus = _beforeWaitConnectionStatus;
      }
      OnConnectionStatusChanged();
    }

    /// <summary>
    /// Rules for a requested status: a csOnWait request is dropped while the wait flag is set or
    /// while already waiting. Otherwise the current status is saved first. For example, from
    /// csConnected, csOnWait saves csConnected; a second csOnWait is ignored;
    /// RevertToNonWaitingStatus returns to csConnected. A dropped request raises no event.
    /// </summary>
    protected virtual void OnConnectionStatusChanged(ConnectionStatusEnum cs)
    {
      // Zmiana na oczekiwanie nie jest przyjmowana, gdy SessionManager
      // jest już w trybie oczekiwania lub status został zablokowany.
      lock (_connectionStatusLock)
      {
        // Nie przyjmujemy zmiany statusu na oczekiwanie gdy status został zablokowany przez
        // inny wątek dla określonego procesu.
        if (cs == ConnectionStatusEnum.csOnWait && _connectionStatusLockedForWait)
          return;

        // Nie przyjmujemy zmiany statusu na oczekiwanie, gdy jesteśmy już w trybie oczekiwania.
        if (cs == ConnectionStatusEnum.csOnWait && _connectionStatus == ConnectionStatusEnum.csOnWait)
          return;

        // Przyjmujemy zmianę statusu do oczekiwania gdy poprzednio nie było to odnotowane.
        if (cs == ConnectionStatusEnum.csOnWait && _connectionStatus != ConnectionStatusEnum.csOnWait)
          _beforeWaitConnectionStatus = _connectionStatus;

        _connectionStatus = cs;
      }

      // Dropping the cookies on disconnect makes the next logon start without the old session's
      // cookies.
      if (cs == ConnectionStatusEnum.csDisconnected)
      {
        // Resetuje wszystkie przechowywane cookies.
        lock (_cc)
        {
          _cc = new CookieCollection();
        }
      }

      this.ConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangedEventArgs(this.ConnectionStatus));
    }

    /// <summary>
    /// The setter changes the status without the wait rules, without clearing cookies and without
    /// raising an event; PerformLogon and PerformLogout raise the event afterwards in their finally
    /// blocks.
    /// </summary>
    public ConnectionStatusEnum ConnectionStatus
    {
      get
      {
        lock (_connectionStatusLock)
        {
          return _connectionStatus;
        }
      }
      set
      {
        lock (_connectionStatusLock)
        {
          _connectionStatus = value;
        }
      }
    }
    #region ExceptionOccurred
    public event ExceptionOccurredEH ExceptionOccurred;

    /// <summary>
    /// Sets the critical flag and clears the self-managed throttle. A missing, "ISessionManager" or
    /// "System" source becomes the provider's friendly name. For a WebException it stores the
    /// current URI under "WebExceptionURI", replacing any earlier value.
    /// </summary>
    protected virtual void OnExceptionOccurred(ExceptionOccurredEventArgs e)
    {
      _criticalExceptionOccured = true;
      _lastCheckedDictForCurrentAction = new Dictionary<string, DateTime>();
      SessionManagerProviderBase tmpP = (this as SessionManagerProviderBase);
      if (String.IsNullOrEmpty(e.Exception.Source) || e.Exception.Source == "ISessionManager" || e.Exception.Source == "System")
        e.Exception.Source = tmpP.ProviderFriendlyName;

      if (e.Exception is WebException)
      {
        if (!(e.Exception as WebException).Data.Contains("WebExceptionURI"))
          (e.Exception as WebException).Data.Add("WebExceptionURI", tmpP._currentUri);
        else
          (e.Exception as WebException).Data["WebExceptionURI"] = tmpP._currentUri;
      }
      this.ExceptionOccurred?.Invoke(this, e);
    }
	#endregion
	#region StatusChanged
	public event StatusChangedEH StatusChanged;

    protected virtual void OnStatusChanged(StatusChangedEventArgs e)
    {
      StatusChanged?.Invoke(this, e);
    }
	#endregion
	#region TaskMethods
    public event TaskStartedEH TaskStarted;

    protected virtual void OnTaskStarted(TaskStartedEA e)
    {
      TaskStarted?.Invoke(this, e);
    }

    public event TaskFinishedEH TaskFinished;

    protected virtual void OnTaskFinished(TaskFinishedEA e)
    {
      TaskFinished?.Invoke(this, e);
    }
    #endregion
    /// <summary>
    /// Each call counts one attempt. On the first two calls, a response without testValue clears
    /// the authorized status, sets csDisconnected and returns true so the caller can log on again.
    /// On the third or later call, a missing testValue throws instead. The message says either that
    /// the failed-login limit was exceeded or that opening a new session failed, depending on
    /// _authorizedHasFailed.
    /// </summary>
    protected virtual bool IsSessionBrokenAndNeedReEstablish(string htmlString, string testValue, string movedTo = "")
    {
      SessionManagerProviderBase tmpSM_Base = (this as SessionManagerProviderBase);
      _sessionReEstablishAttempts++;

      if (_sessionReEstablishAttempts >= MAX_SESSION_REESTABLISH_ATTEMPTS && !htmlString.Contains(testValue))
      {
        if (_authorizedHasFailed) throw new Exception(tmpSM_Base.ProviderFriendlyName + ": Przekroczono limit błędnych logowań.\r\n\r\n---\r\n"
                                  + "Logowanie poprawne: " + (_authorizedHasFailed ? "nie" : "tak") + "\r\n"
                                  + "Przekierowanie: " + movedTo + "\r\n"
                                  + "Odpowiedź z serwera: " + htmlString.Trim());
        else throw new Exception(tmpSM_Base.ProviderFriendlyName + ": Otwarcie nowej sesji użytkownika zakończone niepowodzeniem.\r\n\r\n---\r\n"
                                    + "Logowanie poprawne: " + (_authorizedHasFailed ? "nie" : "tak") + "\r\n"
                                    + "Przekierowanie: " + movedTo + "\r\n"
                                    + "Odpowiedź z serwera: " + htmlString.Trim());
      }

      if (string.IsNullOrEmpty(htmlString) || !htmlString.Contains(testValue))
      {
        this.AuthorizedStatusClearance();
        this.OnConnectionStatusChanged(ConnectionStatusEnum.csDisconnected);
        return true;
      }
      return false;
    }
    /// <summary>
    /// Hook called before every delegated action; it does nothing here.
    /// </summary>
    protected virtual void ChangeUserProfile()
    {
    }
    protected virtual void PerformDelegatedAction(DelegateParamsBase args, string refreshResponseString)
    {
      PerformDelegatedAction(args, refreshResponseString, false);
    }
    /// <summary>
    /// Picks the action from the runtime type of args. An unrecognized type only sets csConnected.
    /// In self-managed mode the timestamp is written before the action runs. For example, account 7
    /// history at 10:00 runs, at 10:02 it is skipped with csConnected, and at 10:04 it runs and is
    /// stamped again.
    /// </summary>
    protected virtual void PerformDelegatedAction(DelegateParamsBase args, string refreshResponseString, bool collectAccountTags)
    {
      SessionManagerProviderBase tmpSM_Base = (this as SessionManagerProviderBase);
      string actionKey = "";
      if (args is GetAccountDetailsDelegateParams) actionKey = "GetAccountDetails";
      else if (args is GetAccountHistoryDelegateParams) actionKey = "GetAccountHistory";
      else if (args is ImportOrdersDelegateParams) actionKey = "ImportOrders";

      #region self managed mode
      
      if (SelfManaged)
      {
        if (_accountForCurrentAction != null)
        {
          String checkKey = string.Format("{0}-{1}", _accountForCurrentAction.AccountId, actionKey);

          if (_lastCheckedDictForCurrentAction.ContainsKey(checkKey))
          {
            if (DateTime.Now.Subtract(_lastCheckedDictForCurrentAction[checkKey]).TotalMinutes < 3)
            {
              OnConnectionStatusChanged(ConnectionStatusEnum.csConnected);
              return;
            }
          }
          _lastCheckedDictForCurrentAction[checkKey] = DateTime.Now;
        }
      }
      #endregion

      ChangeUserProfile();

      #region switch
      if (actionKey == "GetAccountDetails")
        tmpSM_Base.PerformGetAccountDetails((GetAccountDetailsDelegateParams)args, refreshResponseString, false);
      else
      if (actionKey == "GetAccountHistory")
      {
        // With collectAccountTags, the account details are fetched first with the last argument
        // true, and then the history is fetched.
        if (collectAccountTags)
          tmpSM_Base.PerformGetAccountDetails(((GetAccountHistoryDelegateParams)args).Account, refreshResponseString, true);

        tmpSM_Base.PerformGetAccountHistory((GetAccountHistoryDelegateParams)args);
      }
      else
      if (actionKey == "ImportOrders") tmpSM_Base.PerformImportOrders((ImportOrdersDelegateParams)args);
      else
        OnConnectionStatusChanged(ConnectionStatusEnum.csConnected);
      #endregion
    }
    /// <summary>
    /// Background, so the thread does not keep the process alive; it is named after the params
    /// type, e.g. "ImportOrdersDelegateParams".
    /// </summary>
    protected void InvokeActionAsync(DelegateParamsBase args)
    {
      Thread thr = new Thread(InvokeAction);
      thr.Name = args.GetType().Name;
      thr.IsBackground = true;
      thr.SetApartmentState(ApartmentState.STA);

      thr.Start(args);
    }

    public IAccount AccountForCurrentAction
    {
      get
      {
        return _accountForCurrentAction;
      }
    }


    /// <summary>
    /// With fromDB true, an existing entry is never overwritten; otherwise the entry is created if
    /// needed and its five fields are replaced, keeping the same entry object.
    /// </summary>
    public void SetAccountAuthorizationData(IAccount account, AuthenticationData authenticationData, bool fromDB = false)
    {
      if (_accountsAuthorizationData.ContainsKey(account.AccountId) & fromDB)
      {
        return;
      }
      if (!_accountsAuthorizationData.ContainsKey(account.AccountId))
      {
        _accountsAuthorizationData[account.AccountId] = new AuthenticationData();
      }
      _accountsAuthorizationData[account.AccountId].UserLogin = authenticationData.UserLogin;
      _accountsAuthorizationData[account.AccountId].UserPassword = authenticationData.UserPassword;
      _accountsAuthorizationData[account.AccountId].Token = authenticationData.Token;
      _accountsAuthorizationData[account.AccountId].NoToken = authenticationData.NoToken;
      _accountsAuthorizationData[account.AccountId].UserContext = authenticationData.UserContext;
    }

    /// <summary>
    /// On a hit it returns the stored entry itself, so a caller's changes alter the stored data. On
    /// a miss it returns a new object built from the current credentials, and returns false.
    /// </summary>
    public bool GetAccountAuthorizationData(IAccount account, out AuthenticationData authenticationData)
    {
      if (_accountsAuthorizationData.ContainsKey(account.AccountId))
      {
        authenticationData = _accountsAuthorizationData[account.AccountId];
        return true;
      }
      else
      {
        authenticationData = new AuthenticationData();
        authenticationData.UserLogin = Login;
        authenticationData.UserPassword = Password;
        authenticationData.Token = Token;
        authenticationData.NoToken = NoToken;
        authenticationData.UserContext = UserContext;
        return false;
      }
    }

    /// <summary>
    /// Clears the stored token as well, so the next InvokeAction for this account cannot restore
    /// the old token through ChangeUser.
    /// </summary>
    protected void ClearAccountAuthorizationDataToken()
    {
      _token = "";
      if (_accountForCurrentAction != null && _accountsAuthorizationData.ContainsKey(_accountForCurrentAction.AccountId))
      {
        _accountsAuthorizationData[_accountForCurrentAction.AccountId].Token = "";
      }
    }

    /// <summary>
    /// Thread entry point for InvokeActionAsync. csOnWait is raised before waiting for the guard,
    /// so a queued task shows as waiting. Inside the guard the wait flag stops other queued tasks
    /// from switching the status back to waiting. An AccountId of -1 keeps the current credentials.
    /// A ThreadAbortException is swallowed silently; any other exception sets csDisconnected and
    /// raises ExceptionOccurred. The counter is decremented on every path.
    /// </summary>
    protected void InvokeAction(object delegateParams)
    {
      Interlocked.Increment(ref tasksCounter);
      OnTaskStarted(new TaskStartedEA(tasksCounter));
      _sessionReEstablishAttempts = 0;
      try
      {
        OnConnectionStatusChanged(ConnectionStatusEnum.csOnWait);

        lock (_oneActiveTaskGuard)
        {
          try
          {
            _connectionStatusLockedForWait = true;
            RevertToNonWaitingStatus();
            DelegateParamsBase args = (DelegateParamsBase)delegateParams;
            _accountForCurrentAction = args.Account;
            if (_accountForCurrentAction != null && _accountForCurrentAction.AccountId != -1 && _accountsAuthorizationData.ContainsKey(_accountForCurrentAction.AccountId))
            {
              AuthenticationData authenticationData = _accountsAuthorizationData[_accountForCurrentAction.AccountId];
              ChangeUser(authenticationData.UserLogin, authenticationData.UserPassword, authenticationData.Token, authenticationData.NoToken, authenticationData.UserContext);

            }
            PerformRefreshImplementation(args);
          }
          finally
          {
            _connectionStatusLockedForWait = false;
          }
        }
      }
      catch (System.Threading.ThreadAbortException)
      {
      }
      catch (Exception e)
      {
        OnConnectionStatusChanged(ConnectionStatusEnum.csDisconnected);
        OnExceptionOccurred(new ExceptionOccurredEventArgs(e));
      }
      Interlocked.Decrement(ref tasksCounter);
      OnTaskFinished(new TaskFinishedEA(tasksCounter));
    }

    /// <summary>
    /// Handlers get the current credentials and may replace them. The returned values are copied
    /// back even when the request is cancelled; the method returns false only when Cancel is true.
    /// </summary>
    private bool ReCallLogonForm()
    {
      AuthenticationData authenticationData = new AuthenticationData(Login, Password, Token, NoToken, UserContext);
      AuthenticationRequestedEA e1 = new AuthenticationRequestedEA(_accountForCurrentAction, authenticationData, false);

      OnAuthenticationRequested(e1);

      _login = e1.AuthenticationData.UserLogin;
      _password = e1.AuthenticationData.UserPassword; ;
      _token = e1.AuthenticationData.Token;
      _noToken = e1.AuthenticationData.NoToken;
      _userContext = e1.AuthenticationData.UserContext;

      return e1.Cancel != true;
    }

    /// <summary>
    /// Clears login and password so the next Logon asks for credentials again, and clears the
    /// throttle. PerformLogon catches the exception.
    /// </summary>
    protected void ThrowAuthorizedHasFailed()
		{
      // Usunięcie loginu i hasła po błędnym logowaniu.
      Authorized = false;
      _lastCheckedDictForCurrentAction = new Dictionary<string, DateTime>();
      throw new AuthorizedHasFailedException();
		}

    /// <summary>
    /// Resets both failure flags first. Authorization is checked again after the prompt because a
    /// handler can return empty credentials without cancelling; that also ends as a cancellation.
    /// </summary>
    private void Logon(out bool cancellation)
    {
      _authorizedHasFailed = false;
      _criticalExceptionOccured = false;
      cancellation = false;

      // Przy braku danych logowania wywołuje okno logowania.
      if (!Authorized)
      {
        if (!ReCallLogonForm())
        {
          cancellation = true;
          return;
        }
      }

      // Dodatkowo sprawdza ponownie autoryzację.
      if (!Authorized)
      {
        cancellation = true;
        return;
      }

      // Zeruje wszystkie cookies i wywołuje logowanie.
      lock (_cc)
      {
        _cc = new CookieCollection();
      }

      PerformLogon(out cancellation);
    }

    /// <summary>
    /// AuthorizedHasFailedException only sets the flag and csDisconnected without raising
    /// ExceptionOccurred. Other exceptions are reported, which sets the critical flag. In both
    /// cases cancellation stays false.
    /// </summary>
    private void PerformLogon(out bool cancellation)
    {
      cancellation = false;
      try
      {
        this.OnConnectionStatusChanged(ConnectionStatusEnum.csConnecting);
        this.PerformLogonImplementation(out cancellation);
        if (!cancellation)
          this.ConnectionStatus = ConnectionStatusEnum.csConnected;
        else
          this.ConnectionStatus = ConnectionStatusEnum.csDisconnected;
      }
      catch (System.Threading.ThreadAbortException)
      {
      }
      catch (AuthorizedHasFailedException)
      {
        this._authorizedHasFailed = true;
        this.ConnectionStatus = ConnectionStatusEnum.csDisconnected;
      }
      catch (Exception e)
      {
        this.ConnectionStatus = ConnectionStatusEnum.csDisconnected;
        OnExceptionOccurred(new ExceptionOccurredEventArgs(e));
      }
      finally
      {
        this.OnConnectionStatusChanged();
      }
    }

    /// <summary>
    /// csDisconnecting is raised on the caller's thread before the logout thread starts, and
    /// PerformLogout raises it once more.
    /// </summary>
    public void Logout()
    {
      Thread thr = new Thread(PerformLogout);
      thr.Name = "Logout Thread";
      thr.IsBackground = true;
      thr.SetApartmentState(ApartmentState.STA);

      this.OnConnectionStatusChanged(ConnectionStatusEnum.csDisconnecting);
      thr.Start();
    }

    public virtual Encoding SessionManagerEncoding
    {
      get { return sessionManagerEncoding; }
    }

    public virtual Encoding SessionManagerEncodingResponse
    {
      get { return sessionManagerEncodingResponse; }
    }

    /// <summary>
    /// Whatever happens, it ends with csDisconnected, then calls AuthorizedStatusClearance and
    /// raises the final status event.
    /// </summary>
    private void PerformLogout()
    {
      try
      {
        this.OnConnectionStatusChanged(ConnectionStatusEnum.csDisconnecting);
        this.PerformLogoutImplementation();
        this.ConnectionStatus = ConnectionStatusEnum.csDisconnected;
      }
      catch (Exception e)
      {
        this.ConnectionStatus = ConnectionStatusEnum.csDisconnected;
        this.OnExceptionOccurred(new ExceptionOccurredEventArgs(e));
      }
      finally
      {
        this.AuthorizedStatusClearance();
        this.OnConnectionStatusChanged();
      }
    }

    protected virtual void ClearSessionToken()
    {
    }

    /// <summary>
    /// Logs on only from csDisconnected; any other status returns true at once. It returns false if
    /// the logon was cancelled or reported an exception.
    /// </summary>
    protected virtual bool OpenNewSessionIfNeeded()
    {
      if (this.ConnectionStatus == ConnectionStatusEnum.csDisconnected)
      {
        bool cancellation = false;
        this.Logon(out cancellation);
        if (cancellation)
          return false;
        if (this._criticalExceptionOccured)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Hook called when a session is found broken and after logout; it does nothing here.
    /// </summary>
    protected virtual void AuthorizedStatusClearance()
    {
    }
    #region MethodGroup
    protected int GetRandom()
    {
      // Next's upper bound is exclusive, so the result runs from 100000*325 = 32,500,000 to
      // 899999*325 = 292,499,675.
      return _random.Next(100000, 900000) * 325;
    }

    protected double GetRandomDobule()
    {
      return _random.NextDouble();
    }

    /// <summary>
    /// Whole milliseconds since the Unix epoch, truncated: 1970-01-01 00:00:01.5 UTC gives 1500.
    /// </summary>
    protected long GetEpochDate()
    {
      return (long)System.DateTime.UtcNow.Subtract(_epoch).TotalMilliseconds;
    }

    protected long GetEpochDate(DateTime dt)
    {
      // ToUniversalTime treats a DateTime of Unspecified kind as local time before converting.
      return (long)dt.ToUniversalTime().Subtract(_epoch).TotalMilliseconds;
    }

    protected long GetEpochDateInSec(DateTime dt)
    {
      return (long)dt.ToUniversalTime().Subtract(_epoch).TotalSeconds;
    }

    protected DateTime GetEpochDate(long milliseconds)
    {
      // Inverse of GetEpochDate(DateTime); the result is UTC, e.g. 1500 gives 1970-01-01
      // 00:00:01.5 UTC.
      return _epoch.AddMilliseconds(milliseconds);
    }

    protected DateTime GetEpochDateInSec(long seconds)
    {
      return _epoch.AddSeconds(seconds);
    }

    #endregion
  }
}
