/*
 * Builds transport order models for list, detail, attachment, vehicle, return load, standard
 * expense and insert modal views, and supplies the select lists those views use. The two
 * PrepareTransportOrderModel overloads differ only by an extra TransportRequest.
 * InsertTransportOrderVehicleHelper takes an order together with a vehicle id and a driver user
 * id.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Waybills;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportOrderModelFactory
    {
        /// <summary>
        /// The caller supplies the order statuses, waybill types and authorized destinations as
        /// lists.
        /// </summary>
        void PrepareTransportOrderListModel(TransportOrderListModel model, IList<TransportOrderStatus> transportOrderStatuses,
            IList<WaybillType> waybillTypes, IList<TransportDestination> authorizedTransportDestinations);
        void PrepareTransportOrderModel(TransportOrderModel model, TransportOrder transportOrder, TransportRequest transportRequest);
        void PrepareTransportOrderModel(TransportOrderModel model, TransportOrder transportOrder);
        void PrepareTransportOrderAttachmentModel(TransportOrderAttachmentModel model);
        void PrepareTransportOrderVehicleModel(TransportOrderVehicleModel model, TransportOrder transportOrder);
        void PrepareFindReturnLoadListModel(FindReturnLoadListModel model);
        void InsertTransportOrderVehicleHelper(TransportOrder transportOrder, int transportVehicleId, int driverUserId);
        void LoadTransportOrderCreateModel(TransportOrderModel model);
        /// <summary>
        /// These return MVC SelectListItem lists; of the three, only the vehicle list takes an
        /// argument, which is the order.
        /// </summary>
        IList<SelectListItem> GetAvailableWaybillTypes();
        IList<SelectListItem> GetAvailableTransportVehicles(TransportOrder transportOrder);
        IList<SelectListItem> GetAvailableDriverUsers();
        void PrepareTransportOrderStandartExpenseModel(TransportOrderStandartExpenseListModel model);
        void PrepareTransportOrderModelForInsertModal(TransportOrderModel model, TransportOrder transportOrder);
    }
}
