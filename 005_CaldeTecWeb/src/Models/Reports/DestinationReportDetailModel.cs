/*
 * Carries a loading and an unloading destination, each as an id and info text, an optional date
 * range and an optional Carrier value for a destination report detail.
 */
using System;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class DestinationReportDetailModel : BaseAppModel
    {
        #region Properties

        public int LoadingId { get; set; }
        public string LoadingInfo { get; set; }

        public int UnloadingId { get; set; }
        public string UnloadingInfo { get; set; }

        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        public int? Carrier { get; set; }

        #endregion
    }
}
