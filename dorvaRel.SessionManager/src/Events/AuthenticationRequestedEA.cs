/*
 * Event payload that asks a handler for login data for an account. AuthenticationData is a class
 * shared by reference, so a handler can fill in its properties, while Cancel is the only value on
 * this object it can reassign.
 */
using dorvaRel.SessionManager.Events.Classes;
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class AuthenticationRequestedEA : EventArgs
    {
        private bool _cancel;
        private AuthenticationData _authenticationData;
        private readonly IAccount.IAccount _account;

        public AuthenticationRequestedEA(IAccount.IAccount account, AuthenticationData authenticationData, bool cancel)
        {
            _account = account;
            _authenticationData = authenticationData;
            _cancel = cancel;
        }


        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }

        public AuthenticationData AuthenticationData => _authenticationData;

        public IAccount.IAccount Account => _account;
    }
}
