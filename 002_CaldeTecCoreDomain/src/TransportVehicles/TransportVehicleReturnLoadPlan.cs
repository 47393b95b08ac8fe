/*
 * Return-load planning for a vehicle: it ties the vehicle and its transport order vehicle record
 * to the current transport order, and optionally to a return transport order, availability time
 * and return destination.
 */
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleReturnLoadPlan : BaseEntity
    {
        public int TransportVehicleId { get; set; }
        public int TransportOrderVehicleId { get; set; }
        public int CurrentTransportOrderId { get; set; }
        public int? ReturnTransportOrderId { get; set; }
        public DateTime? AvailabilityDateTime { get; set; }
        public int? ReturnTransportDestinationId { get; set; }
        public bool ReturnLoadAssigned { get; set; }


        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportOrders.TransportOrderVehicle TransportOrderVehicle { get; set; }
        /// <summary>
        /// Both CurrentTransportOrder and ReturnTransportOrder reference TransportOrder, told apart
        /// by their own Id properties.
        /// </summary>
        public virtual TransportOrders.TransportOrder CurrentTransportOrder { get; set; }
        public virtual TransportOrders.TransportOrder ReturnTransportOrder { get; set; }
        public virtual TransportDestinations.TransportDestination ReturnTransportDestination { get; set; }
    }
}
