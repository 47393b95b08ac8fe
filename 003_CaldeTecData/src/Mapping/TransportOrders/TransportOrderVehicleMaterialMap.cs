/*
 * Maps a material line loaded on an order's vehicle. Height, width, length, volume and order
 * weight are decimals with two decimal places. Required links point to the order, the order
 * vehicle, the requested destination material and the user who added the line, and optional links
 * point to the loading and sub-loading types.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderVehicleMaterial mapping configuration
    /// </summary>
    public partial class TransportOrderVehicleMaterialMap : AppEntityTypeConfiguration<TransportOrderVehicleMaterial>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderVehicleMaterialMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Fields
            this.Property(x => x.Height).HasPrecision(18, 2);

            this.Property(x => x.Width).HasPrecision(18, 2);

            this.Property(x => x.Length).HasPrecision(18, 2);

            this.Property(x => x.Volume).HasPrecision(18, 2);

            this.Property(x => x.OrderWeight).HasPrecision(18, 2);

            //Relationship
            this.HasRequired(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);

            // Unlike every other link here, cascade delete keeps its default. For a required
            // relationship in Entity Framework this means deleting a TransportOrderVehicle also
            // deletes its material rows.
            this.HasRequired(x => x.TransportOrderVehicle).WithMany().HasForeignKey(x => x.TransportOrderVehicleId);
            
            this.HasRequired(x => x.TransportRequestDestinationMaterial).WithMany().HasForeignKey(x => x.TransportRequestDestinationMaterialId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);

            // Both loading types are optional, so LoadingTypeId and SubLoadingTypeId are nullable.
            this.HasOptional(x => x.LoadingType).WithMany().HasForeignKey(x => x.LoadingTypeId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.SubLoadingType).WithMany().HasForeignKey(x => x.SubLoadingTypeId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
