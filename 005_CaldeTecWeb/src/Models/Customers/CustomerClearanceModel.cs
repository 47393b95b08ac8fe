/*
 * Model for one customer clearance: the company, customer and warehouse it covers, its dates,
 * transfer count and total amount, approval details, and summary strings of regions, orders and
 * destinations. It embeds a CustomerInvoiceListModel and four option lists. The constructor
 * creates all of them, so a view can render them before they are filled.
 * CustomerClearanceModelValidator is attached through FluentValidation's attribute.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Customers;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
#endregion
namespace CaldeTec.Web.Models.Customers
{
    [Validator(typeof(CustomerClearanceModelValidator))]
    public class CustomerClearanceModel : BaseAppEntityModel
    {
        public CustomerClearanceModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
            CustomerInvoiceListModel = new CustomerInvoiceListModel();
            AvailableWarehouses = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.Company")]
        public int? CompanyId { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.Customer")]
        public int? CustomerId { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.Customer")]
        public string CustomerName { get; set; }

        /// <summary>
        /// The warehouse id and name take their label from the TransportVehicleClearance
        /// destination key, so the form shows the destination caption for them.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public int? WarehouseId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public string WarehouseName { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceDate"), UIHint("DateTime")]
        public DateTime? CustomerClearanceDate { get; set; }

        /// <summary>
        /// UIHint("DateTime") makes MVC pick the template named DateTime when these dates are
        /// rendered with EditorFor or DisplayFor.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceFromDate"), UIHint("DateTime")]
        public DateTime? ClearanceFromDate { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceToDate"), UIHint("DateTime")]
        public DateTime? ClearanceToDate { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.TotalTransferCount")]
        public int? TotalTransferCount { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.TotalClearanceAmount")]
        public decimal? TotalClearanceAmount { get; set; }

        /// <summary>
        /// Text form of TotalClearanceAmount under the same label, so a view can show a
        /// preformatted amount while the decimal stays nullable.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Fields.TotalClearanceAmount")]
        public string FormattedTotalClearanceAmount { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.IsApproved")]
        public bool IsApproved { get; set; }

        /// <summary>
        /// A plain int rather than a nullable one, so a model that is never assigned a status holds
        /// 0.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceStatus")]
        public int ClearanceStatus { get; set; }

        /// <summary>
        /// AutoDelete and ClearanceRunInSqlServer carry no label attribute; both are false on a new
        /// instance until set.
        /// </summary>
        public bool AutoDelete { get; set; }
        public bool ClearanceRunInSqlServer { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ApprovedDate"), UIHint("DateTime")]
        public DateTime? ApprovedDate { get; set; }

        /// <summary>
        /// The approval date, id and name are nullable, so a clearance that is not approved can
        /// hold none of them.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Fields.ApprovedByUser")]
        public int? ApprovedByUserId { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceRegionNames")]
        public string ClearanceRegionNames { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceTransportOrderNumbers")]
        public string ClearanceTransportOrderNumbers { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceTransportDestinationNames")]
        public string ClearanceTransportDestinationNames { get; set; }

        /// <summary>
        /// Created by the constructor, so the nested list model is never null on a new instance.
        /// </summary>
        public CustomerInvoiceListModel CustomerInvoiceListModel { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
        public IList<SelectListItem> AvailableWarehouses { get; set; }
    }
}
