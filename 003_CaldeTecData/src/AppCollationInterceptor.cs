using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace CaldeTec.Data
{
    /// <summary>
    /// Answers the driver's SHOW COLLATION with a list it can read: MariaDB lists collations with
    /// NULL ids and names utf8 "utf8mb3", which MySql.Data 6.9 cannot read. Registered in the
    /// connection string (commandinterceptors).
    /// </summary>
    public class AppCollationInterceptor : BaseCommandInterceptor
    {
        #region Fields

        private const string CollationQuery = "SELECT COLLATION_NAME AS Collation, REPLACE(CHARACTER_SET_NAME,'utf8mb3','utf8') AS Charset, ID AS Id FROM information_schema.COLLATIONS WHERE ID IS NOT NULL";

        #endregion

        #region Methods

        /// <summary>
        /// Gives a connection string that registers this interceptor.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <returns>The connection string with the interceptor</returns>
        public static string AddTo(string connectionString)
        {
            var builder = new MySqlConnectionStringBuilder(connectionString);
            if (string.IsNullOrEmpty(builder.CommandInterceptors))
                builder.CommandInterceptors = typeof(AppCollationInterceptor).AssemblyQualifiedName;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Runs the readable collation query in place of SHOW COLLATION.
        /// </summary>
        /// <param name="sql">The statement</param>
        /// <param name="behavior">Command behaviour</param>
        /// <param name="returnValue">The reader given back</param>
        /// <returns>true when the statement was answered here</returns>
        public override bool ExecuteReader(string sql, CommandBehavior behavior, ref MySqlDataReader returnValue)
        {
            if (!sql.TrimStart().StartsWith("SHOW COLLATION", StringComparison.OrdinalIgnoreCase))
                return false;
            returnValue = new MySqlCommand(CollationQuery, ActiveConnection).ExecuteReader(behavior);
            return true;
        }

        #endregion
    }
}
