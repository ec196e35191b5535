/*
 * Requires implementers to expose a read-only session manager instance.
 */
using dorvaRel.SessionManager.Interfaces;

namespace dorvaRel.Classes
{
    public interface IAccountManaged
    {
        ISessionManager SessionManager { get; }
    }
}
