/*
 * Serves report pages for transfer operations, fuel consumption rate, clearance results and
 * transport performance, plus a loader for vehicle entry and leave data. Each page has a GET
 * action that starts from an empty filter and a POST action for the submitted one. Both actions
 * check report permission and then call one private loader. Loaders apply user settings, default
 * missing dates and widen end dates to the last second of their day. They add the user id to the
 * converted filter and map the stored procedure result. Transfer operations are also summed per
 * customer and per region in memory, and the fuel rate report has a paged JSON endpoint.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using ReportTMS.Helpers;
using ReportTMS.Models.Reports;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        /// <summary>
        /// The entry and leave dates here are nullable, so each bound is normalized only when
        /// given, and an open bound stays null for the procedure.
        /// </summary>
        private VehicleEntryLeaveReportModel GetVehicleEntryLeaveDatas(VehicleEntryLeaveFilterModel filters)
        {
            var model = new VehicleEntryLeaveReportModel();
            try
            {
                // Each range is handled on its own; with both bounds null, nothing changes.
                if (filters.VehicleEntryStartDate != null || filters.VehicleEntryEndDate != null)
                {
                    // Only a start given: it is cut to midnight.
                    if (filters.VehicleEntryStartDate != null && filters.VehicleEntryEndDate == null)
                    {
                        filters.VehicleEntryStartDate = filters.VehicleEntryStartDate?.Date;
                    }
                    else if (filters.VehicleEntryStartDate == null && filters.VehicleEntryEndDate != null)
                    {
                        // Only an end given: it becomes 23:59:59 of its day, so an end of 08:00
                        // covers the whole day.
                        filters.VehicleEntryEndDate = filters.VehicleEntryEndDate?.Date.AddDays(1).AddSeconds(-1);
                    }
                    else if (filters.VehicleEntryStartDate != null && filters.VehicleEntryEndDate != null)
                    {
                        // Both given: the start is cut to midnight, and the end is moved forward
                        // by one day less one second from the value as given, without first
                        // cutting it to midnight.
                        filters.VehicleEntryStartDate = filters.VehicleEntryStartDate?.Date;
                        filters.VehicleEntryEndDate = filters.VehicleEntryEndDate?.AddDays(1).AddSeconds(-1);
                    }
                }
                // The leave range follows the same three cases as the entry range.
                if (filters.VehicleLeaveStartDate != null || filters.VehicleLeaveEndDate != null)
                {
                    if (filters.VehicleLeaveStartDate != null && filters.VehicleLeaveEndDate == null)
                    {
                        filters.VehicleLeaveStartDate = filters.VehicleLeaveStartDate?.Date;
                    }
                    else if (filters.VehicleLeaveStartDate == null && filters.VehicleLeaveEndDate != null)
                    {
                        filters.VehicleLeaveEndDate = filters.VehicleLeaveEndDate?.Date.AddDays(1).AddSeconds(-1);
                    }
                    else if (filters.VehicleLeaveStartDate != null && filters.VehicleLeaveEndDate != null)
                    {
                        filters.VehicleLeaveStartDate = filters.VehicleLeaveStartDate?.Date;
                        filters.VehicleLeaveEndDate = filters.VehicleLeaveEndDate?.AddDays(1).AddSeconds(-1);
                    }
                }
                // Runs after the date normalization above, whereas the other loaders call it
                // first.
                filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
                model.Filters = filters;
                var queryParams = Converters.ConvertFilter(filters);
                queryParams.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
                var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_VehicleEntryLeaveList", queryParams);
                model.Records = Converters.ConvertDataTable<VehicleEntryLeaveListModel>(dataTable) ;
            }
            catch (Exception)
            {
                // ignored
            }

            // Any exception while normalizing, querying or mapping is dropped. The model is then
            // returned with whatever was set before the failure, possibly with no filter or
            // records.
            return model;
        }

        [Microsoft.AspNetCore.Authorization.Authorize]
        public IActionResult TransferOperation()
        {
            // Denied users are redirected and no query runs.
            if (!AuthHelper.AuthorizeReport("TransferOperation", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            // The GET page starts from an empty filter; the loader turns its unset dates into the
            // last year through today.
            var model = GetTransferOperationData(new TransferOperationFilterModel());
            return View(model);
        }

        [Microsoft.AspNetCore.Authorization.Authorize, HttpPost]
        public IActionResult TransferOperation(TransferOperationFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("TransferOperation", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            var model = GetTransferOperationData(filters);
            return View(model);
        }

        private TransferOperationReportModel GetTransferOperationData(TransferOperationFilterModel filters)
        {
            var model = new TransferOperationReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            // new DateTime() equals DateTime.MinValue, the value left when no date is bound; the
            // default window here starts one year back.
            filters.StartDate = filters.StartDate == new DateTime() ? DateTime.Now.AddYears(-1).Date : filters.StartDate.Date;
            // End dates become 23:59:59 of their day so that day is included.
            filters.EndDate = filters.EndDate == new DateTime() ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var queryParams = Converters.ConvertFilter(filters);
            queryParams.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_TransferOperationList", queryParams);
            model.Records = Converters.ConvertDataTable<TransferOperationListModel>(dataTable);
            // Skipped when the mapping returns null, leaving both grouped lists unset.
            if (model.Records != null)
            {
                // Per customer, entered, leaved, total and amount are summed across that
                // customer's rows. AmountforLeavedDivEntered divides the leaved sum by the entered
                // sum, replacing either sum at or below zero with 1, then rounds to two places.
                // For example, 3 leaved over 4 entered gives 0.75, 0 over 5 gives 0.2, and 3 over
                // 0 gives 3. The substitution keeps decimal.Divide from dividing by zero.
                model.TransferOperationByCustomer = model.Records.GroupBy(r => new
                {
                    r.CustomerName
                })
                     .Select(r => new TransferOperationListModel
                     {
                         CustomerName = r.Key.CustomerName,
                         TotalEntered = r.Sum(s => s.TotalEntered),
                         TotalLeaved = r.Sum(s => s.TotalLeaved),
                         Total = r.Sum(s => s.Total),
                         Amount = r.Sum(s => s.Amount),
                         AmountforLeavedDivEntered = decimal.Round(decimal.Divide(r.Sum(a => a.TotalLeaved) <= 0 ? 1 : r.Sum(a => a.TotalLeaved), r.Sum(a => a.TotalEntered) <= 0 ? 1 : r.Sum(a => a.TotalEntered)), 2)

                     }).ToList();
                // Region totals use the same sums and ratio, keyed by region instead of customer.
                model.TransferOperationByRegion = model.Records.GroupBy(r => new
                {
                    r.Region
                })
                     .Select(r => new TransferOperationListModel
                     {
                         Region = r.Key.Region,
                         TotalEntered = r.Sum(s => s.TotalEntered),
                         TotalLeaved = r.Sum(s => s.TotalLeaved),
                         Total = r.Sum(s => s.Total),
                         Amount = r.Sum(s => s.Amount),
                         AmountforLeavedDivEntered = decimal.Round(decimal.Divide(r.Sum(a => a.TotalLeaved) <= 0 ? 1 : r.Sum(a => a.TotalLeaved), r.Sum(a => a.TotalEntered) <= 0 ? 1 : r.Sum(a => a.TotalEntered)), 2)
                     }).ToList();

            }

            return model;
        }

        #region FuelConsumptionRate

        [Microsoft.AspNetCore.Authorization.Authorize]
        public IActionResult FuelConsumptionRate()
        {
            // Denied users are redirected before any data is loaded.
            if (!AuthHelper.AuthorizeReport("FuelConsumptionRate", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            // An empty filter makes the loader default to the last seven days through today.
            var model = GetFuelConsumptionRateData(new FuelConsumptionRateFilterModel());
            return View(model);
        }

        [Microsoft.AspNetCore.Authorization.Authorize, HttpPost]
        public IActionResult FuelConsumptionRate(FuelConsumptionRateFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("FuelConsumptionRate", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            var model = GetFuelConsumptionRateData(filters);
            return View(model);
        }

        /// <summary>
        /// Shared by the GET and POST pages: seven-day default window, end widened to 23:59:59,
        /// result mapped to an array of list models.
        /// </summary>
        private FuelConsumptionRateReportModel GetFuelConsumptionRateData(FuelConsumptionRateFilterModel filters)
        {
            var model = new FuelConsumptionRateReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            filters.StartDate = filters.StartDate == new DateTime() ? DateTime.Now.AddDays(-7).Date : filters.StartDate.Date;
            filters.EndDate = filters.EndDate == new DateTime() ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var queryParams = Converters.ConvertFilter(filters);
            queryParams.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_FuelConsumptionRateList", queryParams);
            model.Records = Converters.ConvertDataTableToArray<FuelConsumptionRateListModel>(dataTable);
            return model;
        }

        /// <summary>
        /// Paged rows for the grid, with the same filter handling as the loader; PageSize and
        /// PageNumber are passed through to the procedure.
        /// </summary>
        [Microsoft.AspNetCore.Authorization.Authorize, HttpPost]
        public JsonResult FuelConsumptionRateData(FuelConsumptionRateFilterModel filters, int PageSize, int PageNumber)
        {
            if (!AuthHelper.AuthorizeReport("FuelConsumptionRate", HttpContext.User))
            {
                // A denied request gets status 403 with a null JSON body rather than a redirect.
                HttpContext.Response.StatusCode = 403;
                return Json(null);
            }
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            var model = new FuelConsumptionRateReportModel();
            filters.StartDate = filters.StartDate == new DateTime() ? DateTime.Now.AddDays(-7).Date : filters.StartDate.Date;
            filters.EndDate = filters.EndDate == new DateTime() ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var queryParams = Converters.ConvertFilter(filters);
            queryParams.Add("PageSize", PageSize);
            queryParams.Add("PageNumber", PageNumber);
            queryParams.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_FuelConsumptionRateList", queryParams);
            model.Records = Converters.ConvertDataTableToArray<FuelConsumptionRateListModel>(dataTable);
            // Only the requested page of rows is returned, not the normalized filter.
            return Json(model.Records);
        }

        #endregion

        #region ClearanceResult

        [Microsoft.AspNetCore.Authorization.Authorize]
        public IActionResult ClearanceResult()
        {
            // Denied users are redirected before any query runs.
            if (!AuthHelper.AuthorizeReport("ClearanceResult", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            // An empty filter makes the loader default to the last month through today.
            var model = GetClearanceResultData(new ClearanceResultFilterModel());
            return View(model);
        }

        [Microsoft.AspNetCore.Authorization.Authorize, HttpPost]
        public IActionResult ClearanceResult(ClearanceResultFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("ClearanceResult", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            var model = GetClearanceResultData(filters);
            return View(model);
        }

        /// <summary>
        /// Clearance loader: unset start defaults to one month back, and the end is widened to
        /// 23:59:59 of its day or of today.
        /// </summary>
        private ClearanceResultReportModel GetClearanceResultData(ClearanceResultFilterModel filters)
        {
            var model = new ClearanceResultReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            filters.StartDate = filters.StartDate == new DateTime() ? DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date;
            filters.EndDate = filters.EndDate == new DateTime() ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var queryParams = Converters.ConvertFilter(filters);
            queryParams.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_ClearanceResultList", queryParams);
            model.Records = Converters.ConvertDataTable<ClearanceResultListModel>(dataTable);
            return model;
        }

        #endregion

        #region TransportPerformance

        [Microsoft.AspNetCore.Authorization.Authorize]
        public IActionResult TransportPerformance()
        {
            // Denied users are redirected before any data is loaded.
            if (!AuthHelper.AuthorizeReport("TransportPerformance", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            // The GET page uses an empty filter; all defaulting is left to
            // GetTransportPerformanceData.
            var model = GetTransportPerformanceData(new TransportPerformanceFilterModel());
            return View(model);
        }

        [Microsoft.AspNetCore.Authorization.Authorize, HttpPost]
        public IActionResult TransportPerformance(TransportPerformanceFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("TransportPerformance", HttpContext.User))
            {
                return this.Redirect("/Auth/PermissionDenied");
            }
            // The posted filter goes through the same loader as the GET page.
            var model = GetTransportPerformanceData(filters);
            return View(model);
        }

        #endregion
    }
}
