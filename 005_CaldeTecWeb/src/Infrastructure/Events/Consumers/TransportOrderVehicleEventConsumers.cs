/*
 * Reacts to insert, update and delete notifications for TransportOrderVehicle rows, which link an
 * order to a vehicle and optionally a trailer. An insert saves the linked TransportVehicle again.
 * An update with a positive TrailerId marks that trailer as not in use. A delete saves the vehicle
 * again only when no other active order still uses it. Both vehicle saves go through the
 * UpdateTransportVehicle helper, which hands the vehicle to the vehicle service without changing
 * any of its properties here.
 */
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Events;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Vehicles;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Events.Consumers
{
    public class TransportOrderVehicleEventConsumers :
        IConsumer<EntityInserted<TransportOrderVehicle>>,
        IConsumer<EntityUpdated<TransportOrderVehicle>>,
        IConsumer<EntityDeleted<TransportOrderVehicle>>
    {
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITrailerService _trailerService;

        public TransportOrderVehicleEventConsumers(
            ITransportVehicleService transportVehicleService,
            ITransportOrderService transportOrderService,
            ITrailerService trailerService)
        {
            _transportVehicleService = transportVehicleService;
            _transportOrderService = transportOrderService;
            _trailerService = trailerService;
        }

        /// <summary>
        /// Shared save path for the insert and delete handlers; it passes the entity straight to
        /// the service.
        /// </summary>
        protected void UpdateTransportVehicle(TransportVehicle transportVehicle)
        {
            _transportVehicleService.UpdateTransportVehicle(transportVehicle);
        }

        public void HandleEvent(EntityInserted<TransportOrderVehicle> eventMessage)
        {
            // Relies on the TransportVehicle navigation property of the inserted link being set;
            // no field of the vehicle is changed before the save.
            var transportVehicle = eventMessage.Entity.TransportVehicle;
            UpdateTransportVehicle(transportVehicle);
        }

        public void HandleEvent(EntityUpdated<TransportOrderVehicle> eventMessage)
        {
            // A null TrailerId, or one of 0 or less, skips the lookup, so updates without a
            // trailer leave every trailer untouched.
            if (eventMessage.Entity.TrailerId.HasValue)
            {
                if (eventMessage.Entity.TrailerId.Value > 0)
                {
                    var trailer = _trailerService.GetTrailerById(eventMessage.Entity.TrailerId.Value);
                    // Cleared on every update that carries a trailer, whatever other fields of the
                    // link changed.
                    trailer.IsInUse = false;
                    _trailerService.UpdateTrailer(trailer);
                }
            }
        }

        public void HandleEvent(EntityDeleted<TransportOrderVehicle> eventMessage)
        {
            var updateTransportVehicle = false;
            var transportVehicleId = eventMessage.Entity.TransportVehicleId;
            // The list can still contain the order that this deleted link belonged to.
            var transportOrders = _transportOrderService.GetActiveTransportOrdersByTransportVehicleId(transportVehicleId);
            if (transportOrders.Count > 0)
            {
                // Drops this link's own order so that only other active orders count; if that
                // order is not in the list, nothing is removed. E.g. a vehicle active on orders 7
                // and 9, deleting the link to 7, leaves 1 order and no save; active only on 7
                // leaves 0 and the vehicle is saved.
                var transportOrder = transportOrders
                    .FirstOrDefault(x => x.Id == eventMessage.Entity.TransportOrderId);
                transportOrders.Remove(transportOrder);

                updateTransportVehicle = transportOrders.Count == 0;
            }
            else
            {
                // With no active orders at all, the vehicle is likewise saved.
                updateTransportVehicle = true;
            }

            if (updateTransportVehicle)
            {
                var transportVehicle = eventMessage.Entity.TransportVehicle;

                UpdateTransportVehicle(transportVehicle);
            }
        }
    }
}
