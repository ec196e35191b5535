/*
 * Defines the bank-API session: a fixed base URL, UTF-8 responses and a token kept in shared
 * fields. Authorization reads true while both login and token are non-empty, and setting it to
 * false clears login, password and token. There is no separate login call. Logon checks the token
 * by requesting today's transactions and looking for accountStatement in the body.
 */
using Newtonsoft.Json.Linq;
using IAccount;
using System;
using System.Text;
using dorvaRel.SessionManager.Actions;
using static dorvaRel.Base.Helpers.FormatExt;


namespace dorvaRel.SessionManager.Providers
{
    public class FiobankaSessionManager : SessionManagerProviderBase
    {
        protected const string API_URL = "https://fioapi.fio.cz/v1";
        public override string ProviderFriendlyName
        {
            get { return "Fio banka"; }
        }

        public override IAccount.BankInstitutions BankInstitution
        {
            get
            {
                return IAccount.BankInstitutions.biFiobanka;
            }
        }

        public override Encoding SessionManagerEncodingResponse
        {
            get
            {
                return Encoding.UTF8;
            }
        }
        protected string GetBASEURL()
        {
            return API_URL;
        }

        /// <summary>
        /// The getter reads the fields rather than _authorized, so setting true leaves the result
        /// to whatever login and token hold.
        /// </summary>
        public override bool Authorized
        {
            get
            {
                if (_login != "" && _token != "") return true;
                return false;
            }
            set
            {
                if (!value)
                {
                    _login = "";
                    _password = "";
                    _token = "";
                }
                _authorized = value;
            }
        }


        protected override void AuthorizedStatusClearance()
        {
            this.Authorized = false;
        }

        /// <summary>
        /// A WebException marks authorization as failed through ThrowAuthorizedHasFailed and is
        /// then rethrown. A reply without accountStatement is reported through ThrowException
        /// together with the body.
        /// </summary>
        protected override void PerformLogonImplementation(out bool cancellation)
        {
            cancellation = false;
            string rs = "";
            try
            {
                // The token is part of the URL path, and today is both ends of the period, so only
                // today's data is requested.
                rs = DoGET(GetBASEURL() + "/rest/periods/" + Token + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(DateTime.Today, "y-M-d", true) + "/" + dorvaRel.Base.Helpers.FormatExt.DateTimeToString(DateTime.Today, "y-M-d", true) + "/transactions.json");
            }
            catch (System.Net.WebException wex)
            {
                System.Net.HttpStatusCode httpResponseCode = System.Net.HttpStatusCode.OK;
                string s = HandleWebException(wex, true, out httpResponseCode);
                this.ThrowAuthorizedHasFailed();
                throw;
            }
            if (!rs.Contains("accountStatement"))
            {
                ThrowException("Nie zalogowano do systemu transakcyjnego.\r\nDane:\r\n" + rs);
            }

            // The response is cleared once checked, because logon needs nothing from it.
            rs = "";
        }

        /// <summary>
        /// Left empty, so logging out sends no request.
        /// </summary>
        protected override void PerformLogoutImplementation()
        {
        }
    }
}
