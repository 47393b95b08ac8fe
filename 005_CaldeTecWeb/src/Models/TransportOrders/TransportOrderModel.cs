/*
 * Gathers what the transport order screens show and post for one order. This covers the request
 * and bidding it came from, its status, the carrier and contractor companies, notes, order number
 * and date, and the users who opened, created, updated or deleted it. It also covers template
 * saving, vehicle counts, the owned-vehicle choice, price and weight totals, one waybill's fields
 * and a destination route. Nested request, bidding, status and company models hang off it, along
 * with blank New models for adding an attachment, order vehicle, vehicle, driver and expense, plus
 * vehicle and waybill lists and dropdown options. TransportOrderValidator checks input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.TransportOrders;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportOrderWaybills;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderValidator))]
    public partial class TransportOrderModel : BaseAppEntityModel
    {
        /// <summary>
        /// Every nested model and list is filled here, so views can walk properties such as
        /// TransportRequestModel or CarrierCompanyModel on a new instance without null checks. A
        /// controller or model binder can still overwrite any of them, including with null.
        /// </summary>
        public TransportOrderModel()
        {
         
            TransportRequestModel = new TransportRequestModel();
            TransportRequestBiddingModel = new TransportRequestBiddingModel();
            TransportOrderStatusModel = new TransportOrderStatusModel();
            NewTransportOrderAttachmentModel = new TransportOrderAttachmentModel();
            NewTransportOrderVehicleModel = new TransportOrderVehicleModel();
            NewTransportVehicleModel = new TransportVehicleModel();
            NewDriverUserModel = new DriverUserModel();
            NewTransportOrderExpenseModel = new TransportVehicleExpenseModel();
            CarrierCompanyModel = new CompanyModel();
            ContractorCompanyModel = new CompanyModel();

            TransportOrderVehiclesModels = new List<TransportOrderVehicleModel>();
            TransportOrderWaybillModels = new List<TransportOrderWaybillModel>();

            AvailableVehicleCounts = new List<SelectListItem>();
            AvailableTemplates = new List<SelectListItem>();
            AvailableCarrierCompanies = new List<SelectListItem>();
            AvailableOwnedVehicles = new List<SelectListItem>();
            AvailableDriverUsers = new List<SelectListItem>();
            AvailableTransportDestinationRoutes = new List<SelectListItem>();
            AvailableWaybillTypes = new List<SelectListItem>();
        }
        
        /// <summary>
        /// TransportRequestId is a plain int and reads 0 when unset. TransportRequestBiddingId is
        /// nullable, so an order can be held without a bidding.
        /// </summary>
        public int TransportRequestId { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestNumber")]
        public string TransportRequestNumber { get; set; }
        public int? TransportRequestBiddingId { get; set; }

        /// <summary>
        /// Six per-status counters kept as plain ints that default to 0. This class does not fill
        /// them or tie them to TransportOrderStatusId.
        /// </summary>
        public int DefaultStatusCount { get; set; }
        public int VehicleAssignedCount { get; set; }
        public int FinalizedCount { get; set; }
        public int ClosedCount { get; set; }
        public int CanceledCount { get; set; }
        public int OnMovingCount { get; set; }


        /// <summary>
        /// Customer, loading destination, material and product-group values are held as single
        /// strings rather than ids. They serve display and cannot act as lookup keys.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Customer")]
        public string CustomerNames { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestination.Type.Fields.IsLoadingDestination")]
        public string LoadingDestinationName { get; set; }
        [AppResourceDisplayName("Web.SaleOrder.Fields.Items")]
        public string MaterialNames { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.MaterialProductGroup")]
        public string MaterialProductGroupInfo { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderStatus")]
        public int TransportOrderStatusId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderStatus")]
        public string TransportOrderStatusName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderVehicle")]
        public string TransportOrderVehicle { get; set; }
        /// <summary>
        /// CarrierCompanyId is nullable while ContractorCompanyId is a plain int, so an unset
        /// contractor reads as 0 rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.CarrierCompany")]
        public int? CarrierCompanyId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.CarrierCompany")]
        public string CarrierCompanyName { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.ContractorCompany")]
        public int ContractorCompanyId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.ContractorCompany")]
        public string ContractorCompanyName { get; set; }

        /// <summary>
        /// AllowHtml on ContractorNote and Description lets posted HTML markup pass ASP.NET MVC
        /// request validation, so the markup reaches this model as posted.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.ContractorNote")]
        [AllowHtml]
        public string ContractorNote { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }
        /// <summary>
        /// The order date is edited with the TransportOrderDateTime template named by UIHint. As a
        /// non-nullable DateTime, it holds DateTime.MinValue when never set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderDate")]
        [UIHint("TransportOrderDateTime")]
        public DateTime TransportOrderDate { get; set; }

        public int TransportOrderOpenedByUserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderOpenedByUser")]
        public string TransportOrderOpenedByUserFullName { get; set; }
        public string TransportOrderOpenedByUserPhone { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.Description")]
        [AllowHtml]
        public string Description { get; set; }

        /// <summary>
        /// Creation is tracked by a non-nullable user id and date. Later changes use a nullable
        /// user id and date, so a never-updated order has nulls there.
        /// </summary>
        public int TransportOrderCreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderCreatedByUser")]
        public string TransportOrderCreatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderCreatedDate")]
        public DateTime TransportOrderCreatedDate { get; set; }

        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }
       
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        public int? DeletedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public string DeletedByUserFullName { get; set; }
       
        /// <summary>
        /// Template saving is a flag plus a name, and AvailableTemplates holds the dropdown options
        /// for templates.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.IsTemplateSavingOn")]
        public bool IsTemplateSavingOn { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TemplateName")]
        public string TemplateName { get; set; }
        /// <summary>
        /// VehicleCount and OrderVehicleCount are separate ints. This class keeps no link between
        /// them or to the number of items in TransportOrderVehiclesModels.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.VehicleCount")]
        public int VehicleCount { get; set; }

        /// <summary>
        /// IsOwned sits beside a nullable owned vehicle id and driver id, with matching option
        /// lists AvailableOwnedVehicles and AvailableDriverUsers. Either id is null when nothing is
        /// chosen.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.IsOwned")]
        public bool IsOwned { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.OwnedVehicleId")]
        public int? OwnedVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.OwnedVehicleDriverId")]
        public int? OwnedVehicleDriverId { get; set; }
        public int OrderVehicleCount { get; set; }
        /// <summary>
        /// IsEditable, IsInEdit and UserCanPlanReturnLoad are view flags that this model only
        /// carries; it sets none of them.
        /// </summary>
        public bool IsEditable { get; set; }
        public bool IsInEdit { get; set; }
        public bool UserCanPlanReturnLoad { get; set; }

        /// <summary>
        /// TotalPrice holds the amount and FormattedTotalPrice a display string for it. Nothing
        /// here keeps the two in step, so code that changes one must also set the other.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.TotalPrice")]
        public decimal TotalPrice { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TotalPrice")]
        public string FormattedTotalPrice { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTransportWeight")]
        public decimal TotalWeight { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.ServiceCode")]
        public string ServiceCode { get; set; }

        /// <summary>
        /// One waybill's fields sit flattened on the order, beside TransportOrderWaybillModels,
        /// whose items carry the same kinds of values. All of these are nullable, so an order
        /// without a waybill holds nulls. KMDifference is a stored value that this class does not
        /// compute, so for readings of 1200 and 1450 it holds 250 only once assigned.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrder.Waybills.WarehouseLeavingKM")]
        public int? TransportOrderWaybillVehicleLeaveKM { get; set; }
        [AppResourceDisplayName("Web.TransportOrder.Waybills.WarehouseArrivingKM")]
        public int? TransportOrderWaybillVehicleReturnKM { get; set; }
        public int? TransportOrderWaybillId { get; set; }
        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public int? TransportOrderWaybillTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.WaybillNumber")]
        public string TransportOrderWaybillNumber { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.KMDifference")]
        public int? TransportOrderWaybillKMDifference { get; set; }

        /// <summary>
        /// The route is kept as a nullable id plus display text, with
        /// AvailableTransportDestinationRoutes as its option list.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportDestinationRoute")]
        public int? TransportDestinationRouteId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportDestinationRoute")]
        public string TransportDestinationRouteInfo { get; set; }

        public TransportRequestModel TransportRequestModel { get; set; }
        public TransportRequestBiddingModel TransportRequestBiddingModel { get; set; }
        public TransportOrderStatusModel TransportOrderStatusModel { get; set; }
        public TransportOrderAttachmentModel NewTransportOrderAttachmentModel { get; set; }
        public TransportOrderVehicleModel NewTransportOrderVehicleModel { get; set; }
        public TransportVehicleModel NewTransportVehicleModel { get; set; }
        public DriverUserModel NewDriverUserModel { get; set; }
        public CompanyModel CarrierCompanyModel { get; set; }
        public CompanyModel ContractorCompanyModel { get; set; }
        public TransportVehicleExpenseModel NewTransportOrderExpenseModel { get; set; }

        public IList<TransportOrderVehicleModel> TransportOrderVehiclesModels { get; set; }
        public IList<TransportOrderWaybillModel> TransportOrderWaybillModels { get; set; }


        public IList<SelectListItem> AvailableVehicleCounts { get; set; }
        public IList<SelectListItem> AvailableTemplates { get; set; }
        public IList<SelectListItem> AvailableCarrierCompanies { get; set; }
        public IList<SelectListItem> AvailableOwnedVehicles { get; set; }
        public IList<SelectListItem> AvailableDriverUsers { get; set; }
        public IList<SelectListItem> AvailableTransportDestinationRoutes { get; set; }
        public IList<SelectListItem> AvailableWaybillTypes { get; set; }
    }
}
