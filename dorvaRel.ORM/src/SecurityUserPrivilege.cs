/*
 * One row linking a SecurityPrivilege, keyed by Guid, to a SecurityUser, keyed by int; the row
 * also has its own integer key.
 */
namespace dorvaRel.ORM
{
    public class SecurityUserPrivilege
    {
        public int securityUserPrivilegeId { get; set; }
        public System.Guid securityPrivilegeId { get; set; }
        public int securityUserId { get; set; }
    
        public virtual SecurityPrivilege SecurityPrivilege { get; set; }
        public virtual SecurityUser SecurityUser { get; set; }
    }
}
