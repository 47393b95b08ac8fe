/*
 * Stores and reads key/value attributes attached to any entity by entity id and key group. Reads
 * go through the cache, with one entry per entity and key group. SaveAttribute converts the value
 * to an invariant string and then inserts, updates or deletes the row. It then clears every cached
 * attribute list so later reads see the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// Generic attribute service over the GenericAttribute rows; the key group is the entity type name
    /// </summary>
    public partial class GenericAttributeService : IGenericAttributeService
    {
        #region Constants

        /// <summary>
        /// {0} entity id, {1} key group
        /// </summary>
        private const string GENERICATTRIBUTE_KEY = "TMS.genericattribute.{0}-{1}";
        /// <summary>
        /// Every per-entity key starts with this prefix, so RemoveByPattern with it drops the
        /// cached lists of all entities at once, not only the one that changed.
        /// </summary>
        private const string GENERICATTRIBUTE_PATTERN_KEY = "TMS.genericattribute.";

        #endregion

        #region Fields

        private readonly IRepository<GenericAttribute> _genericAttributeRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public GenericAttributeService(IRepository<GenericAttribute> genericAttributeRepository,
            ICacheManager cacheManager)
        {
            this._genericAttributeRepository = genericAttributeRepository;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the attributes of an entity
        /// </summary>
        public virtual IList<GenericAttribute> GetAttributesForEntity(int entityId, string keyGroup)
        {
            // For entity 5 in key group "User" the key is "TMS.genericattribute.5-User"; the query
            // runs only when that key is not already cached.
            var key = string.Format(GENERICATTRIBUTE_KEY, entityId, keyGroup);
            return _cacheManager.Get(key, () => _genericAttributeRepository.Table
                .Where(ga => ga.EntityId == entityId && ga.KeyGroup == keyGroup)
                .ToList());
        }

        /// <summary>
        /// Saves an attribute; a null or empty value deletes it
        /// </summary>
        public virtual void SaveAttribute<TPropType>(BaseEntity entity, string key, TPropType value)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            if (key == null)
                throw new ArgumentNullException("key");

            var keyGroup = GenericAttributeExtensions.GetKeyGroup(entity);
            // Reads the existing row from the table, not from the cache, so the choice between
            // insert, update and delete rests on the stored rows.
            var prop = _genericAttributeRepository.Table
                .FirstOrDefault(ga => ga.EntityId == entity.Id && ga.KeyGroup == keyGroup && ga.Key == key);

            // Uses TypeDescriptor conversion in the invariant culture, so a decimal 1.5 is stored
            // as "1.5" whatever the current culture is; a null value stays null.
            var valueStr = value == null ? null : TypeDescriptor.GetConverter(typeof(TPropType)).ConvertToInvariantString(value);

            if (prop != null)
            {
                // An empty or whitespace-only value deletes an existing row; when there is no row,
                // such a value writes nothing.
                if (string.IsNullOrWhiteSpace(valueStr))
                    _genericAttributeRepository.Delete(prop);
                else
                {
                    prop.Value = valueStr;
                    _genericAttributeRepository.Update(prop);
                }
            }
            else if (!string.IsNullOrWhiteSpace(valueStr))
            {
                _genericAttributeRepository.Insert(new GenericAttribute
                {
                    EntityId = entity.Id,
                    Key = key,
                    KeyGroup = keyGroup,
                    Value = valueStr
                });
            }

            _cacheManager.RemoveByPattern(GENERICATTRIBUTE_PATTERN_KEY);
        }

        #endregion
    }
}
