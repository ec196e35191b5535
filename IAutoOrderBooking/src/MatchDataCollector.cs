using System;
using System.Text;

namespace IAutoOrderBooking
{
    /// <summary>
    /// Zbiera komunikaty i wynik dopasowania transakcji do zamówienia.
    /// </summary>
    public class MatchDataCollector
    {
        private readonly StringBuilder _sbLog = new StringBuilder();

        public MatchDataCollector()
        {
            LogId = Guid.NewGuid();
        }

        /// <summary>
        /// Identyfikator wpisu w logu (także w notatce transakcji).
        /// </summary>
        public Guid LogId { get; private set; }

        /// <summary>
        /// Określa, czy transakcja została dopasowana do zamówienia.
        /// </summary>
        public bool Matched { get; set; }

        /// <summary>
        /// Podsumowanie identyfikacji z ostatniego dopasowania.
        /// </summary>
        public string SummaryLogMsg { get; set; }

        /// <summary>
        /// Zebrane komunikaty.
        /// </summary>
        public string LoggedMsg
        {
            get { return _sbLog.ToString(); }
        }

        /// <summary>
        /// Dodaje komunikat do zebranych (kształt delegaty LogMsgDelegate).
        /// </summary>
        public void SbLogMsg(string msg, bool forceLogMsg = false)
        {
            _sbLog.AppendLine(msg);
        }

        /// <summary>
        /// Zwraca zebrane komunikaty i czyści je.
        /// </summary>
        public string SbLogReadAndClear()
        {
            string s = _sbLog.ToString();
            _sbLog.Clear();
            return s;
        }
    }
}
