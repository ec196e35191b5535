/*
 * Repeats every SecurityPrivilege field and adds a nullable SecurityUserPrivilege id, a nullable
 * user id and a Selected flag, so one row carries a privilege together with a possible user
 * assignment.
 */
using System;

namespace dorvaRel.ORM.Models.Security
{
    public class SecurityUserPrivilegesList
    {
        public Guid SecurityPrivilegeId { get; set; }
        public string SecurityPrivilegeName { get; set; }
        public string SecurityPrivilegeGroup { get; set; }
        public string SecurityPrivilegePart { get; set; }
        public int SecurityPrivilegeSortOrder { get; set; }
        public int? SecurityUserPrivilegeId { get; set; }
        public int? SecurityUserId { get; set; }

        public bool Selected { get; set; }
    }
}
