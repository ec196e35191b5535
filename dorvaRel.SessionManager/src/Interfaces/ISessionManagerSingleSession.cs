namespace dorvaRel.SessionManager.Interfaces
{
    /// <summary>
    /// Menedżer sesji serwisu, w którym użytkownik może mieć otwartą tylko jedną sesję naraz.
    /// </summary>
    public interface ISessionManagerSingleSession : ISessionManager
    {
    }
}
