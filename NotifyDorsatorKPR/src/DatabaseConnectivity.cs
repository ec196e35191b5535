namespace dorvaRel
{
    /// <summary>
    /// Holds the Firebird connection target; the password is kept as plain text alongside the other
    /// fields.
    /// </summary>
    public class DatabaseConnectivity
    {
        /// <summary>
        /// Database and credentials start empty, so a connection must be configured before use;
        /// only the host has a usable default.
        /// </summary>
        public DatabaseConnectivity()
        {
            Host = "localhost";
            Database = string.Empty;
            UserLogin = string.Empty;
            UserPassword = string.Empty;
        }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        public string Host { get; set; }
        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        public string Database { get; set; }
        /// <summary>
        /// Gets or sets the user login.
        /// </summary>
        /// <value>
        /// The user login.
        /// </value>
        public string UserLogin { get; set; }
        /// <summary>
        /// Gets or sets the user password.
        /// </summary>
        /// <value>
        /// The user password.
        /// </value>
        public string UserPassword { get; set; }
    }
}
