/*
 * Plain holder for login name, password, token and user context, plus a NoToken flag.
 */
namespace dorvaRel.SessionManager.Events.Classes
{
    public class AuthenticationData
    {
        /// <summary>
        /// Every string starts empty, so a property that the chosen constructor does not set is
        /// never null.
        /// </summary>
        public string UserLogin { get; set; } = string.Empty;
        public string UserPassword { get; set; } = string.Empty;
        public string Token { get; set; } = string.Empty;
        public string UserContext { get; set; } = string.Empty;
        public bool NoToken { get; set; }


        public AuthenticationData() { }

        public AuthenticationData(string userLogin, string userPassword, string token)
        {
            UserLogin = userLogin;
            UserPassword = userPassword;
            Token = token;
        }

        public AuthenticationData(string userLogin, string userPassword, string token, bool noToken) : this(userLogin, userPassword, token)
        {
            NoToken = noToken;
        }

        /// <summary>
        /// Each longer overload calls the next shorter one and then sets its one extra value, and
        /// arguments are stored as given, so passing null replaces the empty default.
        /// </summary>
        public AuthenticationData(string userLogin, string userPassword, string token, bool noToken, string userContext) : this(userLogin, userPassword, token, noToken)
        {
            UserContext = userContext;
        }

    }
}
