/*
 * Describes one privilege keyed by a Guid, with a name, a group, a part and an integer sort order.
 */
using System;

namespace dorvaRel.ORM.Models.Security
{
    public class SecurityPrivilege
    {
        public Guid SecurityPrivilegeId { get; set; }
        public string SecurityPrivilegeName { get; set; }
        public string SecurityPrivilegeGroup { get; set; }
        public string SecurityPrivilegePart { get; set; }
        public int SecurityPrivilegeSortOrder { get; set; }
    }
}
