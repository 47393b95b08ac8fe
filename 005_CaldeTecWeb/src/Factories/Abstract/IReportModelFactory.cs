/*
 * Prepares report list models: a general report list, customer destination, destination average
 * and loading lists, and three transport order based reports.
 */
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IReportModelFactory
    {
        void PrepareReportListModel(ReportListModel model);
        void PrepareCustomerDestinationReportListModel(CustomerDestinationReportListModel model);
        void PrepareCustomerDestinationAverageReportListModel(CustomerDestinationAverageReportListModel model);
        void PrepareCustomerLoadingReportListModel(CustomerLoadingReportListModel model);
        void PrepareTransportOrderReportListModel(TransportOrderReportListModel model);
        /// <summary>
        /// The cost analysis and plate number methods take the same TransportOrderReportListModel
        /// type as the transport order report, so that one model type serves three reports.
        /// </summary>
        void PrepareCostAnalysisReportListModel(TransportOrderReportListModel model);
        void PreparePlateNumberReportListModel(TransportOrderReportListModel model);
    }
}
