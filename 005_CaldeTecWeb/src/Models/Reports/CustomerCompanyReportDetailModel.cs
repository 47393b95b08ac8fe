/*
 * Holds a title, an optional date range and an optional carrier id for a customer-company report
 * detail.
 */
using System;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class CustomerCompanyReportDetailModel : BaseAppModel
    {
        public string Title { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? Carrier { get; set; }
    }
}
