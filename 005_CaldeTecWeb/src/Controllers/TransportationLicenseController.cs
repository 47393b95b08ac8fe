/*
 * Backs the transportation license screen: a permission-gated list page, grid actions that return
 * a paged JSON list and handle insert and update, and an unpaged JSON list for drop-downs. Before
 * saving, insert and update scan all licenses for another record with the same name or the same
 * code. On a clash they return a plain text message instead of grid data. Otherwise they save,
 * write an activity log entry, add a success notification and return
 * TransportationLicenseList(command), so the grid gets its refreshed page.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Web.Models.Transport;
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportationLicenseController : BaseSystemController
    {

        #region Constructor

        private readonly ITransportationLicenseService _transportationLicenseService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// Initializes a new instance of TransportationLicenseController class
        /// </summary>
        public TransportationLicenseController(ITransportationLicenseService transportationLicenseService,
                                               IPermissionService permissionService,
                                               IUserActivityService userActivityService,
                                               ILocalizationService localizationService)
        {
            _transportationLicenseService = transportationLicenseService;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
        }

        #endregion

        #region Actions
        /// <summary>
        /// Redirects to the list page
        /// </summary>
        /// <returns>Redirect to the transportation license list</returns>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Shows list of transportation license
        /// </summary>
        /// <returns>Transportation License list page</returns>
        public ActionResult List()
        {
            // A page request answers a missing permission with the access denied view, while the
            // grid actions below throw instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportationLicenses))
                return AccessDeniedView();

            return View();
        }


        /// <summary>
        /// Returns a list of transportation license
        /// </summary>
        /// <param name="command">contains information about grid pagination</param>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportationLicenseList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportationLicenses))
                throw new UnauthorizedAccessException("ManageTransportationLicenses");

            // No search values are passed. The grid's one-based page becomes the service's
            // zero-based index, so page 2 asks for index 1. The flag is false here, unlike the
            // true passed by AllTransportationLicenses.
            var transportationLicense = _transportationLicenseService.GetAllTransportationLicense(null, null, false, command.Page - 1, command.PageSize);

            var gridModel = new GridModel<TransportationLicenseModel>
            {
                Data = transportationLicense.Select(x => x.ToModel<TransportationLicense, TransportationLicenseModel>()),
                Total = transportationLicense.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Insert Transportation license
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportationLicenseInsert(GridCommand command, TransportationLicenseModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportationLicenses))
                throw new UnauthorizedAccessException("ManageTransportationLicenses");

            // Loads every license and takes the first whose name or code equals the posted one,
            // using plain in-memory string equality. Either match alone blocks the insert; for
            // example, a new name paired with a code that already exists is rejected.
            var fetchTransportationLicense = _transportationLicenseService.GetAllTransportationLicense(null, null, false, 0, int.MaxValue).FirstOrDefault(x => x.LicenseName == model.LicenseName || x.LicenseCode == model.LicenseCode);
            if (fetchTransportationLicense == null)
            {
                //fill entity from model
                fetchTransportationLicense = model.ToEntity(fetchTransportationLicense);

                _transportationLicenseService.InsertTransportationLicense(fetchTransportationLicense);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportationLicenseInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportationLicense.Insert"), fetchTransportationLicense.LicenseName);

                SuccessNotification(_localizationService.GetResource("Web.TransportationLicense.Created"));
            }
            else
            {
                // A duplicate is answered with a plain text message rather than grid JSON, and
                // nothing is saved, logged or notified.
                return Content(_localizationService.GetResource("Web.TransportationLicense.Fields.Exists"));
            }

            // Refreshes the grid with the same paging command.
            return TransportationLicenseList(command);
        }

        /// <summary>
        /// Updates a transportation license
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportationLicenseUpdate(GridCommand command, TransportationLicenseModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportationLicenses))
                throw new UnauthorizedAccessException("ManageTransportationLicenses");

            // An unknown id throws before the duplicate check runs.
            var transportationLicense = _transportationLicenseService.GetTransportationLicenseById(model.Id);
            if (transportationLicense == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transportation.license.with.id"));

            // The record being edited is excluded by its Id, so saving license 5 with its own name
            // and code passes. Giving license 5 a code that license 7 already holds finds license
            // 7 and is rejected.
            var fetchTransportationLicense = _transportationLicenseService.GetAllTransportationLicense(null, null, false, 0, int.MaxValue).FirstOrDefault(x => x.Id != model.Id && (x.LicenseName == model.LicenseName || x.LicenseCode == model.LicenseCode));
            if (fetchTransportationLicense == null)
            {
                //fill entity from model
                fetchTransportationLicense = model.ToEntity(transportationLicense);
                _transportationLicenseService.UpdateTransportationLicense(fetchTransportationLicense);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportationLicenseUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportationLicense.Update"), fetchTransportationLicense.Id, fetchTransportationLicense.LicenseName);

                SuccessNotification(_localizationService.GetResource("Web.TransportationLicense.Updated"));
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportationLicense.Fields.Exists"));
            }
            return TransportationLicenseList(command);

        }

        public ActionResult AllTransportationLicenses(string label, int selectedId)
        {
            // Fetches all licenses in one page by using index 0 and int.MaxValue as the page size.
            // The flag is true here, unlike in the grid actions.
            var transportationLicense = _transportationLicenseService.GetAllTransportationLicense(null, null, true, 0, int.MaxValue);
            if (!string.IsNullOrWhiteSpace(label))
                transportationLicense.Insert(0, new Core.Domain.Transport.TransportationLicense { LicenseName = label, LicenseCode = "", Id = 0 });

            // Each option shows the name followed by the code in parentheses, so a placeholder
            // label "Select" is displayed as "Select ()". Id 0 becomes an empty value, and
            // selected flags the row whose Id equals selectedId.
            var queryResult = transportationLicense.Select(m => new { id = m.Id > 0 ? m.Id.ToString() : "", name = $"{m.LicenseName} ({m.LicenseCode})", selected = m.Id == selectedId }).ToList();
            // AllowGet lets this JSON be returned to GET requests, which JsonResult refuses
            // otherwise.
            return new JsonResult { Data = queryResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion
    }
}
