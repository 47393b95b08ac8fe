/*
 * Maps box types to the database: a required box type name of at most 250 characters, belonging to
 * one vehicle type.
 */
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleBoxTypeMap : AppEntityTypeConfiguration<TransportVehicleBoxType>
    {
        public TransportVehicleBoxTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.BoxType)
                .IsRequired()
                .HasMaxLength(250);

            // No WillCascadeOnDelete(false) here, so this required link keeps the default cascade
            // behaviour.
            HasRequired(x => x.TransportVehicleType)
                .WithMany(y => y.TransportVehicleBoxTypes)
                .HasForeignKey(x => x.TransportVehicleTypeId);
        }
    }
}
