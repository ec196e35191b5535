namespace dorvaRel.SessionManager.Actions
{
    /// <summary>
    /// Argumenty zadania wykonywanego przez menedżer sesji (InvokeAction).
    /// </summary>
    public class DelegateParamsBase
    {
        public IAccount.IAccount Account { get; set; }
    }
}
