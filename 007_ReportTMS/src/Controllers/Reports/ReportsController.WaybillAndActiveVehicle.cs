/*
 * Builds the KM difference, waybill, active vehicle and vehicle clearance reports for the same
 * controller. View actions share one pattern: authorize by report name, build the report model
 * from default or posted filters through a private helper, and render it. Waybill splits its work
 * between a page action that only fetches the total row count and a JSON action that fetches one
 * page at a time with PageSize and PageNumber. The vehicle clearance page action clears the
 * per-user cache entries used by the VehicleClearanceData JSON endpoint, so a fresh page load
 * forces that endpoint to query again.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using ReportTMS.Helpers;
using ReportTMS.Models;
using ReportTMS.Models.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        #region =============================== TransportOrderKMDifferenceReport ==================================

        /// <summary>
        /// Maps one procedure's rows and sums MonthlyTotalKMDifference into three groupings, all of
        /// which keep Date as part of their key.
        /// </summary>
        private TransportOrderKMDifferenceReportModel GetTransportOrderKMDifferenceData(TransportOrderKMDifferenceFilterModel filters)
        {
            TransportOrderKMDifferenceReportModel model = new TransportOrderKMDifferenceReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            // The posted years are kept only when both are non-zero. If either is zero, both
            // become the current year, so a range with only one bound set collapses to the current
            // year.
            if (filters.StartYear != 0 && filters.EndYear != 0)
            {
                filters.StartYear = filters.StartYear;
                filters.EndYear = filters.EndYear;
            }
            else
            {
                filters.StartYear = DateTime.Now.Year;
                filters.EndYear = DateTime.Now.Year;
            }

            model.Filters = filters;

            Dictionary<string, object> paramsList = Converters.ConvertFilter(filters);
            paramsList.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportOrderKMDifferenceList", paramsList);
            model.Records = Converters.ConvertDataTable<TransportOrderKMDifferenceListModel>(dt);

            // Focus of the report model, creating different groupings for each type
            if (model.Records != null)
            {
                // This is the finest grouping, by date, region, warehouse and customer. Two rows
                // sharing all four with differences 40 and -15 give one entry of 25. The region
                // and customer groupings below drop fields, so their totals add across all
                // warehouses and customers, or all regions and warehouses, for each date.
                model.CountsByMonth = model.Records.GroupBy(r => new { r.Date, r.Region, r.Warehouse, r.CustomerName })
                    .Select(r => new KMDifferenceDetailModel()
                    {
                        Date = r.Key.Date,
                        Region = r.Key.Region,
                        Warehouse = r.Key.Warehouse,
                        CustomerName = r.Key.CustomerName,
                        TotalKMDifference = r.Sum(x => x.MonthlyTotalKMDifference)
                    }).ToArray();
                model.CountsByRegion = model.Records.GroupBy(r => new { r.Date, r.Region })
                    .Select(r => new KMDifferenceDetailModel()
                    {
                        Date = r.Key.Date,
                        Region = r.Key.Region,
                        TotalKMDifference = r.Sum(x => x.MonthlyTotalKMDifference)
                    }).ToArray();
                model.CountsByCustomer = model.Records.GroupBy(r => new { r.Date, r.CustomerName })
                    .Select(r => new KMDifferenceDetailModel()
                    {
                        Date = r.Key.Date,
                        CustomerName = r.Key.CustomerName,
                        TotalKMDifference = r.Sum(x => x.MonthlyTotalKMDifference)
                    }).ToArray();
            }

            return model;
        }

        #endregion =============================== TransportOrderKMDifferenceReport ==================================

        #region =============================== WaybillReport ==================================

        [Authorize]
        public IActionResult Waybill()
        {
            if (!AuthHelper.AuthorizeReport("Waybill", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var model = GetWaybillData(new WaybillFilterModel());
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult Waybill(WaybillFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("Waybill", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var model = GetWaybillData(filters);
            return View(model);
        }

        /// <summary>
        /// Prepares only the page shell. It asks ReportInfo_WaybillReportList for the row count and
        /// creates an array of that length whose entries are all null, so only its Length carries
        /// information. The rows themselves come from WaybillData.
        /// </summary>
        private WaybillReportModel GetWaybillData(WaybillFilterModel filters)
        {
            WaybillReportModel model = new WaybillReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            // A missing start date means midnight of yesterday, so the default range runs from
            // then to 23:59:59 today.
            filters.StartDate = (filters.StartDate == default ? filters.StartDate = DateTime.Now.AddDays(-1).Date : filters.StartDate.Date);
            filters.EndDate = (filters.EndDate == default ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1));
            model.Filters = filters;

            Dictionary<string, object> paramsList = Converters.ConvertFilter(filters);
            paramsList.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var recordCount = DatabaseHelper.GetFromStoredProcedure<int>("ReportInfo_WaybillReportList", paramsList);
            model.Records = new WaybillListModel[recordCount];

            return model;
        }

        /// <summary>
        /// Returns one page of waybill rows as a JSON array, paged by the procedure with the
        /// client's PageSize and PageNumber. The filters are normalised exactly as in
        /// GetWaybillData, so the pages line up with the count the view was built with.
        /// </summary>
        [Authorize]
        [HttpPost]
        public JsonResult WaybillData(WaybillFilterModel filters, int PageSize, int PageNumber)
        {
            if (!AuthHelper.AuthorizeReport("Waybill", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                // A failed permission check sets status 403 but still returns an empty JSON array,
                // keeping the body in the same shape as a successful response.
                Response.StatusCode = 403;
                return Json(new WaybillListModel[0]);
            }

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            WaybillReportModel model = new WaybillReportModel();
            filters.StartDate = (filters.StartDate == default ? filters.StartDate = DateTime.Now.AddDays(-1).Date : filters.StartDate.Date);
            filters.EndDate = (filters.EndDate == default ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1));
            model.Filters = filters;

            Dictionary<string, object> paramsList = Converters.ConvertFilter(filters);
            paramsList.Add("PageSize", PageSize);
            paramsList.Add("PageNumber", PageNumber);
            paramsList.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_WaybillReportList", paramsList);
            model.Records = Converters.ConvertDataTableToArray<WaybillListModel>(dt);

            return Json(model.Records);
        }

        #endregion =============================== WaybillReport ==================================

        #region =============================== ActiveVehicleReport ==================================

        [Authorize]
        public IActionResult ActiveVehicle()
        {
            if (!AuthHelper.AuthorizeReport("ActiveVehicle", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var model = GetActiveVehicleData(new ActiveVehicleFilterModel());
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult ActiveVehicle(ActiveVehicleFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("ActiveVehicle", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var model = GetActiveVehicleData(filters);
            return View(model);
        }

        /// <summary>
        /// Maps active vehicle rows and sums Count twice: once per region and category, once per
        /// warehouse and category.
        /// </summary>
        private ActiveVehicleReportModel GetActiveVehicleData(ActiveVehicleFilterModel filters)
        {
            ActiveVehicleReportModel model = new ActiveVehicleReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            // A missing start date goes twenty years back, giving a twenty-year window that ends
            // at the end of today.
            filters.StartDate = (filters.StartDate == default ? filters.StartDate = DateTime.Now.AddYears(-20).Date : filters.StartDate.Date);
            filters.EndDate = (filters.EndDate == default ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1));
            model.Filters = filters;

            Dictionary<string, object> paramsList = Converters.ConvertFilter(filters);
            paramsList.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_ActiveVehicleList", paramsList);
            model.Records = Converters.ConvertDataTable<ActiveVehicleListModel>(dt);

            if (model.Records != null)
            {
                // Rows (R1, C, 4) and (R1, C, 6) give (R1, C, 10). The warehouse grouping below
                // works the same way.
                model.CountsByRegion = model.Records.GroupBy(r => new { r.Region, r.VehicleCategory }).Select(r => new ActiveVehicleRegionDetailsModel
                {
                    Region = r.Key.Region,
                    VehicleCategory = r.Key.VehicleCategory,
                    TotalCount = r.Sum(x => x.Count)
                }).ToArray();

                model.CountsByWarehouse = model.Records.GroupBy(r => new { r.Warehouse, r.VehicleCategory }).Select(r => new ActiveVehicleWarehouseDetailsModel
                {
                    Warehouse = r.Key.Warehouse,
                    VehicleCategory = r.Key.VehicleCategory,
                    TotalCount = r.Sum(x => x.Count)
                }).ToArray();
            }

            return model;
        }

        #endregion =============================== ActiveVehicleReport ==================================

        #region =============================== VehicleClearance ==================================
        [Authorize]
        public IActionResult VehicleClearance()
        {
            if (!AuthHelper.AuthorizeReport("VehicleClearance", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            // Removing both per-user keys makes the next default-shape VehicleClearanceData call
            // run the procedures instead of serving results cached from an earlier visit. The POST
            // overload below leaves them in place, so there the client's OnChangeFilter flag
            // decides.
            _cache.Remove($"GroupedByFormula_{AuthHelper.GetCurrentUserId(HttpContext.User)}");
            _cache.Remove($"DtModel_{AuthHelper.GetCurrentUserId(HttpContext.User)}");

            var model = GetVehicleClearanceData(new TransportVehicleClearanceFilterModel());
            // After the helper has filled in default dates, the dates on the returned filters are
            // overwritten with fixed calendar values, so the view opens on those rather than on
            // the last month.
            model.Filters.StartDate = new DateTime(2022, 8, 1);
            model.Filters.EndDate = new DateTime(2022, 8, 31);

            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult VehicleClearance(TransportVehicleClearanceFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("VehicleClearance", HttpContext.User)) // this is a report name for authorization as it require a certain name
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var model = GetVehicleClearanceData(filters);

            return View(model);
        }

        /// <summary>
        /// Only normalises the filters and returns them in an otherwise empty model. The table rows
        /// and totals reach the page through VehicleClearanceData, which applies the same date
        /// defaults.
        /// </summary>
        private TransportVehicleClearanceReportModel GetVehicleClearanceData(TransportVehicleClearanceFilterModel filters)
        {
            TransportVehicleClearanceReportModel model = new TransportVehicleClearanceReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            filters.StartDate = (filters.StartDate == default ? DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date);
            filters.EndDate = (filters.EndDate == default ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1));
            model.Filters = filters;

            Dictionary<string, object> paramsList = Converters.ConvertFilter(filters);
            paramsList.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            return model;
        }
        #endregion =============================== VehicleClearance ==================================
    }
}
