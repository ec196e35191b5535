namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Delegata zapisu pojedynczego komunikatu do logu (kształt metod LogMsg wtyczek).
    /// </summary>
    /// <param name="msg">Komunikat.</param>
    /// <param name="forceLogMsg">Zapisuje komunikat także przy wyłączonym logowaniu.</param>
    public delegate void LogMsgDelegate(string msg, bool forceLogMsg = false);
}
