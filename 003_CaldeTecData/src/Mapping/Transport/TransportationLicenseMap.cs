/*
 * Configures Entity Framework storage for TransportationLicense: Id is the key, and LicenseName
 * and LicenseCode are both non-null columns of at most 250 characters each.
 */
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Data.Mapping.Transport
{
    public class TransportationLicenseMap : AppEntityTypeConfiguration<TransportationLicense>
    {
        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportationLicenseMap() : base()
        {
            this.HasKey(t => t.Id);

            //Properties
            this.Property(t => t.LicenseName).IsRequired().HasMaxLength(250);
            this.Property(t => t.LicenseCode).IsRequired().HasMaxLength(250);
        }
    }
}
