/*
 * Maps daily out-of-service records, each tying one vehicle to a status and to the user who
 * created it, with an optional last updater.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleDailyOutOfServiceMap : AppEntityTypeConfiguration<TransportVehicleDailyOutOfService>
    {
        public TransportVehicleDailyOutOfServiceMap()
        {
            HasKey(x => x.Id);

            // Every link in this map turns cascade delete off, so deleting a vehicle, status or
            // user that records still point to fails instead of removing those records.
            HasRequired(x => x.TransportVehicle)
                .WithMany(y => y.TransportVehicleOutOfServiceData)
                .HasForeignKey(x => x.TransportVehicleId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportVehicleStatus)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleStatusId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // Optional, so LastUpdatedByUserId may stay null until someone edits the record.
            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
