using System;
using System.Linq.Expressions;
using CaldeTec.Core;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Localized entity service: per-language values of entity properties
    /// </summary>
    public partial interface ILocalizedEntityService
    {
        /// <summary>
        /// Gets the localized value of a property, or null
        /// </summary>
        string GetLocalizedValue(int languageId, int entityId, string localeKeyGroup, string localeKey);

        /// <summary>
        /// Saves the localized value of a property
        /// </summary>
        void SaveLocalizedValue<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId)
            where T : BaseEntity;
    }
}
