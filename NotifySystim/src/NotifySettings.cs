using INotify;
using System;

namespace dorvaRel
{
    /// <summary>
    /// Ustawienia wtyczki Systim.pl zapisywane razem z bramką (jak w sąsiednich wtyczkach faktur).
    /// </summary>
    [Serializable()]
    public class NotifySettings : NotifySettingsBase
    {
        public NotifySettings()
        {
            // Numer faktury jest numerem zamówienia w rozliczeniu.
            BookByOrderNumber = true;
            TransactionProcessedComment = "IdFaktury DataFaktury NumerFaktury KwotaFaktury IdKlienta NazwaKlienta";
            ApiSettings = new ApiSettings();
            ApiSettings.APIUrl = "https://nazwa_konta.systim.pl/jsonAPI.php";
            ApiSettings.APIKey = string.Empty;
            ApiSettings.APIEmployeeID = string.Empty;
            Auth = new Auth();
            Auth.Login = string.Empty;
            Auth.Password = string.Empty;
        }

        /// <summary>
        /// Ustawienia API.
        /// </summary>
        public ApiSettings ApiSettings { get; set; }

        /// <summary>
        /// Dane logowania do API.
        /// </summary>
        public Auth Auth { get; set; }
    }

    /// <summary>
    /// Dane połączenia z API.
    /// </summary>
    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
    }

    /// <summary>
    /// Login i hasło przekazywane do SetAuth.
    /// </summary>
    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
