/*
 * Defines a company category with a display name, an icon class, role flags for truck driver,
 * broker, logistics carrier and shipper, and an active flag. Two lazily created collections list
 * the user roles and transportation licenses tied to the category.
 */
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyCategory : BaseEntity
    {
        public string CategoryName { get; set; }
        public string CategoryIconClass { get; set; }
        /// <summary>
        /// The four role flags are independent booleans, so a category may set several of them or
        /// none.
        /// </summary>
        public bool IsTruckDriver { get; set; }
        public bool IsBroker { get; set; }
        public bool IsLogisticsCarrier { get; set; }
        public bool IsShipper { get; set; }
        public bool IsActive { get; set; }

        private ICollection<CompanyCategoryRoles> _companyCategoryUserRoles;
        public virtual ICollection<CompanyCategoryRoles> CompanyCategoryUserRoles
        {
            get => _companyCategoryUserRoles ?? (_companyCategoryUserRoles = new List<CompanyCategoryRoles>());
            protected set => _companyCategoryUserRoles = value;
        }


        private ICollection<CompanyCategoryTransportationLicense> _companyCategoryTransportationLicenses;
        public virtual ICollection<CompanyCategoryTransportationLicense> CompanyCategoryTransportationLicenses
        {
            get => _companyCategoryTransportationLicenses ?? (_companyCategoryTransportationLicenses = new List<CompanyCategoryTransportationLicense>());
            protected set => _companyCategoryTransportationLicenses = value;
        }


    }
}
