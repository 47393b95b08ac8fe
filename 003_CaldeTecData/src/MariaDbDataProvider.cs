using System;
using System.Data.Common;
using System.Data.Entity.Migrations;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CaldeTec.Core.Data;
using MySql.Data.MySqlClient;

namespace CaldeTec.Data
{
    /// <summary>
    /// The MariaDB data provider: parameters of the MySql.Data driver, stored procedures, and the
    /// database set-up (schema, SQL objects and seed rows).
    /// </summary>
    public class MariaDbDataProvider : IDataProvider
    {
        #region Fields

        private static readonly Regex _separator = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        private static readonly Regex _comment = new Regex(@"^\s*--.*$", RegexOptions.Multiline);
        private static readonly Regex _routine = new Regex(@"\bCREATE\s+(?:OR\s+REPLACE\s+)?(?:DEFINER\s*=\s*\S+\s+)?(PROCEDURE|FUNCTION)\s+(?:IF\s+NOT\s+EXISTS\s+)?`?(\w+)", RegexOptions.IgnoreCase);

        #endregion

        #region Methods

        /// <summary>
        /// Gets a parameter of the MySql.Data driver.
        /// </summary>
        public virtual DbParameter GetParameter()
        {
            return new MySqlParameter();
        }

        /// <summary>
        /// Sets up the database: a new (absent or empty) database gets the schema from the model; then
        /// the procedures and functions of Sql/Procedures/*.sql are dropped and created again in
        /// file-name order; a new database then gets the rows of Sql/Seed/*.sql in file-name order.
        /// A file holds one statement, or several split by lines holding only GO.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="sqlDirectory">The Sql folder; by default the one beside this assembly</param>
        public virtual void InitDatabase(string connectionString, string sqlDirectory = null)
        {
            bool created;
            using (var context = new AppObjectContext(connectionString))
            {
                created = !context.Database.Exists() || context.Database.SqlQuery<long>("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").Single() == 0;
                // One automatic step from the model, with no migration classes: the migrations of
                // Migrations/ only alter an existing database.
                if (created)
                    new DbMigrator(new DbMigrationsConfiguration
                    {
                        AutomaticMigrationsEnabled = true,
                        ContextType = typeof(AppObjectContext),
                        MigrationsAssembly = typeof(AppObjectContext).Assembly,
                        MigrationsNamespace = typeof(AppObjectContext).Namespace
                    }, context).Update();
            }
            sqlDirectory = sqlDirectory ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(MariaDbDataProvider).Assembly.CodeBase).LocalPath), "Sql");
            var builder = new MySqlConnectionStringBuilder(AppCollationInterceptor.AddTo(connectionString)) { AllowUserVariables = true };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                RunFiles(connection, Path.Combine(sqlDirectory, "Procedures"));
                if (created)
                    RunFiles(connection, Path.Combine(sqlDirectory, "Seed"));
            }
        }

        /// <summary>
        /// Runs the statements of the .sql files of a folder in file-name order; a procedure or
        /// function is dropped before it is created.
        /// </summary>
        /// <param name="connection">Open connection</param>
        /// <param name="directory">Folder</param>
        protected virtual void RunFiles(MySqlConnection connection, string directory)
        {
            if (!Directory.Exists(directory))
                return;
            foreach (var file in Directory.GetFiles(directory, "*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal))
                foreach (var statement in _separator.Split(File.ReadAllText(file)).Where(s => _comment.Replace(s, string.Empty).Trim().Length > 0))
                {
                    var routine = _routine.Match(_comment.Replace(statement, string.Empty));
                    if (routine.Success)
                        new MySqlCommand(string.Format("DROP {0} IF EXISTS `{1}`", routine.Groups[1].Value.ToUpperInvariant(), routine.Groups[2].Value), connection).ExecuteNonQuery();
                    new MySqlCommand(statement, connection).ExecuteNonQuery();
                }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether stored procedures are supported: MariaDB has them.
        /// </summary>
        public virtual bool StoredProceduredSupported
        {
            get { return true; }
        }

        #endregion
    }
}
