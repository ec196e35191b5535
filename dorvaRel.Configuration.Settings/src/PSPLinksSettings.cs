/*
 * Holds a default identifier that starts at -1, two flags that start true, and a dictionary of
 * parameter lists, under a fixed GUID key.
 */
using System;
using System.Collections.Generic;

using dorvaRel.Base;
using dorvaRel.Base.Classes.Collections;

namespace dorvaRel.Configuration.Settings
{
    public class PSPLinksSettings : SettingsBase
    {
        /// <summary>
        /// This class itself never reads this public constant.
        /// </summary>
        public const int SANDBOX_MODE_VALIDITY_DAYS = 14;
        public int DefaultPSPId { get; set; } = -1;
        public bool SandboxMode { get; set; } = true;
        public bool MaskURL { get; set; } = true;

        /// <summary>
        /// Keyed by int, with a list of key-value pairs as each value; it starts empty, not null.
        /// </summary>
        public SerializableDictionary<int, List<SerializableKeyValuePair>> ConfigParams { get; set; } = new SerializableDictionary<int, List<SerializableKeyValuePair>>();

        public PSPLinksSettings() : base()
        {
        }

        public static readonly Guid SettingsId = new Guid("{DFC0FF7C-0A20-491B-8DC3-F3E92C9E40AA}");

    }
}
