/*
 * An account row joined with nullable SecurityUserAccount and SecurityUser ids, plus a Selected
 * flag for marking the row.
 */
namespace dorvaRel.ORM.Models.Security
{
    public class SecurityUserAccountsList
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public bool AccountIsClosed { get; set; }
        public int? SecurityUserAccountId { get; set; }
        public int? SecurityUserId { get; set; }

        public bool Selected { get; set; }
    }
}
