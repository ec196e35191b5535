/*
 * Joins an account id to an optional user id and exposes the table and column names as constants.
 * It is not an audited entity.
 */
namespace dorvaRel.ORM
{
    public class SecurityUserAccount
    {
        public const string TableName = "SecurityUserAccount";

        public class SecurityUserAccountSchema
        {
            public const string AccountId = "accountId";
            public const string SecurityUserId = "securityUserId";
        }

        public int securityUserAccountId { get; set; }

        public int accountId { get; set; }

        public int? securityUserId { get; set; }
    }
}
