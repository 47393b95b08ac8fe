/*
 * License record with a name, a code and an active flag.
 */
namespace CaldeTec.Core.Domain.Transport
{
    public class TransportationLicense:BaseEntity
    {
        public string LicenseName { get; set; }
        public string LicenseCode { get; set; }
        public bool IsActive { get; set; }
    }


}
