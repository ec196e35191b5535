namespace dorvaRel.SessionManager.Actions
{
    /// <summary>
    /// Argumenty pobierania danych rachunku.
    /// </summary>
    public class GetAccountDetailsDelegateParams : DelegateParamsBase
    {
    }
}
