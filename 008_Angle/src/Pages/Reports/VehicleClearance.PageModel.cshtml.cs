/*
 * Defines a report page model with no behaviour of its own; BaseReportModel receives the injected
 * report service, dataset and query options.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Microsoft.ReportingServices.Interfaces;
using ReportTMS.Models.Reports;
using ReportTMS.Options;
using ReportTMS.Services.Concretes;
using ReportTMS.Services.Interfaces;

namespace Angle.Pages.Reports
{
    public class VehicleClearanceModel : BaseReportModel
    {
        /// <summary>
        /// The base constructor takes the service before the dataset, so the arguments are passed
        /// on in swapped order.
        /// </summary>
        public VehicleClearanceModel(IDataset<DBReportResult> dataset
            , IReportService reportService
            , IOptions<ReportQueryOption> option)
        : base(reportService, dataset, option)
        {

        }
    }
}
