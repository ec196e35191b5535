using System;
using INotify;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings : NotifySettingsBase
    {
        public NotifySettings()
        {
            BookByOrderNumber = true;
            TransactionProcessedComment =
                "IdTransakcji DataTransakcji NumerTransakcji KwotaTransakcji NazwaTowaru IdKlienta NazwaKlienta LogId";

            ApiSettings = new ApiSettings();
            ApiSettings.APIUrl = "https://system.firmao.pl/twojanazwa/";
            Auth = new Auth { Login = string.Empty, Password = string.Empty };
        }

        public ApiSettings ApiSettings { get; set; }
        public Auth Auth { get; set; }
    }

    [Serializable]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
    }

    [Serializable]
    public class Auth
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
