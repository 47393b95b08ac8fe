using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// Generic attribute extensions
    /// </summary>
    public static class GenericAttributeExtensions
    {
        /// <summary>
        /// Key group of an entity: its type name without the EF proxy
        /// </summary>
        public static string GetKeyGroup(BaseEntity entity)
        {
            var type = entity.GetType();
            if (type.BaseType != null && type.Namespace == "System.Data.Entity.DynamicProxies")
                type = type.BaseType;
            return type.Name;
        }

        /// <summary>
        /// Gets an attribute of an entity; default(T) when it has none
        /// </summary>
        public static TPropType GetAttribute<TPropType>(this BaseEntity entity, string key)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            var genericAttributeService = EngineContext.Current.Resolve<IGenericAttributeService>();
            var prop = genericAttributeService.GetAttributesForEntity(entity.Id, GetKeyGroup(entity))
                .FirstOrDefault(ga => ga.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));

            if (prop == null || string.IsNullOrEmpty(prop.Value))
                return default(TPropType);

            return (TPropType)TypeDescriptor.GetConverter(typeof(TPropType)).ConvertFrom(null, CultureInfo.InvariantCulture, prop.Value);
        }
    }
}
