/*
 * Names one loading and unloading destination pair by id and text, with an optional start date,
 * for an average-report detail.
 */
using System;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class CustomerDestinationAverageReportDetailModel : BaseAppModel
    {
        public int LoadingId { get; set; }

        public string LoadingInfo { get; set; }

        public int UnloadingId { get; set; }

        public string UnloadingInfo { get; set; }

        public DateTime? DateFrom { get; set; }
    }
}
