/*
 * Creates transport order waybills using three dependencies. The waybill type service supplies the
 * default type, the transport order waybill service checks for and inserts waybills, and the work
 * context supplies the creating user. The call throws before any insert if no default type exists.
 * After that, vehicles are handled one at a time, with a separate insert call for each.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.TransportOrderWaybills;

namespace CaldeTec.Services.Waybills
{
    /// <summary>
    /// Creates the waybills of a transport order: one of the default waybill type for each of
    /// its vehicles that has none yet.
    /// </summary>
    public class WaybillService : IWaybillService
    {
        #region Fields

        private readonly IWaybillTypeService _waybillTypeService;
        private readonly ITransportOrderWaybillService _transportOrderWaybillService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public WaybillService(IWaybillTypeService waybillTypeService,
            ITransportOrderWaybillService transportOrderWaybillService,
            IWorkContext workContext)
        {
            this._waybillTypeService = waybillTypeService;
            this._transportOrderWaybillService = transportOrderWaybillService;
            this._workContext = workContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a waybill for each vehicle of the transport order, numbered as the order
        /// </summary>
        public void CreateWaybill(TransportOrder transportOrder)
        {
            if (transportOrder == null)
                throw new ArgumentNullException("transportOrder");

            // Among non-deleted types marked IsDefault, the one with the lowest Id is used, so
            // several defaults still give one choice.
            var waybillType = _waybillTypeService.Get(x => x.IsDefault && !x.IsDeleted).OrderBy(x => x.Id).FirstOrDefault();
            if (waybillType == null)
                throw new AppException("No default waybill type");

            // ToList takes a snapshot of the vehicle collection before the inserts begin.
            foreach (var transportOrderVehicle in transportOrder.TransportOrderVehicles.ToList())
            {
                // A vehicle that already has a non-deleted waybill is skipped, so calling
                // CreateWaybill again for the same order adds waybills only for vehicles that
                // still have none.
                var exists = _transportOrderWaybillService.Get(x => x.TransportOrderVehicleId == transportOrderVehicle.Id && !x.IsDeleted).Any();
                if (exists)
                    continue;

                // Every waybill gets the order's TransportOrderNumber, so the waybills of one
                // order share a number and differ by TransportOrderVehicleId.
                _transportOrderWaybillService.InsertTransportOrderWaybill(new TransportOrderWaybill
                {
                    TransportOrderId = transportOrder.Id,
                    TransportOrderVehicleId = transportOrderVehicle.Id,
                    WaybillTypeId = waybillType.Id,
                    WaybillNumber = transportOrder.TransportOrderNumber,
                    CreatedOn = DateTime.Now,
                    CreatedByUserId = _workContext.CurrentUser.Id
                });
            }
        }

        #endregion
    }
}
