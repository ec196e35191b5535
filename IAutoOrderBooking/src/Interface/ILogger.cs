using System;

namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Log wtyczki, do którego mechanizm księgowania zapisuje komunikaty i wyjątki.
    /// </summary>
    public interface ILogger
    {
        string LogMessages { get; }

        void LogMsg(string msg, bool forceLogMsg = false);
        void LogEx(Exception ex);
        void LogEx(Exception ex, string msg);
        void MsgBox(string msg);
    }
}
