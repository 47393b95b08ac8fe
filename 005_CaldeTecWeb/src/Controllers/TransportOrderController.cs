/*
 * Provides the MVC actions for maintaining transport order statuses, plus two read endpoints: one
 * for status dropdowns and one for an order's current status. All four status grid actions (list,
 * insert, update, delete) check the ManageTransportOrderStatuses permission first. On success, the
 * write actions call TransportOrderStatusList again with the same GridCommand, so one response
 * both saves the change and returns the refreshed page. Descriptions must be unique ignoring case,
 * and only system admins may edit or delete. Refusals that are not permission failures come back
 * as plain localized text rather than grid JSON. The constructor only stores the collaborators it
 * receives, and the actions read them as readonly fields.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Events;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Reports;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrderWaybills;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.UETDS;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Waybills;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Collaborators received through the constructor. Being readonly, each is set once there
        /// and shared by every action of this controller instance.
        /// </summary>
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportStatusService _transportStatusService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IDocumentService _documentService;
        private readonly IImportManager _importManager;
        private readonly IExportManager _exportManager;
        private readonly ILogger _logger;
        private readonly ITransportOrderModelFactory _transportOrderModelFactory;
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly ITransportVehicleModelFactory _transportVehicleModelFactory;
        private readonly ITransportOrderStandartExpenseModelFactory _transportOrderStandartExpenseModelFactory;
        private readonly IUserMessageService _userMessageService;
        private readonly IMembershipService _membershipService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly ICompanyService _companyService;
        private readonly IPdfService _pdfService;
        private readonly IReportService _reportService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ITrailerService _trailerService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportVehicleExpenseService _transportVehicleExpenseService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly IEventPublisher _eventPublisher;
        private readonly ITransportOrderWaybillService _transportOrderWaybillService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        private readonly ITransportOrderHistoryService _transportOrderHistoryService;
        private readonly ITransportOrderVehicleRouteService _transportOrderVehicleRouteService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly ITransportOrderVehicleRouteHistoryService _transportOrderVehicleRouteHistoryService;
        private readonly ITransportOrderVehicleMaterialService _transportOrderVehicleMaterialService;
        private readonly ITransportOrderAttachmentService _transportOrderAttachmentService;
        private readonly ITransportOrderAttachmentStatusService _transportOrderAttachmentStatusService;
        private readonly ITransportOrderStandartExpenseService _transportOrderStandartExpenseService;
        private readonly IUETDSQueryQueueService _uetdsQueryQueueService;
        private readonly IUETDSTransportNotificationService _uetdsTransportNotificationService;
        private readonly ITransportVehicleReturnLoadPlanService _transportVehicleReturnLoadPlanService;
        private readonly IUserService _userService;
        private readonly IWaybillTypeService _waybillTypeService;
        private readonly ICustomerRateCardService _customerRateCardService;
        private readonly IFreightPriceService _freightPriceService;
        /// <summary>
        /// Has the same interface type as _transportOrderStandartExpenseService but is filled from
        /// its own constructor parameter, standartExpenseService.
        /// </summary>
        private readonly ITransportOrderStandartExpenseService _standartExpenseService;
        private readonly ITransportVehicleDailyOutOfOrderService _transportVehicleDailyOutOfOrderService;
        private readonly IExpenseTypeService _expenseTypeService;

        /// <summary>
        /// Typed GenericHelper instances, one per entity type, supplied through the constructor
        /// like the services above.
        /// </summary>
        private readonly GenericHelper<TransportOrder> _ghTransportOrder;
        private readonly GenericHelper<TransportVehicleExpense> _ghTransportVehicleExpense;
        private readonly GenericHelper<TransportOrderAttachment> _ghTransportOrderAttachment;
        private readonly GenericHelper<TransportOrderVehicle> _ghTransportOrderVehicle;

        /// <summary>
        /// Settings objects supplied through the constructor rather than looked up per request.
        /// </summary>
        private readonly TransportSettings _transportSettings;
        private readonly CommonSettings _commonSettings;

        #endregion
        #region Ctor

        /// <summary>
        /// Copies each argument into its matching field without checking it. A null argument
        /// therefore fails only when an action first calls through that field.
        /// </summary>
        public TransportOrderController(ITransportOrderService transportOrderService, ITransportRequestService transportRequestService,
            ITransportStatusService transportStatusService, ITransportVehicleService transportVehicleService,
            ITransportRequestDestinationService transportRequestDestinationService,
            ITransportDestinationService transportDestinationService,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IDocumentService documentService,
            IImportManager importManager,
            IExportManager exportManager,
            ILogger logger,
            ITransportOrderModelFactory transportOrderModelFactory,
            ITransportRequestModelFactory transportRequestModelFactory,
            ITransportVehicleModelFactory transportVehicleModelFactory,
            ITransportOrderStandartExpenseModelFactory transportOrderStandartExpenseModelFactory,
            IUserMessageService userMessageService,
            IMembershipService membershipService,
            IWorkflowMessageService workflowMessageService,
            ICompanyService companyService,
            IPdfService pdfService,
            IReportService reportService,
            ICityTownService cityTownService,
            IGenericAttributeService genericAttributeService,
            ITrailerService trailerService,
            ITransferTypeService transferTypeService,
            ITransportVehicleExpenseService transportVehicleExpenseService,
            ITransportVehicleTypeService transportVehicleTypeService,
            IEventPublisher eventPublisher,
            ITransportOrderWaybillService transportOrderWaybillService,
            ITransportOrderStatusService transportOrderStatusService,
            ITransportOrderHistoryService transportOrderHistoryService,
            ITransportOrderVehicleRouteService transportOrderVehicleRouteService,
            ITransportOrderVehicleService transportOrderVehicleService,
            ITransportOrderVehicleRouteHistoryService transportOrderVehicleRouteHistoryService,
            ITransportOrderVehicleMaterialService transportOrderVehicleMaterialService,
            ITransportOrderAttachmentService transportOrderAttachmentService,
            ITransportOrderAttachmentStatusService transportOrderAttachmentStatusService,
            ITransportOrderStandartExpenseService transportOrderStandartExpenseService,
            IUETDSQueryQueueService uetdsQueryQueueService,
            IUETDSTransportNotificationService uetdsTransportNotificationService,
            ITransportVehicleReturnLoadPlanService transportVehicleReturnLoadPlanService,
            ITransportOrderStandartExpenseService standartExpenseService,
            ITransportVehicleDailyOutOfOrderService transportVehicleDailyOutOfOrderService,
            GenericHelper<TransportOrder> ghTransportOrder,
            GenericHelper<TransportVehicleExpense> ghTransportVehicleExpense,
            GenericHelper<TransportOrderAttachment> ghTransportOrderAttachment,
            GenericHelper<TransportOrderVehicle> ghTransportOrderVehicle,
            TransportSettings transportSettings,
            IUserService userService,
            IWaybillTypeService waybillTypeService,
            ICustomerRateCardService customerRateCardService,
            IFreightPriceService freightPriceService,
            CommonSettings commonSettings,
            IExpenseTypeService expenseTypeService)
        {
            this._transportOrderService = transportOrderService;
            this._transportRequestService = transportRequestService;
            this._transportStatusService = transportStatusService;
            this._transportVehicleService = transportVehicleService;
            this._transportDestinationService = transportDestinationService;
            this._transportRequestDestinationService = transportRequestDestinationService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._documentService = documentService;
            this._importManager = importManager;
            this._exportManager = exportManager;
            this._logger = logger;
            this._transportOrderModelFactory = transportOrderModelFactory;
            this._transportRequestModelFactory = transportRequestModelFactory;
            this._transportVehicleModelFactory = transportVehicleModelFactory;
            this._transportOrderStandartExpenseModelFactory = transportOrderStandartExpenseModelFactory;
            this._userMessageService = userMessageService;
            this._membershipService = membershipService;
            this._workflowMessageService = workflowMessageService;
            this._companyService = companyService;
            this._pdfService = pdfService;
            this._reportService = reportService;
            this._genericAttributeService = genericAttributeService;
            this._trailerService = trailerService;
            this._transferTypeService = transferTypeService;
            this._transportVehicleExpenseService = transportVehicleExpenseService;
            this._transportVehicleTypeService = transportVehicleTypeService;
            this._eventPublisher = eventPublisher;

            this._transportSettings = transportSettings;
            this._transportOrderWaybillService = transportOrderWaybillService;
            this._transportOrderStatusService = transportOrderStatusService;
            this._transportOrderHistoryService = transportOrderHistoryService;
            this._transportOrderVehicleRouteService = transportOrderVehicleRouteService;
            this._transportOrderVehicleService = transportOrderVehicleService;
            this._transportOrderVehicleRouteHistoryService = transportOrderVehicleRouteHistoryService;
            this._transportOrderVehicleMaterialService = transportOrderVehicleMaterialService;
            this._transportOrderAttachmentService = transportOrderAttachmentService;
            this._transportOrderAttachmentStatusService = transportOrderAttachmentStatusService;
            this._transportOrderStandartExpenseService = transportOrderStandartExpenseService;
            this._uetdsQueryQueueService = uetdsQueryQueueService;
            this._uetdsTransportNotificationService = uetdsTransportNotificationService;
            _transportVehicleReturnLoadPlanService = transportVehicleReturnLoadPlanService;
            _userService = userService;
            _waybillTypeService = waybillTypeService;
            _customerRateCardService = customerRateCardService;
            _freightPriceService = freightPriceService;
            _standartExpenseService = standartExpenseService;
            _transportVehicleDailyOutOfOrderService = transportVehicleDailyOutOfOrderService;
            _expenseTypeService = expenseTypeService;
            this._ghTransportOrder = ghTransportOrder;
            this._ghTransportVehicleExpense = ghTransportVehicleExpense;
            this._ghTransportOrderAttachment = ghTransportOrderAttachment;
            this._ghTransportOrderVehicle = ghTransportOrderVehicle;
            this._commonSettings = commonSettings;
        }
        #endregion

        /// <summary>
        /// Renders the status management page. Users without ManageTransportOrderStatuses get the
        /// access-denied view instead of an exception; the grid actions below supply the page's
        /// data.
        /// </summary>
        public ActionResult OrderStatuses()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderStatuses))
            {
                return AccessDeniedView();
            }
            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStatusList(GridCommand command)
        {
            // Grid endpoints throw instead of returning a view, so the grid's request fails
            // outright when the permission is missing.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderStatuses))
                throw new UnauthorizedAccessException("ManageTransportOrderStatuses");

            // GridCommand.Page counts from 1 while the service takes a pageIndex, hence the minus
            // one. For example, Page 3 with PageSize 10 sends pageIndex 2 and pageSize 10.
            var pagedList = _transportOrderStatusService.GetAllTransportOrderStatus(pageIndex: command.Page - 1, pageSize: command.PageSize);
            var grid = new GridModel<TransportOrderStatusModel>
            {
                Data = pagedList.Select(x => 
                {
                    var model = x.ToModel();
                    if (_workContext.CurrentUser.IsSystemAdmin())
                    {
                        model.IsEditable = true;
                    }
                    return model;
                }),
                Total = pagedList.TotalCount
            };

            // Built directly as a JsonResult, which keeps the default that refuses GET. That fits
            // the HttpPost attribute on this action.
            return new JsonResult { Data = grid };
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStatusInsert(GridCommand command, TransportOrderStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderStatuses))
                throw new UnauthorizedAccessException("ManageTransportOrderStatuses");

            // Duplicate check compares lowercased descriptions across the statuses the service
            // returns with its default arguments. For example, a new "loaded" is rejected when
            // "Loaded" already exists.
            var status = _transportOrderStatusService.GetAllTransportOrderStatus()
                .FirstOrDefault(x => x.TransportOrderStatusDescription.ToLower() == model.TransportOrderStatusDescription.ToLower());

            // A new entity is created and inserted only when no description matches, and the
            // activity log records the saved description.
            if (status == null)
            {
                status = model.ToEntity();
                _transportOrderStatusService.InsertTransportOrderStatus(status);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderStatusInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportOrderStatus.Insert"), status.TransportOrderStatusDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Status.Created"));
            }
            else
            {
                // A duplicate returns plain localized text instead of grid JSON, so nothing is
                // inserted and the grid is not refreshed.
                return Content(_localizationService.GetResource("Web.TransportOrder.Status.Fields.TransportOrderStatusDescription.Exists"));
            }

            // Calls the list action again with the caller's GridCommand, so the response is the
            // same page and size the grid was showing, now read after the insert.
            return TransportOrderStatusList(command);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStatusUpdate(GridCommand command, TransportOrderStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderStatuses))
                throw new UnauthorizedAccessException("ManageTransportOrderStatuses");

            // The existing record must exist before anything else is checked; an unknown Id throws
            // ArgumentException.
            var status = _transportOrderStatusService.GetTransportOrderStatusById(model.Id);

            if (status == null)
                throw new ArgumentException("No transport order status found with the specified id!");

            // Excludes the record being edited (x.Id != model.Id), so saving a status with its own
            // description passes. So does changing only its case: "Closed" to "CLOSED" matches
            // nothing else and is accepted.
            var findStatus = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault(x => x.Id != model.Id && x.TransportOrderStatusDescription.ToLower() == model.TransportOrderStatusDescription.ToLower());

            if (findStatus == null)
            {
                // Holding the permission is not enough to edit. A non-admin past the duplicate
                // check gets the NotEditable text and no update happens.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    // ToEntity(status) maps the posted values onto the loaded entity instead of
                    // building a new one, so the update keeps the same Id.
                    status = model.ToEntity(status);
                    _transportOrderStatusService.UpdateTransportOrderStatus(status);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderStatusUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportOrderStatus.Update"), status.Id, status.TransportOrderStatusDescription);

                    SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Status.Updated"));
                }
                else
                {
                    return Content(_localizationService.GetResource("Web.TransportOrder.Status.NotEditable"));
                }
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportOrder.Status.Fields.TransportOrderStatusDescription.Exists"));
            }


            // As with insert, the refreshed page is built only after a successful update; every
            // refusal above returns early with text.
            return TransportOrderStatusList(command);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStatusDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderStatuses))
                throw new UnauthorizedAccessException("ManageTransportOrderStatuses");

            // Looking up the status before the admin check means an unknown Id throws, even for
            // non-admins.
            var status = _transportOrderStatusService.GetTransportOrderStatusById(id);
            if (status == null)
                throw new ArgumentException("No transport order status found with the specified id!");

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The description is copied before the delete call, so the activity log entry does
                // not rely on the entity after it has been deleted.
                var statusDescription = status.TransportOrderStatusDescription;
                _transportOrderStatusService.DeleteTransportOrderStatus(status);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderStatusDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportOrderStatus.Delete"), statusDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Status.Deleted"));
            }
            else
            {
                // Non-admins get the NotEditable text and the status is left in place, matching
                // the IsEditable flag that the list shows them.
                return Content(_localizationService.GetResource("Web.TransportOrder.Status.NotEditable"));
            }
            return TransportOrderStatusList(command);
        }

        /// <summary>
        /// Returns id/text/selected triples for a dropdown, and unlike the grid actions it also
        /// answers GET requests. selectedId marks the entry whose Id equals it.
        /// </summary>
        public ActionResult AllTransportOrderStatuses(string label, int selectedId)
        {

            // Passes showActive: false to the service, unlike the grid list, which relies on the
            // service defaults.
            var transportOrderStatuses = _transportOrderStatusService.GetAllTransportOrderStatus(showActive: false);


            // "Select" item
            if (!string.IsNullOrWhiteSpace(label))
            {
                // A non-blank label adds a placeholder entry at position 0 with Id 0; a null,
                // empty or whitespace label adds none.
                transportOrderStatuses.Insert(0, new TransportOrderStatus() { TransportOrderStatusDescription = label, Id = 0 });
            }

            // Ids above zero become strings and Id 0 becomes "", so choosing the placeholder posts
            // an empty value. With selectedId 0 and a label given, the placeholder is the selected
            // entry.
            var list = transportOrderStatuses
                .Select(m => new { id = (m.Id > 0 ? m.Id.ToString() : ""), text = m.TransportOrderStatusDescription, selected = (m.Id == selectedId) })
                .ToList();


            return new JsonResult { Data = list, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        public ActionResult GetTransportOrderStatus(int transportOrderId)
        {
            bool result = false;
            // Every output starts at its failure value, with the NoAccess message filled with the
            // permission name. Only the success branch clears the message and sets result to true,
            // so a caller that lacks the permission receives these defaults.
            string errorMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrders");
            string transportOrderStatusDescription = "";
            string waybillNumber = "";
            int transportOrderStatusId = 0;

            bool isTransportOrderFinalized = false;
            bool isTransportOrderDefaultStatus = false;
            bool isTransportOrderVehicleAssigned = false;
            bool isTransportOrderClosed = false;
            bool isTransportOrderCancelled = false;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
            {
                // The null-conditional keeps the waybill lookup from throwing when no order has
                // that Id. It takes the first waybill where neither the waybill nor its vehicle is
                // flagged deleted, so with several such waybills the collection's order decides
                // which number is reported.
                var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);
                var waybill = transportOrder?.TransportOrderWaybills.FirstOrDefault(x => !x.IsDeleted && !x.TransportOrderVehicle.IsDeleted);
                if (transportOrder != null)
                {
                    // The description and every flag below are read from the order's
                    // TransportOrderStatus, so the caller gets the status state as stored on that
                    // status record.
                    transportOrderStatusDescription = transportOrder.TransportOrderStatus.TransportOrderStatusDescription;
                    transportOrderStatusId = transportOrder.TransportOrderStatusId;

                    isTransportOrderFinalized = transportOrder.TransportOrderStatus.IsFinalized;
                    isTransportOrderDefaultStatus = transportOrder.TransportOrderStatus.IsDefaultStatus;
                    isTransportOrderVehicleAssigned = transportOrder.TransportOrderStatus.IsVehicleAssigned;
                    isTransportOrderClosed = transportOrder.TransportOrderStatus.IsClosed;
                    isTransportOrderCancelled = transportOrder.TransportOrderStatus.IsCancelled;

                    // With no live waybill, waybillNumber stays "" while result still becomes
                    // true.
                    if (waybill != null)
                    {
                        waybillNumber = waybill.WaybillNumber;
                    }

                    result = true;
                    errorMessage = "";
                }
                else
                {
                    // An authorized caller with an unknown order Id gets result false and the
                    // not-found message instead of the NoAccess text.
                    errorMessage = _localizationService.GetResource("Web.TransportOrders.NotFound");
                }
            }

            // Every path returns the same JSON shape, with property names taken from the local
            // variable names. Callers should read result before trusting the flags, which stay
            // false on failure.
            return Json(new { result, errorMessage, transportOrderStatusDescription, waybillNumber, transportOrderStatusId, isTransportOrderFinalized, isTransportOrderDefaultStatus, isTransportOrderVehicleAssigned, isTransportOrderClosed, isTransportOrderCancelled });
        }

        /// <summary>
        /// Sends the bare controller URL to this controller's List action, because RedirectToAction
        /// with only an action name stays on the current controller.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }
    }
}
