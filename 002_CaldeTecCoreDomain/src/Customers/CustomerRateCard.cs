/*
 * Defines a transfer price for a customer, valid between two dates. The price can be narrowed by
 * optional destination, vehicle, material, company and location ids and an optional km range. The
 * required fields are the customer, transfer type, price, validity dates, price type and currency.
 * Every other filter id is nullable.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Customers
{
    public class CustomerRateCard : BaseEntity
    {
        
        public int CustomerId { get; set; }
        public int TransferTypeId { get; set; }
        public int? TransportDestinationId { get; set; }
        /// <summary>
        /// There are two destination ids. TransportDestination and ParentTransportDestination both
        /// point at TransportDestination rows.
        /// </summary>
        public int? ParentTransportDestinationId { get; set; }
        public int? TransportVehicleTypeId { get; set; }
        public int? MaterialId { get; set; }
        public int? MaterialGroupId { get; set; }
        public int? MaterialProductGroupId { get; set; }
        public int? TransportVehicleCategoryId { get; set; }
        public decimal TransferPrice { get; set; }
        /// <summary>
        /// The validity dates are non-nullable, so every rate card has both bounds. Each defaults
        /// to DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime ValidityStartDate { get; set; }
        public DateTime ValidityEndDate { get; set; }
        /// <summary>
        /// KmRangeFrom and KmRangeTo are nullable decimals, and either may be left null. This type
        /// does not check that From is not above To.
        /// </summary>
        public decimal? KmRangeFrom { get; set; }
        public decimal? KmRangeTo { get; set; }
        public int PriceTypeId { get; set; }
        public int CurrencyId { get; set; }
        public int? CompanyId { get; set; }
        public int? CountryId { get; set; }
        public int? CityId { get; set; }
        public int? TownId { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }

        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable, unlike the creation fields.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }
        public virtual Company Company { get; set; }
        public virtual PriceType PriceType { get; set; }
        public virtual Material Material { get; set; }
        public virtual MaterialGroup MaterialGroup { get; set; }
        public virtual MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual TransportDestination ParentTransportDestination { get; set; }
        public virtual TransferType TransferType { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual Currency Currency { get; set; }


    }
}
