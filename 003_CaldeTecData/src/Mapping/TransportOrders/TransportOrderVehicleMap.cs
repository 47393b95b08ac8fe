/*
 * Maps a vehicle assignment on a transport order. Each row ties one transport vehicle, an optional
 * trailer, a required driver and an optional second driver to an order. It also records the users
 * who assigned the vehicle, deleted the record, and connected or disconnected the trailer. The
 * order link is the only one with an inverse collection, and every link has cascade delete turned
 * off.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderVehicle mapping configuration
    /// </summary>
    public partial class TransportOrderVehicleMap : AppEntityTypeConfiguration<TransportOrderVehicle>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderVehicleMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Relationship
            this.HasRequired(x => x.TransportVehicle).WithMany().HasForeignKey(x => x.TransportVehicleId).WillCascadeOnDelete(false);

            // WithMany names TransportOrderVehicles, so this key also fills that collection on the
            // order. Because cascade is off, an order's vehicle rows must be removed before the
            // order can be deleted.
            this.HasRequired(x => x.TransportOrder).WithMany(y => y.TransportOrderVehicles).HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.Trailer).WithMany().HasForeignKey(x => x.TrailerId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.DriverUser).WithMany().HasForeignKey(x => x.DriverUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.SecondDriverUser).WithMany().HasForeignKey(x => x.SecondDriverUserId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.VehicleAssignedByUser).WithMany().HasForeignKey(x => x.VehicleAssignedByUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.RecordDeletedByUser).WithMany().HasForeignKey(x => x.RecordDeletedByUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.TrailerConnectedUser).WithMany().HasForeignKey(x => x.TrailerConnectedUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.TrailerDisconnectedUser).WithMany().HasForeignKey(x => x.TrailerDisconnectedUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
