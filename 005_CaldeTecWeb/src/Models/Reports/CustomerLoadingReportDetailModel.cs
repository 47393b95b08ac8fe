/*
 * Describes a customer-loading report detail: optional country, city, loading and unloading ids,
 * each beside its display text, and an optional date range.
 */
using System;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class CustomerLoadingReportDetailModel : BaseAppModel
    {
        public int? CountryId { get; set; }

        public string CountryName { get; set; }

        public int? CityId { get; set; }

        public string CityName { get; set; }

        public int? LoadingId { get; set; }

        public string LoadingInfo { get; set; }

        public int? UnloadingId { get; set; }

        public string UnloadingInfo { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }
    }
}
