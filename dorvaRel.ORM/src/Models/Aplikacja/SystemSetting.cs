using System;

namespace dorvaRel.ORM.Models.Aplikacja
{
    /// <summary>
    /// Ustawienie użytkownika lub komputera
    /// </summary>
    public class SystemSetting
    {
        /// <summary>
        /// SystemSettingId stays Guid.Empty until set. Encypted only flags the value bytes; no
        /// encryption or decryption happens in this type.
        /// </summary>
        public SystemSetting()
        {
        }

        /// <summary>
        /// SystemSettingId
        /// </summary>
        public Guid SystemSettingId { get; set; }

        /// <summary>
        /// SystemSettingType
        /// </summary>
        public string SystemSettingType { get; set; }

        /// <summary>
        /// SystemSettingName
        /// </summary>
        public string SystemSettingName { get; set; }

        /// <summary>
        /// SystemSettingValue
        /// </summary>
        public byte[] SystemSettingValue { get; set; }

        /// <summary>
        /// SecurityUserId
        /// </summary>
        public int? SecurityUserId { get; set; }

        /// <summary>
        /// Encypted
        /// </summary>
        public bool Encypted { get; set; }
    }
}
