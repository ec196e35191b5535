/*
 * Holds the host, database name, login and password for a database connection, each starting as an
 * empty string rather than null.
 */
namespace dorvaRel
{
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            Host = "";
            Database = "";
            UserLogin = "";
            UserPassword = "";
        }

        public string Host { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
