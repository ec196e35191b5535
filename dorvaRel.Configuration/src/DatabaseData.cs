/*
 * Plain data holder for a database connection: server and database names, SQL login credentials,
 * SSL and secured flags, and a list of previously used databases that starts null.
 */
using System.Collections.Generic;

namespace dorvaRel.Configuration
{
    public class DatabaseData
    {
        public string Server { get; set; } = "";
        public string Database { get; set; } = "";
        public bool Secured { get; set; }
        public List<string> DatabaseHistory { get; set; }
        public bool SqlAuth { get; set; }
        public string SqlAuthLogin { get; set; } = "";
        public string SqlAuthPassword { get; set; } = "";
        public bool UseSSL { get; set; }
    }
}
