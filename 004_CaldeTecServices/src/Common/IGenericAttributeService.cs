using System.Collections.Generic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// Generic attribute service: free key/value pairs of an entity
    /// </summary>
    public partial interface IGenericAttributeService
    {
        /// <summary>
        /// Gets the attributes of an entity
        /// </summary>
        IList<GenericAttribute> GetAttributesForEntity(int entityId, string keyGroup);

        /// <summary>
        /// Saves an attribute; a null or empty value deletes it
        /// </summary>
        void SaveAttribute<TPropType>(BaseEntity entity, string key, TPropType value);
    }
}
