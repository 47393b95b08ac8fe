/*
 * Links a request destination material to one vehicle of a transport order, with optional loading
 * and sub-loading types, optional pallet, container and size figures, a required order weight and
 * audit fields.
 */
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderVehicleMaterial : BaseEntity
    {
        public int TransportOrderId { get; set; }
        public int TransportOrderVehicleId { get; set; }
        public int TransportRequestDestinationMaterialId { get; set; }
        public int? LoadingTypeId { get; set; }
        public int? SubLoadingTypeId { get; set; }
        /// <summary>
        /// All quantity and size fields are nullable, so null means not given rather than zero.
        /// </summary>
        public int? PalletCount { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        /// <summary>
        /// Volume is stored alongside Height, Width and Length; this class does not compute one
        /// from the others.
        /// </summary>
        public decimal? Volume { get; set; }
        public int? ContainerCount { get; set; }
        /// <summary>
        /// The only required measure; an unset value is 0.
        /// </summary>
        public decimal OrderWeight { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        #region Navigation properties

        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportOrderVehicle TransportOrderVehicle { get; set; }
        public virtual TransportRequestDestinationMaterial TransportRequestDestinationMaterial { get; set; }
        public virtual LoadingType LoadingType { get; set; }
        /// <summary>
        /// Both properties point at LoadingType, one through LoadingTypeId and one through
        /// SubLoadingTypeId.
        /// </summary>
        public virtual LoadingType SubLoadingType { get; set; }
        public virtual User AddedByUser { get; set; }

        #endregion
    }
}
