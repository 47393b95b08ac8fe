/*
 * Maps the license owner entity, which has a required name of up to 200 characters. Its company
 * link is optional, and with cascade off a company cannot be deleted while owners reference it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleLicenseOwnerMap : AppEntityTypeConfiguration<TransportVehicleLicenseOwner>
    {
        public TransportVehicleLicenseOwnerMap()
        {
            HasKey(x => x.Id);

            Property(x => x.LicenseOwnerName).IsRequired().HasMaxLength(200);

            HasOptional(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);
        }
    }
}
