/*
 * Serves the vehicle clearance table as JSON and renders the current-account, fuel unit price and
 * entry/leave report pages, each as a GET and a POST action. Every action first checks report
 * permission with AuthHelper.AuthorizeReport. JSON endpoints answer a failed check with status
 * 403, and view actions redirect to the permission-denied page. Filters are normalised, turned
 * into a stored-procedure parameter dictionary with the current user id appended, and the
 * resulting DataTable is mapped to list models that are grouped in memory. The clearance endpoint
 * keeps its grouped rows and formatted totals in IMemoryCache under per-user keys, which the
 * VehicleClearance GET action removes on every fresh page load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using ReportTMS.Extensions;
using ReportTMS.Helpers;
using ReportTMS.Models.Reports;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        #region ReportList

        /// <summary>
        /// Returns clearance rows and totals as JSON in one of three shapes chosen by TableOpts.
        /// "default" groups all rows per clearance and pages them in memory from a per-user cache.
        /// "region" and "warehouse" let the stored procedures page the rows and return an amount
        /// total beside them. OnChangeFilter forces the default shape to query again instead of
        /// reusing the cache.
        /// </summary>
        [Authorize]
        [HttpPost]
        public JsonResult VehicleClearanceData(
            TransportVehicleClearanceFilterModel filters, int PageSize, int PageNumber,
            string TableOpts = "default", bool OnChangeFilter = false)
        {
            if (!AuthHelper.AuthorizeReport("VehicleClearance", HttpContext.User))
                return new JsonResult(new { success = false }) { StatusCode = 403 };

            var model = new TransportVehicleClearanceReportModel();
            // A missing start date becomes midnight one month before now; a given one is cut to
            // midnight of its own day.
            filters.StartDate = filters.StartDate != default(DateTime) ? filters.StartDate.Date : DateTime.Now.AddMonths(-1).Date;
            // The end date is pushed to the last second of its day so the whole day is included.
            // An end at 14:30 on some day becomes that day at 00:00, plus one day, minus one
            // second, giving 23:59:59 of the same day. A missing end date becomes the end of
            // today.
            filters.EndDate = filters.EndDate != default(DateTime) ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) :
                DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var param = Converters.ConvertFilter(filters);
            param.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));


            // A second dictionary is built from the same filters so that the paging keys later
            // added to param never reach the ReportInfo totals procedures, which receive
            // infoParam.
            var infoParam = Converters.ConvertFilter(filters);
            infoParam.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            switch (TableOpts)
            {
                case "default":
                    try
                    {
                        // These locals are filled either from a fresh query or from the cached
                        // totals model, so the JSON at the end is built the same way in both
                        // branches.
                        var dt_count = 0;
                        string dt_totalSalary = "";
                        string dt_totalTransportCount = "";
                        string dt_totalFuelNeed = "";
                        string dt_totalFuelPurchased = "";
                        string dt_totalFuelDifference = "";
                        string dt_selectedFuelPurchased = "";
                        string dt_totalClearanceAmount = "";
                        string dt_totalExpenses = "";
                        string dt_totalActualKm = "";
                        string dt_totalExtraKm = "";
                        string dt_totalNonWorkingDaysCount = "";

                        var dtModel = new TransportVehicleClearanceDtModel();
                        var GroupedByFormula = new List<FormulaListModel>();
                        var currentUserId = AuthHelper.GetCurrentUserId(HttpContext.User);
                        // The cache keys include the user id, so each user reads back only their
                        // own grouping and totals. The VehicleClearance GET action removes both
                        // keys.
                        var groupedByFormulaCacheKey = $"GroupedByFormula_{currentUserId}";
                        var dtModelCacheKey = $"DtModel_{currentUserId}";
                        // Only the grouped-list key is tested; when it exists, the totals are read
                        // from the second key as well. A request with OnChangeFilter false
                        // therefore reuses whatever the previous query cached, regardless of the
                        // filters it carries.
                        if (_cache.Get(groupedByFormulaCacheKey) == null || OnChangeFilter == true)
                        {
                            // Asks for one very large first page so the list procedure returns the
                            // full result, because grouping and paging happen in memory below and
                            // need every row.
                            param.Add("PageSize", 9999999);
                            param.Add("PageNumber", 1);

                            model.Records = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportVehicleClearanceList", param).ConvertDataTableToArray<TransportVehicleClearanceListModel>().ToList();

                            var infoRows = DatabaseHelper.ListFromStoredProcedure("ReportInfo_TransportVehicleClearanceList", infoParam).ConvertDataTableToArray<ReportInfoTransportVehicleClearanceListModel>().ToList();
                            // Only the first row of the info result is used; its fields feed the
                            // count and every total below.
                            var info = infoRows.FirstOrDefault();

                            dt_count = info.Count;
                            // Totals are stored as display strings formatted in the current
                            // culture at query time, and the cache serves those same strings
                            // afterwards. C2 and C3 give currency with two or three decimals, and
                            // N1 gives a grouped number with one decimal. For example, 1234.56 as
                            // N1 under en-US is "1,234.6".
                            dt_totalSalary = info.Salary.ToString("C2", CultureInfo.CurrentCulture);
                            dt_totalTransportCount = info.TotalTransportCount.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalFuelNeed = info.TotalFuelNeed.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalFuelPurchased = info.TotalFuelPurchased.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalFuelDifference = info.TotalFuelDifference.ToString("N1", CultureInfo.CurrentCulture);
                            dt_selectedFuelPurchased = info.SelectedFuelPurchased.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalClearanceAmount = info.TotalClearanceAmount.ToString("C3", CultureInfo.CurrentCulture);
                            dt_totalExpenses = info.Expenses.ToString("C3", CultureInfo.CurrentCulture);
                            dt_totalActualKm = info.TotalActualKM.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalExtraKm = info.TotalExtraKM.ToString("N1", CultureInfo.CurrentCulture);
                            dt_totalNonWorkingDaysCount = info.NonWorkingDaysCount.ToString("N1", CultureInfo.CurrentCulture);

                            dtModel = new TransportVehicleClearanceDtModel
                            {
                                count = dt_count,
                                Expenses = dt_totalExpenses,
                                NonWorkingDaysCount = dt_totalNonWorkingDaysCount,
                                Salary = dt_totalSalary,
                                SelectedFuelPurchased = dt_selectedFuelPurchased,
                                TotalClearanceAmount = dt_totalClearanceAmount,
                                TotalActualKm = dt_totalActualKm,
                                TotalExtraKm = dt_totalExtraKm,
                                TotalFuelDifference = dt_totalFuelDifference,
                                TotalFuelNeed = dt_totalFuelNeed,
                                TotalFuelPurchased = dt_totalFuelPurchased,
                                TotalTransportCount = dt_totalTransportCount
                            };

                            // Rows are grouped per clearance, keyed on clearance id, plate,
                            // account and vehicle id, and each group keeps its rows as
                            // formulaList. Groups are ordered by row count, largest first. Groups
                            // holding 3, 1 and 5 rows come out as 5, 3, 1, and that order is what
                            // paging later slices.
                            GroupedByFormula = model.Records.GroupBy(r => new
                            {
                                r.TransportVehicleClearanceId, r.PlateNumber,
                                r.ClearanceAccount, r.TransportVehicleId
                            }).Select(r => new FormulaListModel
                            {
                                TransportVehicleClearanceId = r.Key.TransportVehicleClearanceId,
                                PlateNumber = r.Key.PlateNumber,
                                TransportVehicleId = r.Key.TransportVehicleId,
                                ClearanceAccount = r.Key.ClearanceAccount,
                                formulaList = r.Distinct().ToList()
                            }).Distinct().OrderByDescending(x => x.formulaList.Count()).ToList();


                            // Keeping the grouped list and the totals under separate keys lets the
                            // else branch serve later page requests without touching the database.
                            _cache.Set(groupedByFormulaCacheKey, GroupedByFormula, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                            _cache.Set(dtModelCacheKey, dtModel, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                        }
                        else
                        {
                            // Later page requests for the same filters arrive here and rebuild the
                            // totals for the response from the cached model without querying.
                            GroupedByFormula = (List<FormulaListModel>) _cache.Get(groupedByFormulaCacheKey);

                            dtModel = (TransportVehicleClearanceDtModel) _cache.Get(dtModelCacheKey);

                            dt_count = dtModel.count;
                            dt_totalSalary = dtModel.Salary;
                            dt_totalTransportCount = dtModel.TotalTransportCount;
                            dt_totalFuelNeed = dtModel.TotalFuelNeed;
                            dt_totalFuelPurchased = dtModel.TotalFuelPurchased;
                            dt_totalFuelDifference = dtModel.TotalFuelDifference;
                            dt_selectedFuelPurchased = dtModel.SelectedFuelPurchased;
                            dt_totalClearanceAmount = dtModel.TotalClearanceAmount;
                            dt_totalExpenses = dtModel.Expenses;
                            dt_totalActualKm = dtModel.TotalActualKm;
                            dt_totalExtraKm = dtModel.TotalExtraKm;
                            dt_totalNonWorkingDaysCount = dtModel.NonWorkingDaysCount;
                        }


                        // Only the grouped list is paged. Count and totals describe the whole
                        // filtered set, so they stay the same on every page.
                        var PagedModel = GroupedByFormula.Page(PageNumber, PageSize);
                        return Json(new
                        {
                            success = true,
                            tableModel = PagedModel,
                            count = dt_count,
                            totalSalary = dt_totalSalary,
                            totalTransportCount = dt_totalTransportCount,
                            totalFuelNeed = dt_totalFuelNeed,
                            totalFuelPurchased = dt_totalFuelPurchased,
                            totalFuelDifference = dt_totalFuelDifference,
                            selectedFuelPurchased = dt_selectedFuelPurchased,
                            totalClearanceAmount = dt_totalClearanceAmount,
                            totalExpenses = dt_totalExpenses,
                            totalActualKm = dt_totalActualKm,
                            totalExtraKm = dt_totalExtraKm,
                            totalNonWorkingDaysCount = dt_totalNonWorkingDaysCount
                        });
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    break;

                // Region and warehouse views page inside the stored procedure using the client's
                // PageSize and PageNumber. Nothing is cached, so every page request runs both
                // procedures again.
                case "region":
                    param.Add("PageSize", PageSize);
                    param.Add("PageNumber", PageNumber);
                    model.Records = DatabaseHelper
                        .ListFromStoredProcedure("ReportView_TransportVehicleClearanceListGroupByRegion", param)
                        .ConvertDataTableToArray<TransportVehicleClearanceListModel>().ToList();

                    var regionAmountRows = DatabaseHelper.ListFromStoredProcedure("ReportInfo_TransportVehicleClearanceListGroupByRegion", infoParam).ConvertDataTableToArray<ReportInfoTransportVehicleClearanceAmountModel>().ToList();
                    var regionAmount = regionAmountRows.FirstOrDefault();
                    
                    // The amount is formatted as currency with three decimals in the current
                    // culture. Count comes from the info procedure and is sent alongside the page
                    // rows, not derived from their number.
                    var dt_totalAmount = regionAmount.TotalClearanceAmount.ToString("C3", CultureInfo.CurrentCulture);
                    var dt_count2 = regionAmount.Count;

                    return Json(new
                    {
                        success = true,
                        tableList = model.Records,
                        totalAmount = dt_totalAmount,
                        count = dt_count2
                    });

                // Same flow as the region case, run against the warehouse procedures.
                case "warehouse":
                    param.Add("PageSize", PageSize);
                    param.Add("PageNumber", PageNumber);
                    model.Records = DatabaseHelper
                        .ListFromStoredProcedure("ReportView_TransportVehicleClearanceListGroupByWarehouse", param)
                        .ConvertDataTableToArray<TransportVehicleClearanceListModel>().ToList();

                    var warehouseAmountRows = DatabaseHelper.ListFromStoredProcedure("ReportInfo_TransportVehicleClearanceListGroupByWarehouse", infoParam).ConvertDataTableToArray<ReportInfoTransportVehicleClearanceAmountModel>().ToList();
                    var warehouseAmount = warehouseAmountRows.FirstOrDefault();

                    var dt_totalAmount_w = warehouseAmount.TotalClearanceAmount.ToString("C3", CultureInfo.CurrentCulture);
                    var dt_count2_w = warehouseAmount.Count;

                    return Json(new
                    {
                        success = true,
                        tableList = model.Records,
                        totalAmount = dt_totalAmount_w,
                        count = dt_count2_w
                    });
            }
            // Reached only when TableOpts matches none of the cases. No query runs, and the
            // Records of the freshly created model are serialized as they are.
            return Json(model.Records);
        }

        #endregion

        #region ActiveVehicleCurrentAccount.cshtml

        /// <summary>
        /// The GET action shows the report with a new, empty filter model, and the POST overload
        /// renders the same view with the posted filters. Both build their model through
        /// GetActiveVehicleCurrentAccountData.
        /// </summary>
        [Authorize]
        public IActionResult ActiveVehicleCurrentAccount()
        {
            if (!AuthHelper.AuthorizeReport("ActiveVehicleCurrentAccount", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var model = GetActiveVehicleCurrentAccountData(new ActiveVehicleCurrentAccountFilterModel());
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult ActiveVehicleCurrentAccount(ActiveVehicleCurrentAccountFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("ActiveVehicleCurrentAccount", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var model = GetActiveVehicleCurrentAccountData(filters);
            return View(model);
        }

        /// <summary>
        /// Applies UpdateFilters with the current user id and turns the filters into procedure
        /// parameters plus UserID. The procedure's rows are mapped and then totalled twice in
        /// memory.
        /// </summary>
        private ActiveVehicleCurrentAccountReportModel GetActiveVehicleCurrentAccountData(
            ActiveVehicleCurrentAccountFilterModel filters)
        {
            var model = new ActiveVehicleCurrentAccountReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            model.Filters = filters;
            var param = Converters.ConvertFilter(filters);
            param.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            

            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_ActiveVehicleCurrentAccountList", param);
            model.Records = dt.ConvertDataTable<ActiveVehicleCurrentAccountListModel>();

            // When mapping yields null, both count arrays keep whatever the new model was created
            // with.
            if (model.Records != null)
            {
                // Sums Count per region and account pair. Rows (R1, A, 2), (R1, A, 3) and (R1, B,
                // 1) yield (R1, A, 5) and (R1, B, 1). The warehouse grouping below does the same
                // with Warehouse in place of Region.
                model.CountsByRegion = model.Records.GroupBy(r => new {r.Region, r.VehicleCurrentAccount})
                    .Select(d => new CurrentAccountDetailsModel
                    {
                        Region = d.Key.Region,
                        CurrentAccount = d.Key.VehicleCurrentAccount,
                        TotalCount = d.Sum(x => x.Count)
                    }).ToArray();
                model.CountsByWarehouse = model.Records.GroupBy(r => new {r.Warehouse, r.VehicleCurrentAccount})
                    .Select(r => new CurrentAccountDetailsModel
                    {
                        Warehouse = r.Key.Warehouse,
                        CurrentAccount = r.Key.VehicleCurrentAccount,
                        TotalCount = r.Sum(x => x.Count)
                    }).ToArray();
            }

            return model;
        }

        #endregion

        #region FuelUnitPrice.cshtml

        /// <summary>
        /// Same GET/POST pattern as the current-account report, applied to fuel unit prices.
        /// </summary>
        [Authorize]
        public IActionResult FuelUnitPrice()
        {
            if (!AuthHelper.AuthorizeReport("FuelUnitPrice", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var model = GetFuelUnitPriceData(new FuelUnitPriceFilterModel());
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult FuelUnitPrice(FuelUnitPriceFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("FuelUnitPrice", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var model = GetFuelUnitPriceData(filters);
            return View(model);
        }

        private FuelUnitPriceReportModel GetFuelUnitPriceData(FuelUnitPriceFilterModel filters)
        {
            var model = new FuelUnitPriceReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            // A missing start date here defaults to one year back rather than one month, and the
            // end date gets the same end-of-day treatment as elsewhere.
            filters.StartDate = filters.StartDate != default(DateTime) ? filters.StartDate.Date : DateTime.Now.AddYears(-1).Date;
            filters.EndDate = filters.EndDate != default(DateTime) ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) :
                DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var param = Converters.ConvertFilter(filters);
            param.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_FuelUnitPriceList", param);
            model.Records = dt.ConvertDataTable<FuelUnitPriceListModel>();

            // Grouping on all four fields with no aggregate keeps one entry per distinct
            // combination of date, city, warehouse and price. Two rows that agree on all four
            // collapse into one entry in GroupedByYears.
            if (model.Records != null)
                model.GroupedByYears = model.Records
                    .GroupBy(r => new {r.PriceDate, r.City, r.Warehouse, r.UnitPrice})
                    .Select(d => new FuelUnitPriceReportModelDetailsModel
                    {
                        PriceDate = d.Key.PriceDate,
                        City = d.Key.City,
                        Warehouse = d.Key.Warehouse,
                        UnitPrice = d.Key.UnitPrice,
                    }).ToArray();

            return model;
        }

        #endregion
        
        #region VehicleEntryLeave.cshtml
        /// <summary>
        /// Same pattern for the entry/leave report; both overloads build their model through
        /// GetVehicleEntryLeaveDatas.
        /// </summary>
        [Authorize]
        public IActionResult VehicleEntryLeave()
        {
            if (!AuthHelper.AuthorizeReport("VehicleEntryLeave", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var model = GetVehicleEntryLeaveDatas(new VehicleEntryLeaveFilterModel());
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public IActionResult VehicleEntryLeave(VehicleEntryLeaveFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("VehicleEntryLeave", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");
            
            var model = GetVehicleEntryLeaveDatas(filters);
            return View(model);
        }

        #endregion
    }
}
