/*
 * Holds the search criteria and dropdown options for a transport vehicle list page: nullable ids
 * and a plate string carry the chosen filters, two booleans carry active and deleted flags, and
 * eight SelectListItem lists supply choices a view can render. The constructor gives every list an
 * empty instance, so reading one before anything is added yields zero items rather than null.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;


namespace CaldeTec.Web.Models.TransportVehicles
{

    public class TransportVehicleListModel : BaseAppModel
    {
        /// <summary>
        /// Filling all eight list slots here lets a view enumerate any of them without a null
        /// check; assigning null through a setter later would bring that check back.
        /// </summary>
        public TransportVehicleListModel()
        {
            AvailableDrivers = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableTransportVehicleLicenseOwners = new List<SelectListItem>();
            AvailableCurrentAccounts = new List<SelectListItem>();
            AvailableTransportVehicleStatuses = new List<SelectListItem>();
            AvailableLoadingTransportDestinations = new List<SelectListItem>();
            AvailableTransportVehicleActiveStatus = new List<SelectListItem>();
            AvailableTransportVehicleDeletedStatus = new List<SelectListItem>();
        }
        /// <summary>
        /// The ids are nullable, so an empty dropdown selection binds as null rather than as a zero
        /// id.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.DriverUser")]
        public int? SearchDriverUserId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehiclePlateNumber")]
        public string SearchVehiclePlateNumber { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleStatus")]
        public int? SearchTransportVehicleStatusId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public int? SearchLoadingTransportDestinationId { get; set; }
        /// <summary>
        /// Unlike the id filters these are plain booleans, so a missing value binds as false and
        /// there is no unset state.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool SearchIsActive { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool SearchIsDeleted { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TemplateFileId")]
        [UIHint("Document")]
        public int? TemplateFileId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner")]
        public int? SearchTransportVehicleLicenseOwnerId { get; set; }
        [AppResourceDisplayName("web.transportvehicles.fields.vehiclelicenseownername")]
        public int? SearchCurrentAccountId { get; set; }

        /// <summary>
        /// Items added to these lists become the options a view can offer for the search fields.
        /// </summary>
        public IList<SelectListItem> AvailableTransportVehicleLicenseOwners { get; set; }
        public IList<SelectListItem> AvailableCurrentAccounts { get; set; }
        public IList<SelectListItem> AvailableDrivers { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleStatuses { get; set; }
        public IList<SelectListItem> AvailableLoadingTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleActiveStatus { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleDeletedStatus { get; set; }
    }
}
