/*
 * Represents an application user with a name and a password, two references to other users, and
 * collections of privileges, settings, plugins and account settings. The class does not implement
 * IAuditedEntity, so the context's audit step skips any change to it.
 */
namespace dorvaRel.ORM
{
    using System.Collections.Generic;

    public class SecurityUser
    {
        /// <summary>
        /// Exposes the column names and their 250-character limits as static fields of a nested
        /// struct.
        /// </summary>
        public struct Columns
        {
            public static string SecurityUserName = "securityUserName";
            public static int SecurityUserNameMaxLength = 250;
            public static string SecurityUserPassword = "securityUserPassword";
            public static int SecurityUserPasswordMaxLength = 250;
        }

        /// <summary>
        /// Empty sets let related rows be added to a new user before it is saved.
        /// </summary>
        public SecurityUser()
        {
            this.SecurityUserPrivilege = new HashSet<SecurityUserPrivilege>();
            this.SystemSetting = new HashSet<SystemSetting>();
            this.AccountPlugin = new HashSet<AccountPlugin>();
            this.AccountSettings = new HashSet<AccountSettings>();
        }

        public int securityUserId { get; set; }

        public string securityUserName { get; set; }

        public string securityUserPassword { get; set; }

        public virtual SecurityUser SecurityUser1 { get; set; }

        public virtual SecurityUser SecurityUser2 { get; set; }

        public virtual ICollection<SecurityUserPrivilege> SecurityUserPrivilege { get; set; }

        public virtual ICollection<SystemSetting> SystemSetting { get; set; }

        public virtual ICollection<AccountPlugin> AccountPlugin { get; set; }

        public virtual ICollection<AccountSettings> AccountSettings { get; set; }
    }
}
