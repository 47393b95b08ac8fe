/*
 * Stores and reads per-language values of entity properties as GenericAttribute rows. A value is
 * matched by entity id, key group and a key of the form "Localized.{property}.{languageId}";
 * property Name in language 2 gives "Localized.Name.2". The reader takes the property name and key
 * group as plain strings. Callers must therefore pass the same group that SaveLocalizedValue
 * derives from LocalizationExtensions.GetUnproxiedName.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Keeps localized property values as GenericAttribute rows: key group is the entity type,
    /// key is "Localized.{property}.{languageId}"
    /// </summary>
    public partial class LocalizedEntityService : ILocalizedEntityService
    {
        #region Fields

        private readonly IRepository<GenericAttribute> _genericAttributeRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public LocalizedEntityService(IRepository<GenericAttribute> genericAttributeRepository)
        {
            this._genericAttributeRepository = genericAttributeRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the localized value of a property, or null
        /// </summary>
        public virtual string GetLocalizedValue(int languageId, int entityId, string localeKeyGroup, string localeKey)
        {
            var key = string.Format("Localized.{0}.{1}", localeKey, languageId);
            // No matching row gives null through FirstOrDefault; the query has no ordering, so if
            // several rows share the key, any one of them may be returned.
            return _genericAttributeRepository.Table
                .Where(ga => ga.EntityId == entityId && ga.KeyGroup == localeKeyGroup && ga.Key == key)
                .Select(ga => ga.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// Saves the localized value of a property; an empty value deletes it
        /// </summary>
        public virtual void SaveLocalizedValue<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId)
            where T : BaseEntity
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            // Only a plain property access such as x => x.Name gets through. A method call like x
            // => x.Name.Trim() has no MemberExpression body, and a field access yields a member
            // that is not a PropertyInfo, so both throw.
            var member = keySelector.Body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo))
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", keySelector));

            var keyGroup = LocalizationExtensions.GetUnproxiedName(entity);
            var key = string.Format("Localized.{0}.{1}", member.Member.Name, languageId);
            var prop = _genericAttributeRepository.Table
                .FirstOrDefault(ga => ga.EntityId == entity.Id && ga.KeyGroup == keyGroup && ga.Key == key);

            // There are three outcomes. An existing row is deleted for a null or whitespace value
            // and overwritten for any other value. With no row, only a non-blank value inserts
            // one, so a blank value never leaves an empty row behind. Values are stored as given,
            // untrimmed.
            if (prop != null)
            {
                if (string.IsNullOrWhiteSpace(localeValue))
                    _genericAttributeRepository.Delete(prop);
                else
                {
                    prop.Value = localeValue;
                    _genericAttributeRepository.Update(prop);
                }
            }
            else if (!string.IsNullOrWhiteSpace(localeValue))
            {
                _genericAttributeRepository.Insert(new GenericAttribute
                {
                    EntityId = entity.Id,
                    KeyGroup = keyGroup,
                    Key = key,
                    Value = localeValue
                });
            }
        }

        #endregion
    }
}
