namespace dorvaRel.SessionManager.Events
{
    /// <summary>
    /// Stan połączenia menedżera sesji z serwisem internetowym.
    /// Login, Logout, NotLogged i Disconnected to nazwy, pod którymi program główny odczytuje te same stany.
    /// </summary>
    public enum ConnectionStatusEnum
    {
        csDisconnected = 0,
        csConnecting = 1,
        csConnected = 2,
        csInProgress = 3,
        csDisconnecting = 4,
        csOnWait = 5,

        Login = csConnected,
        Logout = csDisconnected,
        NotLogged = csDisconnected,
        Disconnected = csDisconnected
    }

    public delegate void AuthenticationRequestedEH(object sender, AuthenticationRequestedEA e);
    public delegate void AuthenticationCodeRequestedEH(object sender, AuthenticationCodeRequestedEA e);
    public delegate void TokenRefreshedEH(object sender, TokenRefreshedEA e);
    public delegate void ConnectionStatusChangedEH(object sender, ConnectionStatusChangedEventArgs e);
    public delegate void ExceptionOccurredEH(object sender, ExceptionOccurredEventArgs e);
    public delegate void StatusChangedEH(object sender, StatusChangedEventArgs e);
    public delegate void TaskStartedEH(object sender, TaskStartedEA e);
    public delegate void TaskFinishedEH(object sender, TaskFinishedEA e);
    public delegate void AccountProcessedEH(object sender, AccountProcessedEA e);
    public delegate void BeginGetAccountHistoryEH(object sender, BeginGetAccountHistoryEA e);
    public delegate void EndGetAccountHistoryEH(object sender, EndGetAccountHistoryEA e);
    public delegate void TransactionProcessedEH(object sender, TransactionProcessedEA e);
    public delegate void TransactionListCompletedEH(object sender, TransactionListCompletedEA e);
    public delegate void ImportPaymentOrdersCompletedEH(object sender, ImportPaymentOrdersCompletedEA e);
}
