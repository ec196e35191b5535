/*
 * A named, typed setting whose value is kept as raw bytes with an encrypted flag; a null
 * securityUserId leaves it with no linked SecurityUser.
 */
using System;

namespace dorvaRel.ORM
{
    public class SystemSetting
    {
        public Guid systemSettingId { get; set; }
        public string systemSettingType { get; set; }
        public string systemSettingName { get; set; }
        public byte[] systemSettingValue { get; set; }
        public Nullable<int> securityUserId { get; set; }
        public bool encrypted { get; set; }
    
        public virtual SecurityUser SecurityUser { get; set; }
    }
}
