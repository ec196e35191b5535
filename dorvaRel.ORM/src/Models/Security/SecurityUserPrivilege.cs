/*
 * Links one user, by int id, to one privilege, by its Guid.
 */
using System;

namespace dorvaRel.ORM.Models.Security
{
    public class SecurityUserPrivilege
    {
        public int SecurityUserPrivilegeId { get; set; }
        public Guid SecurityPrivilegeId { get; set; }
        public int SecurityUserId { get; set; }
    }
}
