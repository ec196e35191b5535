/*
 * Event payload that reports a refreshed token for an account. It carries the extended login data,
 * whose NewToken slot can hold the fresh value beside the existing one, and the object is shared
 * by reference.
 */
using dorvaRel.SessionManager.Events.Classes;
using System;

namespace dorvaRel.SessionManager.Events
{
    public class TokenRefreshedEA : EventArgs
    {
        private readonly IAccount.IAccount _account;
        private AuthenticationDataExt _authenticationData;

        public TokenRefreshedEA(IAccount.IAccount account, AuthenticationDataExt authenticationData)
        {
            _account = account;
            _authenticationData = authenticationData;
        }

        public IAccount.IAccount Account => _account;

        public AuthenticationDataExt AuthenticationData => _authenticationData;
    }
}
