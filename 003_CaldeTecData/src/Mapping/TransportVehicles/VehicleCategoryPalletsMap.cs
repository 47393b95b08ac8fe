/*
 * Maps pallet counts per vehicle category: PalletCount is required, and each row belongs to one
 * category through its Pallets collection.
 */
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class VehicleCategoryPalletsMap : AppEntityTypeConfiguration<VehicleCategoryPallets>
    {
        public VehicleCategoryPalletsMap()
        {
            HasKey(x => x.Id);

            Property(x => x.PalletCount)
                .IsRequired();

            HasRequired(x => x.TransportVehicleCategory)
                .WithMany(y => y.Pallets)
                .HasForeignKey(x => x.TransportVehicleCategoryId);
        }
    }
}
