/*
 * Backs the transport order list page. It holds optional search filters on order date range, order
 * number, vehicle plate, waybill number and type, authorized destination, service code and status.
 * It also holds dropdown options for status, waybill type and authorized destination, and a count
 * per TransportOrderStatus. The filters are checked by TransportOrderListValidator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using CaldeTec.Web.Framework;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderListValidator))]
    public partial class TransportOrderListModel : BaseAppModel
    {
        /// <summary>
        /// Only the status options and the per-status counts are created here.
        /// AvailableWaybillTypes and AvailableAuthorizedDestinations stay null until a caller
        /// assigns them.
        /// </summary>
        public TransportOrderListModel()
        {
            AvailableTransportOrderStatuses = new List<SelectListItem>();
            CountListByStatus = new Dictionary<TransportOrderStatus, int>();
        }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchOrderDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchOrderDateTo { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderNumber")]
        public string SearchTransportOrderNumber { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehiclePlateNumber")]
        public string SearchVehiclePlateNumber { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.WaybillNumber")]
        public string SearchWaybillNumber { get; set; }
        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public int? SearchWaybillTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.AuthorizedDestinationName")]
        public int? SearchAuthorizedTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.ServiceCode")]
        public string ServiceCode { get; set; }

        public IList<SelectListItem> AvailableTransportOrderStatuses { get; set; }
        public IList<SelectListItem> AvailableWaybillTypes { get; set; }
        public IList<SelectListItem> AvailableAuthorizedDestinations { get; set; }
        /// <summary>
        /// Keyed by the status enum, so each status has at most one count. With the Dictionary
        /// created in the constructor, reading a status that has no entry by indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public IDictionary<TransportOrderStatus, int> CountListByStatus { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderStatus")]
        public int? SearchTransportOrderStatusId { get; set; }

    }
}
