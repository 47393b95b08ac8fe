/*
 * Serves report pages. Each action checks the report-specific permission, builds the report's
 * filter model, sets default dates, adds the current user id to the converted filter dictionary
 * and runs a stored procedure through DatabaseHelper. Non-working rows are counted by region,
 * warehouse and reason, and settlement rows are summed by customer and warehouse. The
 * advance-payment page first loads only a row count, then fetches its rows page by page through a
 * separate JSON action. Two GET actions return the stores for one or more warehouse names.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ReportTMS.Services;
using Microsoft.Extensions.Caching.Memory;
using ReportTMS.Helpers;
using ReportTMS.Models.Reports;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        readonly IMemoryCache _cache;

        public ReportsController(IGlobalService globalService, IMemoryCache cache) : base(globalService)
        {
            _cache = cache;
        }

        [Authorize]
        public IActionResult Default()
        {
            return View();
        }

        #region Oturum Dışı Kalan Araçlar
        [Authorize]
        public IActionResult NonWorking()
        {
            // [Authorize] only requires a signed-in user; this per-report check under the key
            // "NonWorking" decides access, and failure redirects instead of returning a status
            // code.
            if (!AuthHelper.AuthorizeReport("NonWorking", this.HttpContext.User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            GetCultureInfo();
            // An empty filter model leaves both dates at their default value, so the one-month
            // default range below applies.
            var data = GetNonWorkingDatas(new NonWorkingFilterModel());
            return View(data);
        }

        [Authorize]
        [HttpPost]
        public IActionResult NonWorking(NonWorkingFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("NonWorking", this.HttpContext.User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var data = GetNonWorkingDatas(filters);
            return View(data);
        }

        private NonWorkingReportModel GetNonWorkingDatas(NonWorkingFilterModel filters)
        {
            NonWorkingReportModel model = new NonWorkingReportModel();

            try
            {
                filters.UpdateFilters(AuthHelper.GetCurrentUserId(base.HttpContext.User));

                // A DateTime equal to its default value counts as unset. A request at 10:30 on day
                // 15 then starts at 00:00 on day 15 of the previous month; a given start date has
                // its time of day dropped.
                filters.StartDate = (filters.StartDate == new DateTime()) ? System.DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date;
                // The end moves to 23:59:59 of the chosen day, or of today when unset, so rows
                // from that whole day fall inside the range.
                filters.EndDate = (filters.EndDate == new DateTime()) ? System.DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);

                model.Filters = filters;

                var dictionary = Converters.ConvertFilter(filters);
                // The user id goes to the procedure alongside the converted filter values.
                dictionary.Add("UserID", AuthHelper.GetCurrentUserId(base.HttpContext.User));

                DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_NonWorkingList", dictionary);
                model.Records = records.ConvertDataTable<NonWorkingListModel>();
                // If conversion yields null, the three summaries keep their defaults and the view
                // gets no counts.
                if (model.Records != null)
                {
                    // Groups by the region and reason pair. Three rows in region A with reasons X,
                    // X and Y give two entries, (A, X, 2) and (A, Y, 1).
                    model.CountsByRegion = model.Records.GroupBy(r => new { Name = r.Region, Reason = r.Reason }).Select(r => new CountDetailsModel { Name = r.Key.Name, Reason = r.Key.Reason, Count = r.Count() }).ToArray();
                    model.CountsByWarehouse = model.Records.GroupBy(r => new { Name = r.Warehouse, Reason = r.Reason }).Select(r => new CountDetailsModel { Name = r.Key.Name, Reason = r.Key.Reason, Count = r.Count() }).ToArray();
                    // One entry per distinct reason, counting rows across all regions and
                    // warehouses.
                    model.CountsByReason = model.Records.GroupBy(r => r.Reason).ToDictionary(x => x.Key, x => x.Count());
                }
            }
            catch (Exception)
            {
            }
            // If any step throws, the model is returned with whatever fields were set before the
            // exception.
            return model;
        }
        #endregion

        #region Transportvehicle Advance Payment Report
        [Authorize]
        public IActionResult TransportVehicleAdvancePayment()
        {
            if (!AuthHelper.AuthorizeReport("TransportVehicleAdvancePayment", this.HttpContext.User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var data = GetTransportVehicleAdvancePaymentInfoDatas(new TransportVehicleAdvancePaymentFilterModel());
            return View(data);
        }

        [Authorize]
        [HttpPost]
        public IActionResult TransportVehicleAdvancePayment(TransportVehicleAdvancePaymentFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("TransportVehicleAdvancePayment", this.HttpContext.User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            var data = GetTransportVehicleAdvancePaymentInfoDatas(filters);
            return View(data);
        }

        private TransportVehicleAdvancePaymentReportModel GetTransportVehicleAdvancePaymentInfoDatas(TransportVehicleAdvancePaymentFilterModel filters)
        {
            TransportVehicleAdvancePaymentReportModel model = new TransportVehicleAdvancePaymentReportModel();
            
            try
            {
                filters.UpdateFilters(AuthHelper.GetCurrentUserId(base.HttpContext.User));

                filters.StartDate = (filters.StartDate == new DateTime()) ? DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date;
                filters.EndDate = (filters.EndDate == new DateTime()) ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);

                // A zero percentage counts as unset and becomes 15, so an empty form and an
                // explicit 0 behave the same.
                if (filters.AdvancePaymentPercentage == 0)
                {
                    filters.AdvancePaymentPercentage = 15;
                }

                model.Filters = filters;

                var dictionary = Converters.ConvertFilter(filters);
                dictionary.Add("UserID", AuthHelper.GetCurrentUserId(base.HttpContext.User));


                // This procedure returns only the total row count for the filters.
                var count = DatabaseHelper.GetFromStoredProcedure<int>("ReportInfo_TransportVehicleAdvancePaymentList", dictionary);
                // The array holds count null entries. It carries the total row count to the page
                // without loading any rows; the rows come from TransportVehicleAdvancePaymentData.
                model.Records = new TransportVehicleAdvancePaymentListModel[count];
            }
            catch (Exception)
            {
            }
            return model;
        }

        [Authorize]
        [HttpPost]
        public JsonResult TransportVehicleAdvancePaymentData(TransportVehicleAdvancePaymentFilterModel filters, int PageSize, int PageNumber)
        {
            if (!AuthHelper.AuthorizeReport("TransportVehicleAdvancePayment", this.HttpContext.User))
            {
                // Called for data, so a denied request gets status 403 with a null body instead of
                // a redirect.
                return new JsonResult(null) { StatusCode = 403 };
            }

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(base.HttpContext.User));

            TransportVehicleAdvancePaymentReportModel model = new TransportVehicleAdvancePaymentReportModel();

            filters.StartDate = (filters.StartDate == new DateTime()) ? System.DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date;
            filters.EndDate = (filters.EndDate == new DateTime()) ? System.DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);

            if (filters.AdvancePaymentPercentage == 0)
            {
                filters.AdvancePaymentPercentage = 15;
            }

            model.Filters = filters;

            var dictionary = Converters.ConvertFilter(filters);
            // PageSize and PageNumber are passed to the procedure unchanged; it decides how they
            // select rows.
            dictionary.Add("PageSize", PageSize);
            dictionary.Add("PageNumber", PageNumber);
            dictionary.Add("UserID", AuthHelper.GetCurrentUserId(base.HttpContext.User));

            DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportVehicleAdvancePaymentList", dictionary);
            model.Records = records.ConvertDataTableToArray<TransportVehicleAdvancePaymentListModel>();

            // Only the row array is serialized; the normalized filters in the model are not sent
            // back.
            return Json(model.Records);
        }
        #endregion

        #region Settlement
        [Authorize]
        public IActionResult Settlement()
        {
            if (!AuthHelper.AuthorizeReport("Settlement", this.HttpContext.User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            // With false, only the filters are prepared and no procedure runs, so the page opens
            // without records.
            var data = GetSettlementData(new SettlementFilterModel(), false);
            // These values replace the filter dates after preparation: the last seven days up to
            // the current moment, with the time of day kept.
            data.Filters.StartDate = System.DateTime.Now.AddDays(-7);
            data.Filters.EndDate = System.DateTime.Now;

            return View(data);
        }

        [HttpGet]
        public IActionResult GetStoreAllList(string Id)
        {
            if (!string.IsNullOrEmpty(Id))
            {
                if (Id.Split(',').Length > 0)
                {
                    List<SelectFilterStoreModel> storeList = new List<SelectFilterStoreModel>();
                    int UserId = AuthHelper.GetCurrentUserId(this.HttpContext.User);

                    // Each comma-separated warehouse name is queried on its own. For "A,B", the
                    // stores for A and then for B are appended, and duplicates are not removed.
                    foreach (var item in Id.Split(','))
                    {
                        storeList.AddRange(DatabaseHelper.GetStoresByWarehouseName(item, UserId));
                    }

                    return Json(new { result = true, message = "İşlem Başarılı", data = storeList });
                }

            }

            // Reached for a null or empty Id, giving result false and an empty string as data.
            return Json(new { result = false, message = "Depo Adı Boş Geçilemez", data = "" });
        }

        [HttpGet]
        public IActionResult GetStoreList(string Id)
        {
            if (!string.IsNullOrEmpty(Id))
            {
                List<SelectFilterStoreModel> storeList = new List<SelectFilterStoreModel>();
                int UserId = AuthHelper.GetCurrentUserId(this.HttpContext.User);
                // The Id is not split here, so "A,B" is looked up as one warehouse name.
                storeList = DatabaseHelper.GetStoresByWarehouseName(Id, UserId);
                return Json(new { result = true, message = "İşlem Başarılı", data = storeList });
            }
            return Json(new { result = false, message = "Depo Adı Boş Geçilemez", data = "" });
        }

        private SettlementReportModel GetSettlementData(SettlementFilterModel filters, bool GetRecords)
        {
            SettlementReportModel model = new SettlementReportModel();

            try
            {
                // Filter setup runs only when records are not requested, so a record request uses
                // the filters exactly as passed in.
                if (!GetRecords)
                {
                    filters.UpdateFilters(AuthHelper.GetCurrentUserId(base.HttpContext.User));
                }

                model.Filters = (filters);

                // The stored procedure runs only when GetRecords is true.
                if (GetRecords)
                {
                    var dictionary = Converters.ConvertFilter(filters);
                    dictionary.Add("UserID", AuthHelper.GetCurrentUserId(base.HttpContext.User));

                    DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_SettlementList", dictionary);
                    model.Records = records.ConvertDataTable<SettlementListModel>();
                    if (model.Records != null)
                    {
                        // Sums SettlementAmount per customer. Two rows for customer C with 100 and
                        // 50 give C mapped to 150.
                        model.AmountsByCustomer = model.Records.GroupBy(r => r.CustomerName).ToDictionary(x => x.Key, x => x.Sum(d => d.SettlementAmount));

                        // Same summing, keyed by warehouse instead of customer.
                        model.AmountsByWarehouse = model.Records.GroupBy(r => r.Warehouse).ToDictionary(x => x.Key, x => x.Sum(d => d.SettlementAmount));
                    }
                }
            }
            catch (Exception)
            {
            }
            // As in the other builders, a failure returns the model with the filters set but
            // without records or sums.
            return model;
        }
        #endregion
    }
}
