namespace dorvaRel.SessionManager
{
  using dorvaRel.SessionManager.Actions;

  public partial class SessionManagerBase
  {
    /// <summary>
    /// Odświeżenie sesji przed zadaniem: otwiera sesję, gdy trzeba, i wykonuje zadanie. Dostawcy sprawdzają tu dodatkowo stan sesji w serwisie.
    /// </summary>
    protected virtual void PerformRefreshImplementation(DelegateParamsBase args)
    {
      if (!OpenNewSessionIfNeeded())
      {
        return;
      }
      PerformDelegatedAction(args);
    }

    protected virtual void PerformDelegatedAction(DelegateParamsBase args)
    {
      PerformDelegatedAction(args, "");
    }

    /// <summary>
    /// Logowanie w serwisie; bez serwisu do zalogowania nie ma nic do zrobienia.
    /// </summary>
    protected virtual void PerformLogonImplementation(out bool cancellation)
    {
      cancellation = false;
    }

    protected virtual void PerformLogoutImplementation()
    {
    }

    /// <summary>
    /// Podtrzymanie sesji w serwisie; zwraca odpowiedź serwisu ("" gdy dostawca nie podtrzymuje sesji).
    /// </summary>
    protected virtual string PingSession()
    {
      return "";
    }

    /// <summary>
    /// Kolejność historii operacji według ustawień dostawcy lub rachunku (ImportTransactionsInReverseOrder).
    /// </summary>
    public virtual bool AccountHistoryImportedInReverseOrder
    {
      get { return SessionManagerConfigurationService.GetTransactionsImportOrderOnline((int)BankInstitution, _accountForCurrentAction?.AccountId) == -1; }
    }
  }
}
