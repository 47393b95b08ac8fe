/*
 * Join row pairing a company category with a transportation license.
 * CompanyCategory.CompanyCategoryTransportationLicenses collects rows of this type.
 */
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyCategoryTransportationLicense : BaseEntity
    {
        public int CompanyCategoryId { get; set; }
        public int TransportationLicenseId { get; set; }


        public virtual CompanyCategory CompanyCategory { get; set; }
        public virtual TransportationLicense TransportationLicense { get; set; }
    }
}
