/*
 * Holds a database host, database name and login credentials as settable properties; a new
 * instance targets localhost with the other three empty.
 */
namespace dorvaRel
{
    public class DatabaseConnectivity
    {
        public DatabaseConnectivity()
        {
            this.Host = "localhost";
            this.Database = string.Empty;

            this.UserLogin = string.Empty;
            this.UserPassword = string.Empty;
        }

        public string Host { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }
    }
}
