/*
 * Pairs a group id with a name; no defaults are set.
 */
namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountGroup
    {

        public int AccountGroupId { get; set; }
        public string AccountGroupName { get; set; }

        public AccountGroup()
        {

        }

    }

}
