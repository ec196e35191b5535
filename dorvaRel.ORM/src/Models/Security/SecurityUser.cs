/*
 * A user with id, name and password; SECURITY_USER_ADMIN_ID holds user id 1.
 */
namespace dorvaRel.ORM.Models.Security
{
    public class SecurityUser
    {
        public const int SECURITY_USER_ADMIN_ID = 1;
        public int SecurityUserId { get; set; }
        public string SecurityUserName { get; set; }
        public string SecurityUserPassword { get; set; }
    }
}
