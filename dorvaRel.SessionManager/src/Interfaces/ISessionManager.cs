using System;
using System.Text;
using IAccount;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Events.Classes;

namespace dorvaRel.SessionManager.Interfaces
{
    /// <summary>
    /// Menedżer sesji serwisu internetowego: logowanie, stan połączenia i zdarzenia wspólne dla wszystkich dostawców.
    /// </summary>
    public interface ISessionManager
    {
        bool SelfManaged { get; set; }
        bool Authorized { get; set; }
        BankInstitutions BankInstitution { get; }
        ConnectionStatusEnum ConnectionStatus { get; set; }
        int AuthCodeReqAutoCancelledCounter { get; set; }

        string Login { get; }
        string Password { get; }
        string Token { get; }
        bool NoToken { get; }
        string UserContext { get; }

        Encoding SessionManagerEncoding { get; }
        Encoding SessionManagerEncodingResponse { get; }

        event ConnectionStatusChangedEH ConnectionStatusChanged;
        event ExceptionOccurredEH ExceptionOccurred;
        event StatusChangedEH StatusChanged;
        event TaskStartedEH TaskStarted;
        event TaskFinishedEH TaskFinished;
        event AuthenticationRequestedEH AuthenticationRequested;
        event AuthenticationCodeRequestedEH AuthenticationCodeRequested;
        event TokenRefreshedEH TokenRefreshed;

        void ChangeUser(string login, string password, string token, bool noToken, string userContext);
        void SetAccountAuthorizationData(IAccount.IAccount account, AuthenticationData authenticationData, bool fromDB = false);
        bool GetAccountAuthorizationData(IAccount.IAccount account, out AuthenticationData authenticationData);
        void Logout();
    }
}
