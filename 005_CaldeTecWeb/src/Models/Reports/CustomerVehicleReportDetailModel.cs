/*
 * Carries the vehicle id, vehicle info text and optional date range for a customer vehicle report
 * detail; none of its fields has a display-name key.
 */
using System;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class CustomerVehicleReportDetailModel : BaseAppModel
    {
        #region Properties

        public int TransportVehicleId { get; set; }
        public string TransportVehicleInfo { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        #endregion
    }
}
