namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Księgowanie płatności w systemie dostępnym przez API w sieci.
    /// </summary>
    public interface IAutoOrderBookingWeb : IAutoOrderBooking
    {
        bool ConnectivitySet { get; }

        void SetAuth(string login, string password);
        void SetConnecivity(string APIUrl, string APIID, string APIKey, string APIEmployeeID, string APIVersion = "", int APILatency = 1000);
    }
}
