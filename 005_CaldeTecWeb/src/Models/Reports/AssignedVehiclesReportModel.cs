/*
 * Holds one row of the assigned-vehicles report: the owning company, the transport order, the
 * carrier company, the first loading and last unloading destination, the vehicle plate and the
 * assignment duration.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class AssignedVehiclesReportModel : BaseAppModel
    {
        /// <summary>
        /// This is the only property with no display-name attribute, and CompanyName holds the
        /// readable text beside it.
        /// </summary>
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.AssignedVehicles.TransportOrderId")]
        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.Reports.AssignedVehicles.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.Reports.AssignedVehicles.CarrierCompany")]
        public string CarrierCompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.FirstLoadingDestination")]
        public string FirstLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.LastUnloadingDestination")]
        public string LastUnloadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.AssignedVehicles.VehiclePlateNumber")]
        public string VehiclePlateNumber { get; set; }

        /// <summary>
        /// Declared as a decimal, so fractional durations are kept; nothing in this class sets the
        /// unit.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.AssignedVehicles.AssignDuration")]
        public decimal AssignDuration { get; set; }
    }
}
