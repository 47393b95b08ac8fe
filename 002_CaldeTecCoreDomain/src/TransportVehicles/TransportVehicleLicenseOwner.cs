/*
 * License owner with a name and an optional company; a null CompanyId leaves the owner unlinked to
 * any company.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleLicenseOwner : BaseEntity
    {
        public string LicenseOwnerName { get; set; }
        public int? CompanyId { get; set; }
        public virtual Company Company { get; set; }


    }
}
