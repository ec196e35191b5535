/*
 * Stores per-account plugin data as a type string and raw bytes, keyed by a Guid and optionally
 * tied to a user.
 */
using System;

namespace dorvaRel.ORM.Models.MojeRachunki
{
    public class AccountPlugin
    {

        public Guid AccountPluginId { get; set; }
        public int AccountId { get; set; }
        public int? SecurityUserId { get; set; }
        public string AccountPluginType { get; set; }
        public byte[] AccountPluginData { get; set; }

        public AccountPlugin()
        {

        }

    }
}
