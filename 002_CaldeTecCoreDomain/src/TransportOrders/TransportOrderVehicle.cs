/*
 * Assigns a vehicle to a transport order with a required driver, an optional second driver and
 * trailer, trailer connect and disconnect stamps, the assigning user, a planned loading date and
 * deletion fields. Its route entries are a child collection created empty on first read.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderVehicle: BaseEntity
    {
        /// <summary>
        /// Stays null until TransportOrderVehicleRoutes is first read or assigned.
        /// </summary>
        private ICollection<TransportOrderVehicleRoute> _transportOrderVehicleRoutes;

        public int TransportVehicleId { get; set; }
        public int TransportOrderId { get; set; }
        public int DriverUserId { get; set; }
        /// <summary>
        /// Nullable, unlike DriverUserId, so one driver is required and a second is optional.
        /// </summary>
        public int? SecondDriverUserId { get; set; }
        public int? TrailerId { get; set; }
        /// <summary>
        /// Trailer connection and disconnection are each a nullable date plus a nullable user;
        /// nothing here requires a trailer before they are set.
        /// </summary>
        public DateTime? TrailerConnectedDate { get; set; }
        public DateTime? TrailerDisconnectedDate { get; set; }
        public int? TrailerConnectedUserId { get; set; }
        public int? TrailerDisconnectedUserId { get; set; }
        public bool PlanReturnLoad { get; set; }
        public int VehicleAssignedByUserId { get; set; }
        public DateTime VehicleAssignedDate { get; set; }
        public DateTime PlannedLoadingDate { get; set; }
        
        /// <summary>
        /// TransportOrder.PlateNumber skips rows with this flag when it picks the first vehicle.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? RecordDeleteDate { get; set; }
        public int? RecordDeletedByUserId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        #region Navigation properties

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual User DriverUser { get; set; }
        public virtual User SecondDriverUser { get; set; }
        public virtual Trailer Trailer { get; set; }
        public virtual User TrailerConnectedUser { get; set; }
        public virtual User TrailerDisconnectedUser { get; set; }
        public virtual User VehicleAssignedByUser { get; set; }
        public virtual User RecordDeletedByUser { get; set; }
        public virtual ICollection<TransportOrderVehicleRoute> TransportOrderVehicleRoutes
        {
            // Same lazy pattern as the order's collections: the first read stores and returns an
            // empty List, so it is never null.
            get { return _transportOrderVehicleRoutes ?? (_transportOrderVehicleRoutes = new List<TransportOrderVehicleRoute>()); }
            protected set { _transportOrderVehicleRoutes = value; }
        }
        #endregion
    }
}
