using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Data;

namespace CaldeTec.Web
{
    /// <summary>
    /// Entity helper for controllers: gives an entity built from a posted form the change-tracking
    /// proxy of the data context, so that its navigation properties load once it is saved.
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public class GenericHelper<T> where T : BaseEntity
    {
        #region Fields

        private readonly IDbContext _dbContext;

        #endregion

        #region Ctor

        public GenericHelper(IDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a proxy instance of the entity type created by the data context, holding the
        /// entity's scalar values (value types and strings). Navigation properties are not copied;
        /// the proxy loads them from their foreign keys. An entity the context already tracks is
        /// returned as it is.
        /// </summary>
        /// <param name="entity">Entity</param>
        public virtual T GetProxiedEntity(T entity)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            if (_dbContext.Set<T>().Local.Contains(entity))
                return entity;

            var proxy = _dbContext.Set<T>().Create();
            var properties = typeof(T).GetProperties()
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]));

            foreach (var property in properties)
                property.SetValue(proxy, property.GetValue(entity));

            return proxy;
        }

        #endregion
    }
}
