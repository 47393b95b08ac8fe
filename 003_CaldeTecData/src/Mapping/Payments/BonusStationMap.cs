/*
 * Maps bonus stations. Each row joins a customer, a region, loading and unloading destinations, a
 * vehicle type and category, a material group and product group, a transfer type and two users,
 * along with validity dates and settlement and clearance portion amounts.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Payments
{
    public class BonusStationMap : AppEntityTypeConfiguration<BonusStation>
    {
        public BonusStationMap()
        {
            HasKey(b => b.Id);
            // No length limit is set, so Name falls to the default string column size.
            Property(b => b.Name).IsRequired();
            Property(b => b.CustomerId).IsRequired();
            Property(b => b.PortionAmountSettlement).IsRequired();
            Property(b => b.PortionAmountClearance).IsRequired();
            Property(b => b.StartDate).IsRequired();
            Property(b => b.EndDate).IsRequired();
            Property(b => b.IsDeleted).IsRequired();
            Property(b => b.IsActive).IsRequired();
            Property(b => b.CreatedUserId).IsRequired();
            Property(b => b.CreatedOn).IsRequired();
            Property(b => b.UpdatedOn).IsOptional();
            // Every relationship from here down is required with cascade off. Each foreign key
            // column is therefore non-nullable, and deleting any referenced row is refused while a
            // bonus station still points at it.
            HasRequired(b => b.Customer).WithMany().HasForeignKey(b => b.CustomerId).WillCascadeOnDelete(false);
            HasRequired(b => b.Region).WithMany().HasForeignKey(b => b.RegionId).WillCascadeOnDelete(false);
            HasRequired(b => b.LoadingTransportDestination).WithMany().HasForeignKey(b => b.LoadingTransportDestinationId).WillCascadeOnDelete(false);
            HasRequired(b => b.TransportVehicleType).WithMany().HasForeignKey(b => b.TransportVehicleTypeId).WillCascadeOnDelete(false);
            HasRequired(b => b.TransportVehicleCategory).WithMany().HasForeignKey(b => b.TransportVehicleCategoryId).WillCascadeOnDelete(false);
            HasRequired(b => b.UnLoadingTransportDestination).WithMany().HasForeignKey(b => b.UnLoadingTransportDestinationId).WillCascadeOnDelete(false);
            HasRequired(b => b.MaterialGroup).WithMany().HasForeignKey(b => b.MaterialGroupId).WillCascadeOnDelete(false);
            HasRequired(b => b.MaterialProductGroup).WithMany().HasForeignKey(b => b.MaterialProductGroupId).WillCascadeOnDelete(false);
            HasRequired(b => b.TransferType).WithMany().HasForeignKey(b => b.TransferTypeId).WillCascadeOnDelete(false);          
            // This binds CreatedUserId, already marked required above, to the CreatedUser
            // navigation. LastUpdatedByUserId below is required too, so a last updater must be set
            // even while UpdatedOn is null.
            HasRequired(b => b.CreatedUser).WithMany().HasForeignKey(b => b.CreatedUserId).WillCascadeOnDelete(false);
            HasRequired(b => b.LastUpdatedByUser).WithMany().HasForeignKey(b => b.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
