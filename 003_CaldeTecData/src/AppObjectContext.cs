using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using CaldeTec.Core;
using MySql.Data.Entity;
using MySql.Data.MySqlClient;

namespace CaldeTec.Data
{
    /// <summary>
    /// The application's database context on MariaDB: every map of this assembly, singular table names.
    /// </summary>
    [DbConfigurationType(typeof(MySqlEFConfiguration))]
    public class AppObjectContext : DbContext, IDbContext
    {
        #region Ctor

        static AppObjectContext()
        {
            // The schema is created by the data provider's InitDatabase, not on first use.
            Database.SetInitializer<AppObjectContext>(null);
            DbInterception.Add(new AppLikeParameterInterceptor());
        }

        /// <summary>
        /// Creates a context on a connection string; the collation interceptor is added to it.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public AppObjectContext(string connectionString)
            : base(AppCollationInterceptor.AddTo(connectionString))
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the maps of this assembly.
        /// </summary>
        /// <param name="modelBuilder">Model builder</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Configurations.AddFromAssembly(typeof(AppObjectContext).Assembly);
            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// Gets the set of the entities of one type.
        /// </summary>
        /// <typeparam name="TEntity">Entity type</typeparam>
        public new IDbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity
        {
            return base.Set<TEntity>();
        }

        /// <summary>
        /// Runs a query, with SQL Server call forms adapted to MariaDB.
        /// </summary>
        /// <typeparam name="TElement">Element type</typeparam>
        /// <param name="sql">The SQL text</param>
        /// <param name="parameters">Parameters</param>
        public IEnumerable<TElement> SqlQuery<TElement>(string sql, params object[] parameters)
        {
            return Database.SqlQuery<TElement>(AppSqlDialect.Adapt(sql), AppSqlDialect.ToProviderParameters(parameters));
        }

        /// <summary>
        /// Runs a command, with SQL Server call forms adapted to MariaDB; output parameters come back filled.
        /// </summary>
        /// <param name="sql">The SQL text</param>
        /// <param name="doNotEnsureTransaction">false to run the command in a transaction</param>
        /// <param name="timeout">Timeout in seconds</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>The number of rows affected</returns>
        public int ExecuteSqlCommand(string sql, bool doNotEnsureTransaction = false, int? timeout = null, params object[] parameters)
        {
            var command = AppSqlDialect.Adapt(sql);
            var used = AppSqlDialect.ToProviderParameters(parameters);
            var previousTimeout = Database.CommandTimeout;
            if (timeout.HasValue)
                Database.CommandTimeout = timeout;
            try
            {
                var result = used.OfType<MySqlParameter>().Any(p => p.Direction != ParameterDirection.Input)
                    ? ExecuteProcedure(command, used.Cast<MySqlParameter>().ToArray())
                    : Database.ExecuteSqlCommand(doNotEnsureTransaction ? TransactionalBehavior.DoNotEnsureTransaction : TransactionalBehavior.EnsureTransaction, command, used);
                AppSqlDialect.CopyOutputValues(parameters, used);
                return result;
            }
            finally
            {
                Database.CommandTimeout = previousTimeout;
            }
        }

        /// <summary>
        /// Stops tracking an entity.
        /// </summary>
        /// <param name="entity">Entity</param>
        public void Detach(object entity)
        {
            Entry(entity).State = EntityState.Detached;
        }

        /// <summary>
        /// Gets the name of the table an entity type is stored in.
        /// </summary>
        /// <typeparam name="T">Entity type</typeparam>
        public string GetTableName<T>() where T : BaseEntity
        {
            var entitySet = ((IObjectContextAdapter)this).ObjectContext.CreateObjectSet<T>().EntitySet;
            var mapping = ((IObjectContextAdapter)this).ObjectContext.MetadataWorkspace
                .GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                .EntitySetMappings.Single(m => m.EntitySet.Name == entitySet.Name);
            var table = mapping.EntityTypeMappings.First().Fragments.Single().StoreEntitySet;
            return (string)table.MetadataProperties["Table"].Value ?? table.Name;
        }

        /// <summary>
        /// Runs a CALL with output parameters as a stored-procedure command, which is how MariaDB
        /// hands output values back: each argument is named after the procedure's parameter at its place.
        /// </summary>
        private int ExecuteProcedure(string call, MySqlParameter[] parameters)
        {
            var name = AppSqlDialect.ParseCall(call, out var arguments);
            var names = Database.SqlQuery<string>(
                "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION",
                new MySqlParameter("@name", name)).ToList();
            var connection = (MySqlConnection)Database.Connection;
            var opened = connection.State != ConnectionState.Open;
            if (opened)
                connection.Open();
            try
            {
                using (var command = new MySqlCommand(name, connection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Transaction = Database.CurrentTransaction?.UnderlyingTransaction as MySqlTransaction;
                    if (Database.CommandTimeout.HasValue)
                        command.CommandTimeout = Database.CommandTimeout.Value;
                    var given = arguments.Select(a => parameters.First(p => "@" + p.ParameterName.TrimStart('@') == a)).ToList();
                    for (var i = 0; i < given.Count; i++)
                        command.Parameters.Add(new MySqlParameter("@" + names[i], given[i].Value) { Direction = given[i].Direction, DbType = given[i].DbType });
                    var result = command.ExecuteNonQuery();
                    for (var i = 0; i < given.Count; i++)
                        if (given[i].Direction != ParameterDirection.Input)
                            given[i].Value = command.Parameters[i].Value;
                    return result;
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether lazy-loading proxies are created for the entities read.
        /// </summary>
        public bool ProxyCreationEnabled
        {
            get { return Configuration.ProxyCreationEnabled; }
            set { Configuration.ProxyCreationEnabled = value; }
        }

        #endregion
    }
}
