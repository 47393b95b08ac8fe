using System;

using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Materials
{
    /// <summary>
    /// Product group under a material group, carrying the load type, transport type, pallet
    /// quantity and UN dangerous-goods details used for UETDS road-transport reporting.
    /// </summary>
    public class MaterialProductGroup : BaseEntity
    {
        public int MaterialGroupId { get; set; }
        public string ProductGroupName { get; set; }
        public int UETDSLoadTypeId { get; set; }
        /// <summary>
        /// Held as a plain integer with no navigation property, unlike UETDSLoadTypeId.
        /// </summary>
        public int UETDSTransportType { get; set; }
        public decimal UETDSQuantityPerPallet { get; set; }
        public int UnitOfMeasureId { get; set; }
        /// <summary>
        /// UN number kept as a string; may be empty for goods that are not dangerous.
        /// </summary>
        public string UETDSUNNumber { get; set; }
        public int UETDSUNCarryType { get; set; }
        public bool IsDeleted { get; set; }
        #region Record management
        /// <summary>
        /// Gets or sets the date and time of creation.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Gets or sets the identifier of user which created this entity.
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Gets or sets the date and time of last update.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Gets or sets the identifier of user which last updated this entity.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        #endregion

        #region Navigation Properties
        public virtual MaterialGroup MaterialGroup { get; set; }
        public virtual UnitOfMeasure UnitOfMeasure { get; set; }
        public virtual UETDSLoadType UETDSLoadType { get; set; }
        /// <summary>
        /// Navigation for CreatedByUserId; the property name is spelled as shown.
        /// </summary>
        public virtual User CreadtedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
        #endregion
    }
}
