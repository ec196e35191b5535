/*
 * Pairs a server name with a database name; both start as empty strings, not null.
 */
namespace dorvaRel.ORM.Models.Aplikacja
{
    public class HostDatabaseData
    {
        public HostDatabaseData()
        {
            Server = string.Empty;
            Database = string.Empty;
        }

        public string Server { get; set; }
        public string Database { get; set; }
    }
}
