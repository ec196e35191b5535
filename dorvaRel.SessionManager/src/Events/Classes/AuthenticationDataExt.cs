/*
 * Extends the login data with a NewToken slot, which starts empty.
 */
namespace dorvaRel.SessionManager.Events.Classes
{
    public class AuthenticationDataExt : AuthenticationData
    {
        public string NewToken { get; set; } = string.Empty;
    }
}
