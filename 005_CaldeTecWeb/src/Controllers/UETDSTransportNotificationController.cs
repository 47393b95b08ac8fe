/*
 * Serves the admin screens for UETDS transport notifications: a list page with filters, two
 * Telerik grid endpoints that return paged JSON, a detail page, and an Excel export of the
 * filtered list. Each action checks a permission first and stops there if it is denied. The grid
 * data action and the export build the same filter chain on the query from the notification
 * service, so a change to one filter must be made in both. The detail page adds city and town
 * names to each load-info row by fetching them in one batch per type.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.UETDS;
using Telerik.Web.Mvc;
using System.Linq;
using CaldeTec.Services.Security;
using CaldeTec.Services.Localization;
using System.Web.Mvc;
using System.Collections.Generic;
using CaldeTec.Services.Directory;
using CaldeTec.Core.Domain.Directory;
using System;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Media;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// all the UETDS notifications that have been made so far and information about the UETDS
    /// </summary>
    public class UETDSTransportNotificationController : BaseSystemController
    {
        #region Fields

        private readonly IUETDSTransportNotificationService _uETDSTransportNotificationService;
        private readonly IUETDSTransportNotificationLoadInfoService _uETDSTransportNotificationLoadInfoService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IUETDSTransportNotificationModelFactory _uETDSTransportNotificationModelFactory;
        private readonly ICityTownService _cityTownService;
        private readonly IExportManager _exportManager;

        #endregion Fields

        #region Ctor
        /// <summary>
        /// Dependencies come in through the constructor and are stored as they are, with no null
        /// checks.
        /// </summary>
        public UETDSTransportNotificationController( IPermissionService permissionService,
            ILocalizationService localizationService,
            IUETDSTransportNotificationService uETDSTransportNotificationService,
            IUETDSTransportNotificationModelFactory uETDSTransportNotificationModelFactory,
            IUETDSTransportNotificationLoadInfoService uETDSTransportNotificationLoadInfoService,
            ICityTownService cityTownService,
            IExportManager exportManager)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _uETDSTransportNotificationService = uETDSTransportNotificationService;
            _uETDSTransportNotificationModelFactory = uETDSTransportNotificationModelFactory;
            _uETDSTransportNotificationLoadInfoService = uETDSTransportNotificationLoadInfoService;
            _cityTownService = cityTownService;
            _exportManager = exportManager;
        }
        #endregion Ctor

        #region Methods
        #region Public methods

        /// <summary>
        /// The bare controller URL goes straight to List.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // List returns an empty filter model. Only the company and status dropdowns are filled
            // here; the grid then fetches its rows through UETDSTransportNotificationDataList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            var model = new UETDSTransportNotificationListModel();

            _uETDSTransportNotificationModelFactory.LoadAvailableCompanyList(model);
            _uETDSTransportNotificationModelFactory.LoadAvailableUETDSTransportNotificationStatusList(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UETDSTransportNotificationDataList(GridCommand command, UETDSTransportNotificationListModel model)
        {
            // A denied grid request gets the localized no-access text, with the permission name
            // put into its placeholder, as plain content rather than a view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageUETDSNotifications"));

            // Each filter below narrows the query only when its model field is set, so an empty
            // filter form lists every notification the service returns.
            var query = _uETDSTransportNotificationService.Get();

            // The match is exact after trimming the input. Input of only spaces becomes an empty
            // string and so matches only orders whose number is empty.
            if (model.TransportOrderNumber != null)
                query = query.Where(x => x.TransportOrder.TransportOrderNumber == model.TransportOrderNumber.Trim());

            if (model.TransportOrderDate != default)
            {
                // This makes a one-day window: a value at midnight of day D matches orders from D
                // 00:00 up to, but not including, D+1 00:00. If the value carries a time of day,
                // the window starts at that time.
                var endDate = model.TransportOrderDate.AddDays(1);
                query = query.Where(x => x.TransportOrder.TransportOrderDate >= model.TransportOrderDate && x.TransportOrder.TransportOrderDate < endDate);
            }

            // The plate search is a case-insensitive substring match on either plate. PlateNumber2
            // is only tested when it is not null.
            if (model.PlateNumber != null)
                query = query.Where(x => x.PlateNumber1.ToUpper().Contains(model.PlateNumber.Trim().ToUpper())
                || (x.PlateNumber2 != null && x.PlateNumber2.ToUpper().Contains(model.PlateNumber.Trim().ToUpper())));

            // Both the input and the stored IDs are trimmed, so padding spaces do not stop a
            // substring match on driver 1 or driver 2.
            if (model.DriverIdentityNumber != null)
                query = query.Where(x => x.Driver1IDNumber.Trim().Contains(model.DriverIdentityNumber.Trim())
                || (x.Driver2IDNumber != null && x.Driver2IDNumber.Trim().Contains(model.DriverIdentityNumber.Trim())));

            if (model.UETDSNotificationResultCode.HasValue)
                query = query.Where(x => x.UETDSNotificationResultCode == model.UETDSNotificationResultCode.Value);

            // The lower bound is inclusive, and a default DateTime counts as unset.
            if (model.SearchDateFrom.HasValue && model.SearchDateFrom != default(DateTime))
                query = query.Where(x => x.CreatedOn >= model.SearchDateFrom);

            if (model.SearchDateTo.HasValue && model.SearchDateTo != default(DateTime))
            {
                // One day is added and a strict less-than is used, so the whole To day is
                // included: To = D keeps rows created before D+1 00:00.
                var endSearchDate = model.SearchDateTo.Value.AddDays(1);
                query = query.Where(x => x.CreatedOn < endSearchDate);
            }

            if (model.UETDSTransportNotificationStatusId.HasValue)
                query = query.Where(x => x.UETDSTransportNotificationStatusId == model.UETDSTransportNotificationStatusId);

            if (model.CompanyId.HasValue)
                query = query.Where(x => x.CompanyId == model.CompanyId);


            // The grid's pages start at 1 and the service's page index starts at 0, so grid page 1
            // becomes index 0. The result carries TotalCount for the pager.
            var uetdsTransportNotifications = _uETDSTransportNotificationService.GetAllUETDSTransportNotifications(query,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var modelGrid = new GridModel<UETDSTransportNotificationModel>
            {
                Data = uetdsTransportNotifications.OrderByDescending(x => x.Id).Select(x =>
                {
                    return x.ToModel<UETDSTransportNotificationModel>();
                }),
                Total = uetdsTransportNotifications.TotalCount
            };

            // The grid reads Data for the rows and Total to size its pager.
            return Json(modelGrid);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderUETDSTransportNotificationList(GridCommand command, int transportOrderId)
        {
            // This grid belongs to a transport order's screen, so it checks ManageTransportOrders
            // rather than ManageUETDSNotifications. A denial here returns the access-denied view,
            // not text content.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return AccessDeniedView();

            // Only notifications linked to the given transport order are returned, with no other
            // filters.
            var transportNotificationInfo = _uETDSTransportNotificationService.Get(x => x.TransportOrderId == transportOrderId);

            // Rows are sorted newest CreatedOn first before paging, then each page is sorted again
            // by Id descending.
            var uetdsTransportNotifications = _uETDSTransportNotificationService.GetAllUETDSTransportNotifications(transportNotificationInfo.OrderByDescending(x => x.CreatedOn),
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var modelGrid = new GridModel<UETDSTransportNotificationModel>
            {
                Data = uetdsTransportNotifications.OrderByDescending(x => x.Id).Select(x =>
                {
                    return x.ToModel<UETDSTransportNotificationModel>();
                }),
                Total = uetdsTransportNotifications.TotalCount
            };

            return Json(modelGrid);
        }

        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            // A missing record and a soft-deleted one both redirect to List with a localized error
            // notification, so no detail view is ever built for either.
            var uetdsTransportNotification = _uETDSTransportNotificationService.Get(x => x.Id == id).FirstOrDefault();
            if (uetdsTransportNotification == null)
            {
                ErrorNotification("Web.UETDSTransportNotification.Errors.NotFound", true);
                return RedirectToAction("List");
            }

            if (uetdsTransportNotification.IsDeleted)
            {
                ErrorNotification("Web.UETDSTransportNotification.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }

            //city information
            var loadInfoRecord = _uETDSTransportNotificationLoadInfoService.Get(x => x.UETDSTransportNotificationId == uetdsTransportNotification.Id).ToList();

            // All loading and unloading codes are collected first, so cities and towns can each be
            // fetched with one call instead of one call per row.
            var cityIds = new List<int> { };
            var townIds = new List<int> { };

            foreach (UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo in loadInfoRecord)
            {
                cityIds.Add(uetdsTransportNotificationLoadInfo.LoadingProvinceMernisCode);
                cityIds.Add(uetdsTransportNotificationLoadInfo.UnloadingProvinceMernisCode);

                townIds.Add(uetdsTransportNotificationLoadInfo.LoadingTownMernisCode);
                townIds.Add(uetdsTransportNotificationLoadInfo.UnloadingTownMernisCode);
            }

            // Distinct drops repeats: a row that loads and unloads in the same province adds one
            // id, not two. The codes are matched against City.Id and Town.Id below.
            var cityInfo = _cityTownService.GetCitiesByIds(cityIds.Distinct().ToArray()).ToList();
            var townInfo = _cityTownService.GetTownsByIds(townIds.Distinct().ToArray()).ToList();

            UETDSTransportNotificationModel UETDSTransportNotificationModel = uetdsTransportNotification.ToModel<UETDSTransportNotificationModel>();

            foreach (UETDSTransportNotificationLoadInfo UETDSTransportNotificationLoadInfo in loadInfoRecord)
            {
                // Each load-info entity is mapped to its own model. The name fields are then
                // filled from the batch results.
                UETDSTransportNotificationLoadInfoModel uetdsTransportNotificationLoadInfoModel = UETDSTransportNotificationLoadInfo.ToModel<UETDSTransportNotificationLoadInfoModel>();

                City loadingProvinceCity = cityInfo.FirstOrDefault(x => x.Id == uetdsTransportNotificationLoadInfoModel.LoadingProvinceMernisCode);

                // When a code has no matching city or town, the name stays as the mapping left it
                // and no error is raised.
                if (loadingProvinceCity != null)
                    uetdsTransportNotificationLoadInfoModel.LoadingProvinceName = loadingProvinceCity.CityName;

                City unloadingProvinceCity = cityInfo.FirstOrDefault(x => x.Id == uetdsTransportNotificationLoadInfoModel.UnloadingProvinceMernisCode);

                if (unloadingProvinceCity != null)
                    uetdsTransportNotificationLoadInfoModel.UnloadingProvinceName = unloadingProvinceCity.CityName;

                Town loadingTown = townInfo.FirstOrDefault(x => x.Id == uetdsTransportNotificationLoadInfoModel.LoadingTownMernisCode);

                if (loadingTown != null)
                    uetdsTransportNotificationLoadInfoModel.LoadingTownName = loadingTown.TownName;

                Town unloadingTown = townInfo.FirstOrDefault(x => x.Id == uetdsTransportNotificationLoadInfoModel.UnloadingTownMernisCode);

                if (unloadingTown != null)
                    uetdsTransportNotificationLoadInfoModel.UnloadingTownName = unloadingTown.TownName;

                // Rows are added in the order the load-info service returned them.
                UETDSTransportNotificationModel.UETDSTransportNotificationInfoLoadModelList.Add(uetdsTransportNotificationLoadInfoModel);
            }

            return View(UETDSTransportNotificationModel);
        }

        /// <summary>
        /// This action shares the List action name and is chosen only when the posted form includes
        /// the exportexcel-all value. ValidateInput(false) turns off ASP.NET request validation for
        /// this post.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(UETDSTransportNotificationListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageUETDSNotifications"));

            // The filter chain here must stay the same as in UETDSTransportNotificationDataList,
            // or the export will not match what the grid shows.
            var query = _uETDSTransportNotificationService.Get();

            if (model.TransportOrderNumber != null)
                query = query.Where(x => x.TransportOrder.TransportOrderNumber == model.TransportOrderNumber.Trim());

            if (model.TransportOrderDate != default)
            {
                var endDate = model.TransportOrderDate.AddDays(1);
                query = query.Where(x => x.TransportOrder.TransportOrderDate >= model.TransportOrderDate && x.TransportOrder.TransportOrderDate < endDate);
            }

            if (model.PlateNumber != null)
                query = query.Where(x => x.PlateNumber1.ToUpper().Contains(model.PlateNumber.Trim().ToUpper())
                || (x.PlateNumber2 != null && x.PlateNumber2.ToUpper().Contains(model.PlateNumber.Trim().ToUpper())));

            if (model.DriverIdentityNumber != null)
                query = query.Where(x => x.Driver1IDNumber.Trim().Contains(model.DriverIdentityNumber.Trim())
                || (x.Driver2IDNumber != null && x.Driver2IDNumber.Trim().Contains(model.DriverIdentityNumber.Trim())));

            if (model.UETDSNotificationResultCode.HasValue)
                query = query.Where(x => x.UETDSNotificationResultCode == model.UETDSNotificationResultCode.Value);

            if (model.SearchDateFrom.HasValue && model.SearchDateFrom != default(DateTime))
                query = query.Where(x => x.CreatedOn >= model.SearchDateFrom);

            if (model.SearchDateTo.HasValue && model.SearchDateTo != default(DateTime))
            {
                var endSearchDate = model.SearchDateTo.Value.AddDays(1);
                query = query.Where(x => x.CreatedOn < endSearchDate);
            }

            if (model.UETDSTransportNotificationStatusId.HasValue)
                query = query.Where(x => x.UETDSTransportNotificationStatusId == model.UETDSTransportNotificationStatusId);

            if (model.CompanyId.HasValue)
                query = query.Where(x => x.CompanyId == model.CompanyId);


            // Page 0 with size int.MaxValue loads every filtered row into memory before the
            // spreadsheet is built.
            var transportNotifications = _uETDSTransportNotificationService.GetAllUETDSTransportNotifications(query, 0, int.MaxValue).ToList();

            try
            {
                var xlsBytes = _exportManager.ExportUETDSTransportNotificationsToXlsx(transportNotifications);

                // The download name is the localized title, then today's short date in the
                // server's current culture, then .xlsx.
                return File(xlsBytes, MimeTypeMap.GetMimeType(".xlsx"),
                               _localizationService.GetResource("Web.UETDSTransportNotification") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception ex)
            {
                // An export failure is shown to the user as a notification and leads back to the
                // list page instead of a file.
                ErrorNotification(ex, true, true);
                return RedirectToAction("List");
            }
        }
        #endregion Public methods
        #endregion Methods
    }
}
