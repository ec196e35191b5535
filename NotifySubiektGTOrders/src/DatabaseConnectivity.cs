/*
 * Holds database connection settings (host, database, login, password, command and connection
 * timeouts), defaulting to a local named instance, the sa login and empty database and password.
 */
namespace dorvaRel
{
    public class DatabaseConnectivity
    {
        public int TimeoutCmd { get; set; } = 60;

        public int TimeoutConn { get; set; } = 30;

        public DatabaseConnectivity()
        {
            this.Host = "(local)\\InsertGT";
            this.Database = string.Empty;
            this.UserLogin = "sa";
            this.UserPassword = string.Empty;
        }

        public string Host { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
