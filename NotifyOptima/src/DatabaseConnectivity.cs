/*
 * Holds the database connection parameters. A new instance points at the local OPTIMA instance,
 * with an empty database name, empty configuration database name and empty credentials.
 */
namespace dorvaRel
{
	public class DatabaseConnectivity
	{
		public DatabaseConnectivity()
		{
			Host = @"(local)\OPTIMA";
			Database = string.Empty;
			ConfigDatabase = string.Empty;
			UserLogin = string.Empty;
			UserPassword = string.Empty;
		}
		public string Host { get; set; }
		public string Database { get; set; }
		public string ConfigDatabase { get; set; }
		public string UserLogin { get; set; }
		public string UserPassword { get; set; }
		/// <summary>
		/// Both timeouts keep their initializer values, 30 and 60, because the constructor does not
		/// assign them.
		/// </summary>
		public int ConnectionTimeout { get; set; } = 30;
		public int CommandTimeout { get; set; } = 60;
	}
}
