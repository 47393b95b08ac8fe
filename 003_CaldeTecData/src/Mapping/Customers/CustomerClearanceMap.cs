/*
 * Maps a customer clearance record for Entity Framework: a decimal total, five single-valued
 * references to company, warehouse, customer and two users, and three many-to-many collections,
 * each stored in its own named join table.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    public class CustomerClearanceMap : AppEntityTypeConfiguration<CustomerClearance>
    {
        public CustomerClearanceMap()
        {
            HasKey(x => x.Id);

            Property(x => x.TotalClearanceAmount).HasPrecision(18, 2);

            HasRequired(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId);

            // Cascade delete is turned off here and for both user links, so deleting a referenced
            // warehouse or user is not carried through to clearances by the database; the company
            // and customer links leave the cascade setting unchanged.
            HasRequired(x => x.Warehouse)
                .WithMany()
                .HasForeignKey(x => x.WarehouseId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.Customer)
                .WithMany()
                .HasForeignKey(x => x.CustomerId);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // Optional, so ApprovedByUserId is a nullable column and a clearance can be saved
            // without an approver.
            HasOptional(x => x.ApprovedByUser)
                .WithMany()
                .HasForeignKey(x => x.ApprovedByUserId)
                .WillCascadeOnDelete(false);

            // Many-to-many: Warehouses
            HasMany(x => x.CustomerClearanceWarehouses)
                .WithMany()
                .Map(m => m.ToTable("CustomerClearanceWarehouse"));

            // Many-to-many: Regions
            HasMany(x => x.CustomerClearanceRegions)
                .WithMany()
                .Map(m => m.ToTable("CustomerClearanceRegion"));

            // Many-to-many: TransportOrders
            HasMany(x => x.CustomerClearanceTransportOrders)
                .WithMany()
                .Map(m => m.ToTable("CustomerClearanceTransportOrder"));
        }
    }
}
