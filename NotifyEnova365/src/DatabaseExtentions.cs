/*
 * Extension methods on DbCommand that adapt T-SQL command text for MySQL connections and attach
 * parameters. The two rewrite methods look at the command's Connection type and leave the text
 * untouched for any other provider. They return the same command instance, so calls can be
 * chained. The two parameter helpers build each parameter through the command's own
 * CreateParameter, so the parameter type matches the connection's provider.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace dorvaRel
{
    /// <summary>
    /// Metody dopisujące dodatkowe parametry do poleceń SQL
    /// </summary>
    static class DatabaseExtentions
    {
        /// <summary>
        /// Call this only after CommandText and Connection are set, because it prefixes the
        /// existing text. Each call adds the cp1250_general_ci SET statement again, so calling it
        /// twice prefixes the batch twice.
        /// </summary>
        public static DbCommand SetMySQLCollation(this DbCommand cmd)
        {
            if (cmd.Connection is MySql.Data.MySqlClient.MySqlConnection)
            {
                cmd.CommandText = "SET collation_connection = 'cp1250_general_ci'; \r\n" + cmd.CommandText;
            }
            return cmd;
        }

        /// <summary>
        /// Rewrites by plain text replacement, so only the exact spellings below are matched.
        /// Connection must be assigned before the call; without it the type check fails and the
        /// T-SQL text stays unchanged.
        /// </summary>
        public static DbCommand PrepareForMySQL(this DbCommand cmd)
        {
            if (cmd.Connection is MySql.Data.MySqlClient.MySqlConnection)
            {
                string commandText = cmd.CommandText;

                commandText = commandText.Replace("SCOPE_IDENTITY()", "LAST_INSERT_ID()"); // In a MySQL

                // The OpenSession and CloseSession calls are removed entirely on MySQL, so a batch
                // that contains them runs without them.
                commandText = commandText.Replace("EXECUTE OpenSession;", "");
                commandText = commandText.Replace("EXECUTE CloseSession;", "");

                // DECLARE intNewJobHistoryID INT;
                // SET intNewJobHistoryID = NULL;
                commandText = Regex.Replace(commandText, @"DECLARE (?<variable>\S+) INT;",
                    (m) => { return "SET " + m.Groups["variable"].Value+ " = NULL;"; });

                // replace backslash
                commandText = commandText.Replace(@"'\'", @"'\\'");

                // Only LEN( preceded by a space or an opening parenthesis is replaced. For
                // example, "x=LEN(a)" keeps LEN because the character before it is '='.
                commandText = commandText.Replace(@" LEN(", " LENGTH(");
                commandText = commandText.Replace(@"(LEN(", "(LENGTH(");

                // Only the spelling without a space is removed; "WITH (ROWLOCK)" would stay in the
                // text.
                commandText = commandText.Replace(@"WITH(ROWLOCK)", "");

                cmd.CommandText = commandText;
            }
            return cmd;

        }

        /// <summary>
        /// Sets DbType and Size explicitly instead of letting the provider infer them from the
        /// value. The value is assigned after the type.
        /// </summary>
        public static void AddParameterWithValueAndType(this DbCommand cmd, string parameterName, object parameterValue, System.Data.DbType dbType, int size)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = parameterName;
            p.DbType = dbType;
            p.Size = size;
            p.Value = parameterValue;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// No DbType or Size is set, so the provider derives the parameter type from the runtime
        /// type of parameterValue.
        /// </summary>
        public static void AddParameterWithValue(this DbCommand cmd, string parameterName, object parameterValue)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = parameterName;
            p.Value = parameterValue;
            cmd.Parameters.Add(p);
        }
    }
}
