/*
 * Holds a customer company id and name, an optional date range and an optional carrier id for a
 * customer report detail.
 */
using System;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class CustomerReportDetailModel : BaseAppModel
    {
        public int CustomerCompanyId { get; set; }

        public string CustomerCompanyName { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? Carrier { get; set; }
    }
}
