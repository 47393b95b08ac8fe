/*
 * Lists UETDS transport notification cancel codes in a paged grid, behind the
 * ManageUETDSNotifications permission. List returns only an empty filter model. The grid action
 * starts from the service's Get query, narrows it by description text and creation date, then asks
 * the service for one page. Each row is numbered by its position on that page.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Models.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Services.Media;

namespace CaldeTec.Web.Controllers
{
    public class UETDSTransportNotificationCancelCodeController : BaseSystemController
    {
        #region Fields

        private readonly IUETDSTransportNotificationCancelCodeService _uETDSTransportNotificationCancelCodeService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public UETDSTransportNotificationCancelCodeController(IPermissionService permissionService, ILocalizationService localizationService, IUETDSTransportNotificationCancelCodeService uETDSTransportNotificationCancelCodeService)
        {
            this._permissionService = permissionService;
            this._localizationService = localizationService;
            this._uETDSTransportNotificationCancelCodeService = uETDSTransportNotificationCancelCodeService;
        }

        #endregion

        #region List

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            var model = new UETDSTransportNotificationCancelCodeListModel();

            return View(model);
        }


        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UETDSTransportNotificationCancelCodeDataList(GridCommand command, UETDSTransportNotificationCancelCodeListModel model)
        {
            // The grid expects data, not a page, so denial returns the no-access text as plain
            // content.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageUETDSNotifications"));

            var query = _uETDSTransportNotificationCancelCodeService.Get();

            if (!string.IsNullOrWhiteSpace(model.SearchName))
            {
                // Both sides are lowered and the term is trimmed, so a search for "  Abc " matches
                // a description containing "xABCy".
                query = query.Where(x => x.CancelCodeDescription.ToLower().Contains(model.SearchName.Trim().ToLower()));
            }
            // The start date is inclusive and the end date exclusive, so each row falls into at
            // most one of two adjacent ranges.
            if (model.SearchDateFrom != null)
            {
                query = query.Where(x => x.CreatedOn >= model.SearchDateFrom);
            }
            if (model.SearchDateTo != null)
            {
                query = query.Where(x => x.CreatedOn < model.SearchDateTo);
            }

            // The grid's 1-based page becomes the service's 0-based index.
            var uETDSTransportNotificationCancelCode = _uETDSTransportNotificationCancelCodeService
               .GetAllUEDTSTransportNotificationCancelCodes(query, pageIndex: command.Page - 1, pageSize: command.PageSize);

            // The counter starts at 1 on every page, so the first row of page 2 is numbered 1, not
            // 11. OrderBy sorts only the rows of the fetched page.
            var _index = 0;

            var gridModel = new GridModel<UETDSTransportNotificationCancelCodeModel>
            {
                Data = uETDSTransportNotificationCancelCode.OrderBy(x => x.Id).Select(x =>
                {
                    var itemModel = x.ToModel<UETDSTransportNotificationCancelCodeModel>();
                    itemModel.OrderNumber = ++_index;
                    return itemModel;
                }),
                Total = uETDSTransportNotificationCancelCode.TotalCount
            };

            return Json(gridModel);
        }

        #endregion


    }
}
