/*
 * Records a taxed fuel price per liter supplied by a customer for a date range. The price may be
 * narrowed to a company and a transport destination, both of which are nullable.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;


namespace CaldeTec.Core.Domain.Fuel
{
    public class FuelPriceFromCustomer : BaseEntity
    {
        public int? CompanyId { get; set; }
        public virtual Company Company { get; set; }

        public int CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        public int? TransportDestinationId { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }

        /// <summary>
        /// Both ends of the range are required, and nothing here checks that From comes before To
        /// or that the ranges for one customer do not overlap.
        /// </summary>
        public DateTime EffectiveFromDate { get; set; }
        public DateTime EffectiveToDate { get; set; }
        public decimal FuelPricePerLiterWithTax { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
