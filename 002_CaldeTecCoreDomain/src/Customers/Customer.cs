/*
 * Represents a customer with contact, tax and address data. The address is pinned by three
 * required integer ids for country, city and town, each paired with a virtual navigation property,
 * and the adding user is stored as a required id.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Customers
{
    public class Customer : BaseEntity
    {
        public string CustomerName { get; set; }

        public int CountryId { get; set; }

        public int CityId { get; set; }

        public int TownId { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string Notes { get; set; }

        public int AddedByUserId { get; set; }

        public DateTime RecordAddedDate { get; set; }

        public bool IsActive { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Stays null until the record is first updated, whereas RecordAddedDate is non-nullable.
        /// </summary>
        public DateTime? RecordUpdateDate { get; set; }

        public string CustomerAccountCode { get; set; }
        public string TaxOffice { get; set; }
        public string TaxNumber { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }
        public virtual User AddedByUser { get; set; }
    }
}
