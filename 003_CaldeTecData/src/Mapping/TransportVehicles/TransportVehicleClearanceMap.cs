/*
 * Maps the clearance entity, which is the root of the clearance tables. It must reference a
 * company and a creating user, may reference a vehicle, destination, approver and updater, and
 * holds three many-to-many lists. None of its single links cascade, so the database refuses to
 * delete a company, vehicle, destination or user while a clearance still points at it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleClearanceMap : AppEntityTypeConfiguration<TransportVehicleClearance>
    {
        public TransportVehicleClearanceMap()
        {
            HasKey(x => x.Id);

            HasRequired(x => x.Company).WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicle).WithMany()
                .HasForeignKey(x => x.TransportVehicleId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportDestination).WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.ApprovedByUser)
                .WithMany()
                .HasForeignKey(x => x.ApprovedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.UpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.UpdatedByUserId)
                .WillCascadeOnDelete(false);

            // WithMany() with no argument means regions keep no list of clearances. The link lives
            // only in the named join table, with one row per clearance-region pair, and the two
            // mappings below follow the same pattern for transport orders and warehouses.
            HasMany(x => x.Regions)
                .WithMany()
                .Map(m => m.ToTable("TransportVehicleClearanceRegionMapping"));

            HasMany(x => x.TransportOrders)
                .WithMany()
                .Map(m => m.ToTable("TransportVehicleClearanceTransportOrdersMapping"));

            HasMany(x => x.Warehouses)
                .WithMany()
                .Map(m => m.ToTable("TransportVehicleClearanceWarehouseMapping"));
        }
    }
}
