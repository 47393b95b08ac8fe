using System.Collections.Generic;
using System.Data.Entity;
using CaldeTec.Core;

namespace CaldeTec.Data
{
    /// <summary>
    /// The database context the repositories and services work through.
    /// </summary>
    public interface IDbContext
    {
        /// <summary>
        /// Gets the set of the entities of one type.
        /// </summary>
        /// <typeparam name="TEntity">Entity type</typeparam>
        IDbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity;

        /// <summary>
        /// Saves the changes of the tracked entities.
        /// </summary>
        /// <returns>The number of rows written</returns>
        int SaveChanges();

        /// <summary>
        /// Runs a query and reads its rows as elements of the given type. SQL Server call forms are
        /// adapted to the database in use.
        /// </summary>
        /// <typeparam name="TElement">Element type</typeparam>
        /// <param name="sql">The SQL text</param>
        /// <param name="parameters">Parameters: DbParameters, or values for {0}, {1} ...</param>
        IEnumerable<TElement> SqlQuery<TElement>(string sql, params object[] parameters);

        /// <summary>
        /// Runs a command. SQL Server call forms are adapted to the database in use; output
        /// parameters come back filled.
        /// </summary>
        /// <param name="sql">The SQL text</param>
        /// <param name="doNotEnsureTransaction">false to run the command in a transaction</param>
        /// <param name="timeout">Timeout in seconds; null keeps the default</param>
        /// <param name="parameters">Parameters: DbParameters, or values for {0}, {1} ...</param>
        /// <returns>The number of rows affected</returns>
        int ExecuteSqlCommand(string sql, bool doNotEnsureTransaction = false, int? timeout = null, params object[] parameters);

        /// <summary>
        /// Stops tracking an entity.
        /// </summary>
        /// <param name="entity">Entity</param>
        void Detach(object entity);

        /// <summary>
        /// Gets or sets whether lazy-loading proxies are created for the entities read.
        /// </summary>
        bool ProxyCreationEnabled { get; set; }

        /// <summary>
        /// Gets the name of the table an entity type is stored in.
        /// </summary>
        /// <typeparam name="T">Entity type</typeparam>
        string GetTableName<T>() where T : BaseEntity;
    }
}
