/*
 * Holds a host, a port and optional credentials under a fixed name string; the strings start
 * empty, Port starts at 0 and RequireAuth false.
 */
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class ProxySettings : SettingsBase
    {
        public static readonly string SettingsName = "ProxySettings";

        public ProxySettings() : base()
        {
        }

        public string Host { get; set; } = "";

        public int Port { get; set; }

        public bool RequireAuth { get; set; }

        public string Login { get; set; } = "";

        public string Password { get; set; } = "";
    }
}
