/*
 * Keeps one process-wide pool of session managers, so callers with the same provider and
 * credentials share a manager. It also keeps a state-info record for each manager.
 * GetSessionManager builds a pool key from the provider id and credentials and creates a manager
 * through SessionManagerFactory only on the first request for that key. SessionManagerStateInfo
 * pairs a connection status with a details string, and ConnectionStatusToString gives display text
 * for a status.
 */
namespace dorvaRel.SessionManager
{
  using System;
  using System.Collections.Generic;
  using dorvaRel.SessionManager.Interfaces;
  using dorvaRel.SessionManager.Events;

  public class SessionManagerPooler
  {
    /// <summary>
    /// Created once when the class is first used and returned on every call.
    /// </summary>
    public static SessionManagerPooler Instance
    {
      get
      {
        return _sessionManagerPooler;
      }
    }

    //__sessionManagerCatalogue
    public Dictionary<string, ISessionManagerAccounts> _smPool = new Dictionary<string, ISessionManagerAccounts>();
    //Info
    private Dictionary<ISessionManager, SessionManagerStateInfo> _sessionManagerStateInfoCatalogue = new Dictionary<ISessionManager, SessionManagerStateInfo>();

    private static readonly SessionManagerPooler _sessionManagerPooler = new SessionManagerPooler();

    //PoolerMethods
    public ISessionManagerAccounts GetSessionManager(int accountProviderId, bool usePooling, bool contextSwitching, string userLogin, string userPassword, string userContext, out bool fromPool)
    {
      fromPool = false;
      // The unknown provider always gets a new manager, so it is never pooled.
      if (accountProviderId == (int)IAccount.BankInstitutions.biUnknown)
      {
        return (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(accountProviderId);
      }

      // Pooling needs a login; with pooling off or an empty login, every call gets a new manager
      // and fromPool stays false.
      if (usePooling && !string.IsNullOrEmpty(userLogin))
      {
        // For provider 5, login "a", password "p" and context "c" the key is "5-a-p-c". With
        // context switching it is "5-a-p", so one manager serves every context of that login.
        string poolKey = String.Format("{0}-{1}-{2}-{3}", accountProviderId, userLogin, userPassword, userContext);
        if (contextSwitching)
          poolKey = String.Format("{0}-{1}-{2}", accountProviderId, userLogin, userPassword);

        //Jeżeli slownik nie zawiera klucza:
        if (!_smPool.ContainsKey(poolKey))
        {
          ISessionManagerAccounts smManager = (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(accountProviderId);
          _smPool.Add(poolKey, smManager);
        }
        //Znaleziono w pool
        else fromPool = true;

        //Zwrócenie SessionManagera z puli.
        return _smPool[poolKey];
      }
      
      return (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(accountProviderId);
    }

    public SessionManagerStateInfo GetStateInfoBySessionManager(ISessionManager sm)
    {
      // The record is created on the first request with the manager's status at that moment; later
      // calls return the same object without refreshing it.
      if (!_sessionManagerStateInfoCatalogue.ContainsKey(sm))
        _sessionManagerStateInfoCatalogue.Add(sm, new SessionManagerStateInfo(sm.ConnectionStatus, string.Empty));

      return _sessionManagerStateInfoCatalogue[sm];
    }
  }
  /// <summary>
  /// Informacje stanu połączenia sesji.
  /// </summary>
  public class SessionManagerStateInfo
  {
    /// <summary>
    /// A new record starts disconnected with empty details; the other constructor chains here and
    /// then overwrites both.
    /// </summary>
    public SessionManagerStateInfo() : base()
    {
      ConnectionStatus = ConnectionStatusEnum.csDisconnected;
      ConnectionStateDetails = string.Empty;
    }

    public SessionManagerStateInfo(ConnectionStatusEnum connectionStatus, string connectionStateDetails) : this()
    {
      ConnectionStatus = connectionStatus;
      ConnectionStateDetails = connectionStateDetails;
    }

    public ConnectionStatusEnum ConnectionStatus { get; set; }
    public string ConnectionStateDetails { get; set; }

    /// <summary>
    /// Gives Polish display text for each status; any other value gives an empty string.
    /// </summary>
    public static String ConnectionStatusToString(ConnectionStatusEnum cs)
    {
      string state = string.Empty;

      switch (cs)
      {
        case ConnectionStatusEnum.csConnected:
          state = "Zalogowany.";
          break;
        case ConnectionStatusEnum.csConnecting:
          state = "Nawiązywanie połączenia z serwisem internetowym...";
          break;
        case ConnectionStatusEnum.csDisconnected:
          state = "Niezalogowany.";
          break;
        case ConnectionStatusEnum.csDisconnecting:
          state = "Wylogowywanie...";
          break;
        case ConnectionStatusEnum.csInProgress:
          state = "Trwa transmisja danych...";
          break;
        case ConnectionStatusEnum.csOnWait:
          state = "Oczekuje na zakończenie innych procesów...";
          break;
      }
      return state;
    }
  }
}
