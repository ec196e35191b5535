using IAutoOrderBooking.Interface;
using System;

namespace IAutoOrderBooking
{
    public class AutoOrderBookingWeb : AutoOrderBooking, IAutoOrderBookingWeb
    {
        protected string _login = "";
        protected string _password = "";
        protected int LOGGER_ORDERS_GET_SET = 25;
        protected string _APIUrl = "";
        protected string _APIID = "";
        protected string _APIKey = "";
        protected string _APIEmployeeID = "";
        protected string _APIVersion = "";
        /// <summary>
        /// Latency is kept as passed, with no range check; zero or negative values pass through.
        /// </summary>
        protected int _APILatency = 1000;

        public void SetAuth(string login, string password)
        {
            // Stored as given, nulls included, unlike the connection settings.
            _login = login;
            _password = password;
        }
        public bool ConnectivitySet
        {
            get
            {
                // Only the address decides this; id, key and employee id may still be empty.
                return !String.IsNullOrEmpty(_APIUrl);
            }
        }
        public virtual void SetConnecivity(string APIUrl, string APIID, string APIKey, string APIEmployeeID, string APIVersion = "", int APILatency = 1000)
        {
            // Null arguments are stored as empty strings, so the fields are never null and
            // ConnectivitySet stays false when APIUrl is null or empty.
            _APIUrl = APIUrl ?? "";
            _APIID = APIID ?? "";
            _APIKey = APIKey ?? "";
            _APIEmployeeID = APIEmployeeID ?? "";
            _APIVersion = APIVersion ?? "";
            _APILatency = APILatency;
        }
    }
}
