using dorvaRel.ORM;
using dorvaRel.ORM.Models.Security;
using SecurityUser = dorvaRel.ORM.Models.Security.SecurityUser;

namespace dorvaRel.Classes
{
    /// <summary>
    /// Zalogowany użytkownik programu i tryb, w którym pracuje.
    /// </summary>
    public class SecurityManager
    {
        public SecurityUser CurrentLoggedSecurityUser { get; private set; }

        /// <summary>
        /// Tryb administratora: wszystkie uprawnienia, bez względu na uprawnienia użytkownika.
        /// </summary>
        public bool IsAdminMode { get; private set; }

        /// <summary>
        /// Zalogowany jest domyślny użytkownik-szef (administrator).
        /// </summary>
        public bool IsAdmin
        {
            get { return CurrentLoggedSecurityUser != null && CurrentLoggedSecurityUser.SecurityUserId == dorvaRelRepository.Instance.DefaultSzefId; }
        }

        public void Init(int securityUserId, bool isAdminMode)
        {
            dorvaRelRepository.Instance.CurrentLoggedSecurityUserId = securityUserId;
            CurrentLoggedSecurityUser = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(securityUserId);
            IsAdminMode = isAdminMode;
        }
    }
}
