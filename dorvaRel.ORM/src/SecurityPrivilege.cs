/*
 * A privilege record keyed by a Guid, with a name, group, part and sort order. It links to users
 * through SecurityUserPrivilege rows and holds two references to other SecurityPrivilege records.
 */
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class SecurityPrivilege
    {
        /// <summary>
        /// Each column name is spelled exactly like the matching property below, so code can name a
        /// column without writing its own string literal.
        /// </summary>
        public struct Columns
        {
            public static string SecurityPrivilegeId = "securityPrivilegeId";
            public static string SecurityPrivilegePart = "securityPrivilegePart";
            public static string SecurityPrivilegeGroup = "securityPrivilegeGroup";
            public static string SecurityPrivilegeName = "securityPrivilegeName";
            public static string SecurityPrivilegeSortOrder = "securityPrivilegeSortOrder";
        }

        public SecurityPrivilege()
        {
            // The set starts empty, so a new privilege can take user links without a null check.
            this.SecurityUserPrivilege = new HashSet<SecurityUserPrivilege>();
        }
    
        public System.Guid securityPrivilegeId { get; set; }
        public string securityPrivilegeName { get; set; }
        public string securityPrivilegeGroup { get; set; }
        public string securityPrivilegePart { get; set; }
        public int securityPrivilegeSortOrder { get; set; }
    
        public virtual SecurityPrivilege SecurityPrivilege1 { get; set; }
        public virtual SecurityPrivilege SecurityPrivilege2 { get; set; }
        public virtual ICollection<SecurityUserPrivilege> SecurityUserPrivilege { get; set; }
    }
}
