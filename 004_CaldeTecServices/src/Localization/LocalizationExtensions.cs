using System;
using System.Linq.Expressions;
using System.Reflection;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Localization extensions
    /// </summary>
    public static class LocalizationExtensions
    {
        /// <summary>
        /// Gets the localized text of an enum value: the resource "Enums.{type full name}.{value}"
        /// </summary>
        public static string GetLocalizedEnum<T>(this T enumValue, ILocalizationService localizationService, int languageId)
            where T : struct
        {
            if (localizationService == null)
                throw new ArgumentNullException("localizationService");

            if (!typeof(T).IsEnum)
                throw new ArgumentException("T must be an enumerated type");

            var resourceName = string.Format("Enums.{0}.{1}", typeof(T).ToString(), enumValue.ToString());
            var result = localizationService.GetResource(resourceName, languageId);

            //no resource: the value's name
            if (string.IsNullOrEmpty(result) || result == resourceName)
                result = enumValue.ToString();

            return result;
        }

        /// <summary>
        /// Gets the localized text of an enum value in the working language
        /// </summary>
        public static string GetLocalizedEnum<T>(this T enumValue, ILocalizationService localizationService, IWorkContext workContext)
            where T : struct
        {
            if (workContext == null)
                throw new ArgumentNullException("workContext");

            return GetLocalizedEnum(enumValue, localizationService, workContext.WorkingLanguage.Id);
        }

        /// <summary>
        /// Gets a localized property of an entity in the working language
        /// </summary>
        public static string GetLocalized<T>(this T entity, Expression<Func<T, string>> keySelector)
            where T : BaseEntity
        {
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            return GetLocalized(entity, keySelector, workContext.WorkingLanguage.Id);
        }

        /// <summary>
        /// Gets a localized property of an entity; with no localized value the property itself
        /// (when returnDefaultValue is set)
        /// </summary>
        public static string GetLocalized<T>(this T entity, Expression<Func<T, string>> keySelector, int languageId,
            bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true)
            where T : BaseEntity
        {
            if (entity == null)
                return null;

            var member = keySelector.Body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo))
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", keySelector));

            string result = null;
            if (languageId > 0)
            {
                var localizedEntityService = EngineContext.Current.Resolve<ILocalizedEntityService>();
                result = localizedEntityService.GetLocalizedValue(languageId, entity.Id, GetUnproxiedName(entity), member.Member.Name);
            }

            if (string.IsNullOrEmpty(result) && returnDefaultValue)
                result = keySelector.Compile()(entity);

            return result;
        }

        /// <summary>
        /// Entity type name without the EF proxy
        /// </summary>
        internal static string GetUnproxiedName(BaseEntity entity)
        {
            var type = entity.GetType();
            if (type.BaseType != null && type.Namespace == "System.Data.Entity.DynamicProxies")
                type = type.BaseType;
            return type.Name;
        }
    }
}
