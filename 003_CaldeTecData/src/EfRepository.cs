using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;

namespace CaldeTec.Data
{
    /// <summary>
    /// Entity Framework repository.
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public partial class EfRepository<T> : IRepository<T> where T : BaseEntity
    {
        #region Fields

        private readonly IDbContext _context;
        private IDbSet<T> _entities;

        #endregion

        #region Ctor

        /// <summary>
        /// Creates a repository on a context.
        /// </summary>
        /// <param name="context">Database context</param>
        public EfRepository(IDbContext context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets an entity by its identifier.
        /// </summary>
        /// <param name="id">Identifier</param>
        public virtual T GetById(object id)
        {
            return Entities.Find(id);
        }

        /// <summary>
        /// Inserts an entity.
        /// </summary>
        /// <param name="entity">Entity</param>
        public virtual void Insert(T entity)
        {
            Entities.Add(entity);
            _context.SaveChanges();
        }

        /// <summary>
        /// Inserts entities.
        /// </summary>
        /// <param name="entities">Entities</param>
        public virtual void Insert(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
                Entities.Add(entity);
            _context.SaveChanges();
        }

        /// <summary>
        /// Saves the changes of a tracked entity.
        /// </summary>
        /// <param name="entity">Entity</param>
        public virtual void Update(T entity)
        {
            _context.SaveChanges();
        }

        /// <summary>
        /// Saves the changes of tracked entities.
        /// </summary>
        /// <param name="entities">Entities</param>
        public virtual void Update(IEnumerable<T> entities)
        {
            _context.SaveChanges();
        }

        /// <summary>
        /// Deletes an entity.
        /// </summary>
        /// <param name="entity">Entity</param>
        public virtual void Delete(T entity)
        {
            Entities.Remove(entity);
            _context.SaveChanges();
        }

        /// <summary>
        /// Deletes entities.
        /// </summary>
        /// <param name="entities">Entities</param>
        public virtual void Delete(IEnumerable<T> entities)
        {
            foreach (var entity in entities.ToList())
                Entities.Remove(entity);
            _context.SaveChanges();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the table of the entities.
        /// </summary>
        public virtual IQueryable<T> Table
        {
            get { return Entities; }
        }

        /// <summary>
        /// Gets the entity set, read on first use.
        /// </summary>
        protected virtual IDbSet<T> Entities
        {
            get { return _entities ?? (_entities = _context.Set<T>()); }
        }

        #endregion
    }
}
