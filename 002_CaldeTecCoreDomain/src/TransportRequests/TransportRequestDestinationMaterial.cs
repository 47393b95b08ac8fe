/*
 * One material entry on a transport request destination, holding order references, optional
 * customer, loading and dimension data, and non-nullable weight, transport type and creator
 * fields. Id properties sit beside virtual navigation properties that carry the related rows.
 */
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestDestinationMaterial : BaseEntity
    {
        public int TransportRequestDestinationId { get; set; }
        public int MaterialId { get; set; }
        public int MaterialProductGroupId { get; set; }
        public string DeliveryNumber { get; set; }
        public string SalesOrderNumber { get; set; }
        public int? CustomerId { get; set; }
        public int? CustomerTransportDestinationId { get; set; }
        public int? LoadingTypeId { get; set; }
        /// <summary>
        /// Also a LoadingType Id, read through SubLoadingType, so both loading fields share the one
        /// LoadingType table.
        /// </summary>
        public int? SubLoadingTypeId { get; set; }
        public int? PalletCount { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        /// <summary>
        /// Stored on its own; nothing here derives Volume from Height, Width and Length.
        /// </summary>
        public decimal? Volume { get; set; }
        public int? ContainerCount { get; set; }
        /// <summary>
        /// Not nullable, unlike the other measures, so it defaults to 0 when unset.
        /// </summary>
        public decimal OrderWeight { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// Has no navigation property in this class.
        /// </summary>
        public int? LoadingTransportRequestDestinationMaterialId { get; set; }
        /// <summary>
        /// Non-nullable, resolved through the TransportType navigation property.
        /// </summary>
        public int TransportTypeId { get; set; }
        public string Description { get; set; }
        public decimal? StandardPalletWeightKg { get; set; }
        public decimal? StandardPrice { get; set; }
        public string UnNumber { get; set; }

        public virtual TransportRequestDestination TransportRequestDestination { get; set; }
        public virtual Materials.Material Material { get; set; }
        public virtual Materials.MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual Customers.Customer Customer { get; set; }
        public virtual TransportDestinations.TransportDestination CustomerTransportDestination { get; set; }
        public virtual Transport.LoadingType LoadingType { get; set; }
        public virtual Transport.LoadingType SubLoadingType { get; set; }
        public virtual Users.User AddedByUser { get; set; }
        public virtual Transport.TransportType TransportType { get; set; }
    }
}
