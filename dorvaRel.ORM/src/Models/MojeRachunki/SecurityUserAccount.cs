/*
 * Links an account to an optional user through its own id; no defaults are set.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{

    public class SecurityUserAccount
    {

        public int SecurityUserAccountId { get; set; }
        public int AccountId { get; set; }
        public int? SecurityUserId { get; set; }

        public SecurityUserAccount()
        {

        }

    }
}
