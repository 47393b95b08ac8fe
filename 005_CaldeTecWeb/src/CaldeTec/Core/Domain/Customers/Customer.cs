/*
 * Persisted customer record: name, contact and tax details, optional town, city and country ids,
 * type, category and guest type ids, audit fields and a bool deletion flag.
 */
using System;
using CaldeTec.Core;

namespace CaldeTec.Core.Domain.Customers
{
    public partial class Customer : BaseEntity
    {
        public override int Id { get; set; }
        public int? TownId { get; set; }
        public int? CityId { get; set; }
        public int? CountryId { get; set; }
        public int? CustomerTypeId { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string WebSite { get; set; }
        public string Fax { get; set; }
        public string TaxOffice { get; set; }
        /// <summary>
        /// CustomerModelValidator requires the form value to be exactly ten characters long and not
        /// used by any other stored customer.
        /// </summary>
        public string TaxNumber { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        public int CreatedByUserId { get; set; }
        public int? UpdatedByUserId { get; set; }
        public DateTime Created { get; set; }
        public DateTime? Updated { get; set; }
        public bool Deleted { get; set; }
        public int? Duration { get; set; }

        public int? CustomerCategoryId { get; set; }
        public int? GuestTypeId { get; set; }
    }
}
