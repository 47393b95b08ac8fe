using CaldeTec.Core.Configuration;
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace CaldeTec.Services.Configuration
{
    /// <summary>
    /// Represents settings extensions
    /// </summary>
    public static class SettingExtensions
    {
        /// <summary>
        /// Get setting key (key for caching)
        /// </summary>
        /// <typeparam name="T">Entity type</typeparam>
        /// <typeparam name="TPropType">Property type</typeparam>
        /// <param name="entity">Entity</param>
        /// <param name="keySelector">Key selector</param>
        /// <returns>Key</returns>
        public static string GetSettingKey<T, TPropType>(this T entity, Expression<Func<T, TPropType>> keySelector)
            where T : ISettings, new()
        {
            // Key format is the settings type name plus the property name, e.g.
            // "MySettings.PageSize".
            var key = typeof(T).Name;
            // Only a direct member access is accepted; a method call or a converted expression
            // throws.
            if (!(keySelector.Body is MemberExpression member))
                throw new ArgumentException($"Expression '{keySelector}' refers to a method, not a property.");

            // A field member is rejected; only properties form a key.
            if (!(member.Member is PropertyInfo propInfo))
                throw new ArgumentException($"Expression '{keySelector}' refers to a field, not a property.");

            key += "." + propInfo.Name;

            return key;
        }
    }
}
