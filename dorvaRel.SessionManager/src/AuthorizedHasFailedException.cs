using System;

namespace dorvaRel.SessionManager
{
    /// <summary>
    /// Serwis odrzucił dane logowania (ThrowAuthorizedHasFailed); PerformLogon zamienia go na stan rozłączenia.
    /// </summary>
    public class AuthorizedHasFailedException : Exception
    {
        public AuthorizedHasFailedException() : base("Logowanie nie powiodło się.")
        {
        }
    }
}
