/*
 * Holds one vendor: short and legal names, tax number and office, address, phone, fax and email,
 * an optional country, city and town, a deletion flag and audit fields. Each id sits beside its
 * virtual navigation property.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Vendors
{
    /// <summary>
    /// Vendor that expenses are paid to.
    /// </summary>
    public class Vendor : BaseEntity
    {
        public string VendorShortName { get; set; }
        public string VendorLegalName { get; set; }
        public string TaxNumber { get; set; }
        public string TaxOffice { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// CountryId, CityId and TownId are nullable, unlike Region's, so a vendor can have no
        /// place at all; Country, City and Town are then null.
        /// </summary>
        public int? CountryId { get; set; }
        public int? CityId { get; set; }
        public int? TownId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Nullable, so a vendor can exist without a last updater; LastUpdatedByUser is then null.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
