/*
 * Serves the pages that create and edit bonus details. Each detail is one combination of bonus,
 * bonus type, transfer type, vehicle type and vehicle category, and it owns a list of bonus amount
 * bands. The GET Edit either loads a detail or, with no id, persists a new bonus and a default
 * detail at once. The POST Edit checks the detail and its parent records, rejects a duplicate
 * combination and validates the bands through the private bound checks. It then writes bonus,
 * amounts and detail inside one TransactionScope. AddNewBonusType inserts a further detail for an
 * existing bonus, UpdateBonusUpperBoundValue sets or clears a detail's limit through JSON, and
 * every action except Index first checks the ManageBonus permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Payments;
using ILogger = CaldeTec.Services.Logging.ILogger;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// AccessDeniedView, SuccessNotification and ErrorNotification are called unqualified and are
    /// not defined here, so they come from the base controller.
    /// </summary>
    public class BonusDetailController : BaseSystemController
    {
        #region Fields
        /// <summary>
        /// All services arrive through the constructor and are kept for the life of the controller
        /// instance; the readonly fields are never reassigned.
        /// </summary>
        private readonly IPermissionService _permissionService;
        private readonly IBonusDetailService _bonusDetailService;
        private readonly ILocalizationService _localizationService;
        private readonly IBonusAmountService _bonusAmountService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        private readonly IBonusDetailModelFactory _bonusDetailModelFactory;
        private readonly IBonusService _bonusService;
        private readonly IBonusTypeService _bonusTypeService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ILogger _logger;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        #endregion Fields
        
        #region Ctor
        public BonusDetailController(IPermissionService permissionService,
            IBonusDetailService bonusDetailService,
            ILocalizationService localizationService,
            IBonusAmountService bonusAmountService,
            IUserActivityService userActivityService,
            IWorkContext workContext,
            IBonusDetailModelFactory bonusDetailModelFactory,
            IBonusService bonusService,
            IBonusTypeService bonusTypeService,
            ITransportDestinationService transportDestinationService,
            ITransferTypeService transferTypeService,
            ILogger logger, ITransportVehicleTypeService transportVehicleTypeService
        )
        {
            _permissionService = permissionService;
            _bonusDetailService = bonusDetailService;
            _localizationService = localizationService;
            _bonusAmountService = bonusAmountService;
            _userActivityService = userActivityService;
            _workContext = workContext;
            _bonusDetailModelFactory = bonusDetailModelFactory;
            _bonusService = bonusService;
            _bonusTypeService = bonusTypeService;
            _transportDestinationService = transportDestinationService;
            _transferTypeService = transferTypeService;
            _logger = logger;
            _transportVehicleTypeService = transportVehicleTypeService;
        }
        #endregion Ctor

        #region Actions

        /// <summary>
        /// Index only returns its view, with no permission check and no model.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// With no id, the action creates records instead of loading one: each such request
        /// persists a new bonus and a default detail, so reloading that page adds another pair.
        /// With an id it loads the detail and hides its soft-deleted amounts.
        /// </summary>
        public ActionResult Edit(int? id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return AccessDeniedView();

            if (!id.HasValue)
            {
                var bonus = new Bonus { CreatedUserId = _workContext.CurrentUser.Id };

                // At least one transport destination must exist, because FirstOrDefault gives null
                // on an empty list and reading its Id then throws. The new bonus takes the first
                // destination's id and name.
                var transportDestination = _transportDestinationService.GetAllTransportDestinations().FirstOrDefault();
                bonus.TransportDestinationId = transportDestination.Id;
                bonus.Name = transportDestination.DestinationName;
                bonus.BonusDetails = new List<BonusDetail>();

                 // The bonus is inserted before the detail because bonus.Id, read after this call,
                 // becomes the detail's BonusId.
                 _bonusService.InsertBonus(bonus);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BonusInsert.SystemKeyword,
                       _localizationService.GetResource("ActivityLog.BonusInsert.Insert"), bonus.Id);
                SuccessNotification(_localizationService.GetResource("Web.Bonus.Insert"));

                // The default detail takes the first bonus type and the first vehicle type, so
                // both lists must be non-empty for the same reason as the destination above;
                // transfer type and category are not set here.
                var bonusDetail = new BonusDetail
                {
                    BonusId = bonus.Id,
                    BonusAmounts = new List<BonusAmount>(),
                    BonusTypeId = _bonusTypeService.GetBonusTypeList().FirstOrDefault()
                        .Id,
                    TransportVehicleTypeId = _transportVehicleTypeService.GetAllTransportVehicleTypes().FirstOrDefault()
                        .Id,
                    CreatedUserId = _workContext.CurrentUser.Id,
                    CreatedOn = DateTime.Now
                };

                _bonusDetailService.InsertBonusDetail(bonusDetail);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BonusDetailInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.BonusDetailInsert.Insert"), bonusDetail.Id);
                SuccessNotification(_localizationService.GetResource("Web.BonusDetail.Insert"));

                // The new detail has an empty amount list, so the form starts with no bands.
                var model = bonusDetail.ToModel<BonusDetail, BonusDetailModel>();
                _bonusDetailModelFactory.LoadBonusDetailModel(model);

                return View(model);

            }
            var data = _bonusDetailService.GetBonusDetailById(id.Value);

            if (data == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.BonusDetail.Errors.BonusDetailNotFound"));
                return RedirectToAction("List");
            }

            // Soft-deleted amounts stay in the collection with IsDeleted set. Filtering them here
            // keeps them out of the form, and the POST treats any stored amount missing from the
            // form as deleted.
            data.BonusAmounts = data.BonusAmounts.Where(x => !x.IsDeleted).ToList();

            var editModel = data.ToModel<BonusDetail, BonusDetailModel>();
            _bonusDetailModelFactory.LoadBonusDetailModel(editModel);
            // BonusName is set after mapping, from the parent bonus; the POST compares it with the
            // stored name to decide whether to rename the bonus.
            editModel.BonusName = data.Bonus.Name;

            return View(editModel);

        }

        /// <summary>
        /// Runs its checks in a fixed order, each failure returning before anything is saved:
        /// permission, model state, the stored detail and its bonus, bonus type and vehicle type,
        /// duplicate key, amount bands, bonus name and posted amount ids. Only then are the changes
        /// written in one transaction, followed by a redirect to the GET Edit.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(BonusDetailModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return AccessDeniedView();

            // The factory runs before any early return, so every return View(model) below renders
            // the model as the factory prepared it.
            _bonusDetailModelFactory.LoadBonusDetailModel(model);

            if (!ModelState.IsValid)
            {
                return View(model);
            }

            var data = _bonusDetailService.GetBonusDetailById(model.Id);

            // A missing or soft-deleted detail sends the user to the bonus list rather than back
            // to the form.
            if (data == null || data.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.BonusDetail.Errors.BonusDetailNotFound"));
                return RedirectToAction("List", "Bonus");
            }
            var bonusDetailIsChanged = false;

            var bonus = data.Bonus;

            if (bonus == null || bonus.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Bonus.Errors.BonusNotFound"));
                return RedirectToAction("List", "Bonus");
            }

            var bonusType = data.BonusType;

            if (bonusType == null || bonusType.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.BonusType.Errors.BonusTypeNotFound"));
                return RedirectToAction("List", "Bonus");
            }

            var transportVehicleType = data.TransportVehicleType;

            // The vehicle type is judged by IsActive, while the bonus and bonus type above are
            // judged by IsDeleted.
            if (transportVehicleType == null || !transportVehicleType.IsActive)
            {
                ErrorNotification(_localizationService
                    .GetResource("Web.TransportVehicleType.Errors.TransportVehicleTypeNotFound"));
                return RedirectToAction("List", "Bonus");
            }

            // Looks for a detail with the same five key values as the posted model. Finding the
            // detail being edited means the key is unchanged; finding a different one means the
            // posted key would clash with it.
            var duplicateData = _bonusDetailService.Get(x =>
                    x.BonusId == model.BonusId &&
                    x.BonusTypeId == model.BonusTypeId &&
                    x.TransferTypeId == model.TransferTypeId &&
                    x.TransportVehicleTypeId == model.TransportVehicleTypeId &&
                    x.TransportVehicleCategoryId == model.TransportVehicleCategoryId)
                .FirstOrDefault();

            if (duplicateData != null)
            {
                if (duplicateData.Id != data.Id)
                {
                    ModelState.AddModelError("",
                        _localizationService
                            .GetResource("Web.BonusDetail.Errors.BonusDetailAlreadyExist"));
                    return View(model);
                }
            }
            else
            {
                // Key fields are copied only when no detail holds the posted key; when the match
                // is this detail, the values are already equal.
                data.BonusId = model.BonusId;
                data.BonusTypeId = model.BonusTypeId;
                data.TransferTypeId = model.TransferTypeId;
                data.TransportVehicleTypeId = model.TransportVehicleTypeId;
                data.TransportVehicleCategoryId = model.TransportVehicleCategoryId;
            }

            // The description is saved whatever the outcome of the key check.
            data.Description = model.Description;


            #region BonusAmount Operations

            var bonusAmountModelList = model.BonusAmounts.ToList();

            // An empty band list skips validation, and the transaction below then clears
            // UpperBoundLimit.
            if (bonusAmountModelList.Count > 0)
            {
                var validateBonusAmountsResult = ValidateBonusAmounts(bonusAmountModelList);

                // On failure the helper's Status carries the localized message, which is shown as
                // a model-wide error.
                if (validateBonusAmountsResult.Code != 200 && validateBonusAmountsResult.Status != "success")
                {
                    ModelState.AddModelError("", validateBonusAmountsResult.Status);
                    return View(model);
                }
            }

            // The name must contain a non-space character; a name made only of spaces trims to
            // length zero.
            if (model.BonusName.Trim().Length <= 0)
            {
                ModelState.AddModelError("BonusName",
                    _localizationService.GetResource("Web.Bonus.Errors.BonusNamecannotBeNullOrEmpty"));
                return View(model);
            }
            // Both names are lowered before comparing, so a change of letter case alone does not
            // rename the bonus. bonusDetailIsChanged records only a rename and decides whether
            // UpdateBonus runs.
            if (bonus.Name.ToLower() != model.BonusName.Trim().ToLower())
            {
                bonus.Name = model.BonusName.Trim();
                bonusDetailIsChanged = true;
            }

            // Amount changes are gathered in memory as soft deletes, updates and inserts, and are
            // written together in the transaction.
            var deletedBonusAmounts = new List<BonusAmount>();
            var newBonusAmounts = new List<BonusAmount>();

            // New bands post an Id of 0 or less and take the insert branch below.
            var _bonusAmountIdList = bonusAmountModelList.Select(x => x.Id).ToList();

            // Any stored amount of this detail whose id was not posted is soft-deleted by setting
            // IsDeleted. Example: stored ids 4, 5 and 6 with posted ids 4, 6 and 0 mark 5 as
            // deleted, update 4 and 6, and insert one new band.
            foreach (var _bonusAmount in data.BonusAmounts)
            {
                if (!_bonusAmountIdList.Contains(_bonusAmount.Id))
                {
                    _bonusAmount.IsDeleted = true;
                    deletedBonusAmounts.Add(_bonusAmount);
                }
            }

            // Loads all posted ids in one query, and the loop below finds each entity in this
            // list.
            var dataToUpdate = _bonusAmountService.Get(x => _bonusAmountIdList.Contains(x.Id)).ToList();


            foreach (var _bonusAmountModel in bonusAmountModelList)
            {
                if (_bonusAmountModel.Id > 0)
                {
                    var _bonusAmount = dataToUpdate.FirstOrDefault(x => x.Id == _bonusAmountModel.Id);

                    // A posted id that matches no amount, or matches a soft-deleted one, rejects
                    // the whole post before anything is saved.
                    if (_bonusAmount == null || _bonusAmount.IsDeleted)
                    {
                        ModelState.AddModelError("",
                         _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InvalidBonusAmountId"));
                        return View(model);

                    }

                    _bonusAmount.PortionLowerBound = _bonusAmountModel.PortionLowerBound;
                    _bonusAmount.PortionUpperBound = _bonusAmountModel.PortionUpperBound;
                    _bonusAmount.PortionAmount = _bonusAmountModel.PortionAmount;
                    _bonusAmount.ExpireDate = _bonusAmountModel.ExpireDate;
                    // Only the bounds, the amount and the expiry are copied; the BonusDetailId of
                    // an existing amount keeps its stored value.
                    _bonusAmount.UpdatedOn = DateTime.Now;

                }
                else
                {
                    // New bands are linked to this detail and stamped with the current user and
                    // the local time.
                    var newBonusAmount = new BonusAmount
                    {
                        BonusDetailId = data.Id,
                        PortionLowerBound = _bonusAmountModel.PortionLowerBound,
                        PortionUpperBound = _bonusAmountModel.PortionUpperBound,
                        PortionAmount = _bonusAmountModel.PortionAmount,
                        ExpireDate = _bonusAmountModel.ExpireDate,
                        CreatedOn = DateTime.Now,
                        CreatedUserId = _workContext.CurrentUser.Id
                    };

                    newBonusAmounts.Add(newBonusAmount);

                }
            }

            #endregion

            // All writes share one TransactionScope and are kept only if Complete runs. An
            // exception in any step leaves the scope to roll back its enlisted work on dispose,
            // instead of keeping a partly saved bonus.
            using (var transaction = new TransactionScope())
            {
                try
                {
                    if (bonusDetailIsChanged)
                    {
                        _bonusService.UpdateBonus(bonus);
                    }

                    // Soft-deleted amounts are appended, so updates and deletions go out in one
                    // UpdateBonusAmountList call.
                    dataToUpdate.AddRange(deletedBonusAmounts);
                    if (dataToUpdate.Count > 0)
                    {
                        _bonusAmountService.UpdateBonusAmountList(dataToUpdate);
                    }

                    if (newBonusAmounts.Count > 0)
                    {
                        _bonusAmountService.InsertBonusAmountList(newBonusAmounts);
                    }

                    // The limit follows the form, but it is cleared to null when the form posts no
                    // bands.
                    data.UpperBoundLimit = model.UpperBoundLimit;
                    if (model.BonusAmounts.Count <= 0)
                    {
                        data.UpperBoundLimit = null;
                    }

                    data.UpdatedOn = DateTime.Now;
                    _bonusDetailService.UpdateBonusDetail(data);
                    transaction.Complete();
                }
                catch (Exception exc)
                {
                    // On failure the exception is logged and the user is sent to the bonus list;
                    // the scope is disposed without Complete.
                    _logger.Error(_localizationService.GetResource("Web.BonusDetail.Insert.Error"), exc);
                    ErrorNotification(_localizationService
                        .GetResource("Web.BonusAmount.Operations.Errors.InternalServerError"));
                    return RedirectToAction("List", "Bonus");
                }
            }

            data.BonusAmounts = data.BonusAmounts.Where(x => !x.IsDeleted).ToList();
            var _model = data.ToModel<BonusDetail, BonusDetailModel>();
            _bonusDetailModelFactory.LoadBonusDetailModel(_model);
            _model.BonusName = data.Bonus.Name;

            SuccessNotification(_localizationService.GetResource("Web.BonusDetail.Insert"));
            // Redirects to the GET Edit, so a page refresh reloads the saved detail instead of
            // posting the form again.
            return RedirectToAction("Edit", "BonusDetail", new { data.Id });

        }

        /// <summary>
        /// Prepares the form for another detail of an existing bonus. The bonus must exist and have
        /// a transport destination, because its destination name is read without a null check. That
        /// name travels in the model, and the POST builds the description from it.
        /// </summary>
        [HttpGet]
        public ActionResult AddNewBonusType(int bonusId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return AccessDeniedView();

            var model = new BonusDetailModel();
            var bonus = _bonusService.GetBonusById(bonusId);
            model.BonusId = bonusId;
            model.TRansportDestinationName = bonus.TransportDestination.DestinationName;
            _bonusDetailModelFactory.LoadBonusDetailModel(model);
            return View(model);
        }

        /// <summary>
        /// Creates a further detail for the posted bonus after rejecting a duplicate key and an
        /// unknown vehicle type. Each rejection passes the model through the factory again before
        /// re-rendering.
        /// </summary>
        [HttpPost]
        public ActionResult AddNewBonusType(BonusDetailModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return AccessDeniedView();

            var duplicateData = _bonusDetailService.Get(x =>
                    x.BonusId == model.BonusId &&
                    x.BonusTypeId == model.BonusTypeId &&
                    x.TransportVehicleTypeId == model.TransportVehicleTypeId &&
                    x.TransportVehicleCategoryId == model.TransportVehicleCategoryId &&
                    x.TransferTypeId == model.TransferTypeId)
                .FirstOrDefault();

            // The transfer type is optional: an unknown id gives null, and the detail then gets a
            // null TransferTypeId.
            var transferType = _transferTypeService.GetTransferTypeById(model.TransferTypeId);

            if (duplicateData != null)
            {
                ModelState.AddModelError("",
                    _localizationService
                        .GetResource("Web.BonusDetail.Conflict.AlreadyExist"));
                _bonusDetailModelFactory.LoadBonusDetailModel(model);
                return View(model);
            }

            var transportVehicleType = _transportVehicleTypeService.GetTransportVehicleTypeById(model.TransportVehicleTypeId);
            if (transportVehicleType==null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleType.Errors.TransportVehicleTypeNotFound"));
                _bonusDetailModelFactory.LoadBonusDetailModel(model);
                return View(model);
            }

            try
            {
                // The description joins destination, transfer type and vehicle type with commas. A
                // missing transfer type leaves an empty middle part, for example "Airport, ,
                // Minibus".
                var data = new BonusDetail
                {
                    BonusId = model.BonusId,
                    BonusTypeId = model.BonusTypeId,
                    TransferTypeId = transferType?.Id,
                    TransportVehicleTypeId = model.TransportVehicleTypeId,
                    TransportVehicleCategoryId = model.TransportVehicleCategoryId,
                    Description = $"{model.TRansportDestinationName}, {transferType?.TransferTypeName}, {transportVehicleType.VehicleTypeDescription}",
                    CreatedUserId = _workContext.CurrentUser.Id,
                    CreatedOn = DateTime.Now
                };
                _bonusDetailService.InsertBonusDetail(data);
                SuccessNotification(_localizationService.GetResource("Web.Bonus.Insert"));
                // Goes on to the full Edit page of the new detail, where its amount bands are
                // added.
                return RedirectToAction("Edit", "BonusDetail", new { data.Id });

            }
            catch (Exception exc)
            {
                // An insert failure is logged, and the form is shown again after the factory
                // reloads the model.
                _logger.Error(_localizationService.GetResource("Web.Bonus.Insert.Error"), exc);
                ErrorNotification(
                    _localizationService.GetResource(
                        "Web.BonusAmount.Operations.Errors.InternalServerError"));
                _bonusDetailModelFactory.LoadBonusDetailModel(model);
                return View(model);
            }

        }

        //update bonus details upper bound value
        [HttpPost]
        public ActionResult UpdateBonusUpperBoundValue(PortionAmountUpperBoundUpdateModel model)
        {
            // A failed permission check returns plain text, built from the NoAccess resource with
            // "ManageBonus" as its argument, not JSON. Every other outcome is a JSON object whose
            // Code field (404, 422, 500 or 200) signals the result; no HTTP status code is set
            // here.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus"));

            var bonusDetail = _bonusDetailService.GetBonusDetailById(model.BonusDetailId);

            if (bonusDetail == null || bonusDetail.IsDeleted)
            {
                return Json(new
                {
                    Success = false,
                    Code = 404,
                    Status = _localizationService.GetResource("Web.BonusDetail.Errors.BonusDetailNotFound")
                });
            }

            // A negative limit is rejected with Code 422 and nothing is saved.
            if (model.UpperBoundLimit < 0)
            {
                return Json(new
                {
                    Success = false,
                    Code = 422,
                    Status = _localizationService
                        .GetResource(
                            "Web.BonusAmount.Operations.Errors.InvalidPortionUpperBound.PortionUpperBoundMustBeNumericAndGreaterThanZeroIfIsExist")
                });
            }

            // Zero and the remove flag both clear the limit, so null means no limit. Example:
            // UpperBoundLimit 0 stores null, while 250 with IsRemoveUpperBound false stores 250.
            if (model.IsRemoveUpperBound || model.UpperBoundLimit == 0)
            {
                bonusDetail.UpperBoundLimit = null;
            }
            else
            {
                bonusDetail.UpperBoundLimit = model.UpperBoundLimit;
            }

            try
            {
                _bonusDetailService.UpdateBonusDetail(bonusDetail);
            }
            catch (Exception exc)
            {
                // The messages gathered from the exception by ToAllMessages are returned in
                // Status.
                return Json(new
                {
                    Success = false,
                    Code = 500,
                    Status = exc.ToAllMessages()
                });
            }

            // The stored limit and the detail id are echoed back, so the caller sees null after a
            // clear.
            return Json(new
            {
                Success = true,
                Code = 200,
                Status =
                    _localizationService.GetResource("Web.BonusDetail.Operations.SuccessfulUpdate"),
                Data = new
                {
                    bonusDetail.UpperBoundLimit,
                    bonusDetail.Id
                }
            });
        }

        #endregion


        #region Private Methods
        /// <summary>
        /// Checks that the posted bands form an ordered ladder with no gaps. Both bound lists must
        /// be strictly ascending, no band may have equal bounds, and each lower bound must be
        /// exactly one above the previous upper bound. After that, every PortionAmount must be
        /// above zero. Returns the first failure object, or the success object.
        /// </summary>
        private dynamic ValidateBonusAmounts(List<BonusAmountModel> bonusAmounts)
        {
            List<int> lowerBouds = new List<int>();
            List<int> upperBournds = new List<int>();

            for (int i = 0; i < bonusAmounts.Count; i++)
            {
                if (bonusAmounts[i].PortionLowerBound != null)
                {
                    lowerBouds.Add(bonusAmounts[i].PortionLowerBound.Value);
                }
                else
                {
                    // A missing bound is stored as int.MaxValue, so it sorts last and can act as
                    // an open top. Two missing bounds in one list are equal and fail the distinct
                    // check.
                    lowerBouds.Add(int.MaxValue);
                }

                if (bonusAmounts[i].PortionUpperBound != null)
                {
                    upperBournds.Add(bonusAmounts[i].PortionUpperBound.Value);
                }
                else
                {
                    upperBournds.Add(int.MaxValue);
                }
            }

            // Lower bounds are checked first, then upper bounds, then the pairs, and each step
            // returns at its first failure.
            var lowerBoudValidationResult = ValidateBoundsSeperately(lowerBouds);

            if (lowerBoudValidationResult.Code != 200 && lowerBoudValidationResult.Status != "success")
            {
                return lowerBoudValidationResult;
            }

            var upperBoudValidationResult = ValidateBoundsSeperately(upperBournds);

            if (upperBoudValidationResult.Code != 200 && upperBoudValidationResult.Status != "success")
            {
                return upperBoudValidationResult;
            }

            var integretedBoudValidationResult = ValidateBoundsIntegrated(lowerBouds, upperBournds);

            if (integretedBoudValidationResult.Code != 200 && integretedBoudValidationResult.Status != "success")
            {
                return integretedBoudValidationResult;
            }

            // Amounts are checked only after all bounds pass, so a bounds error is reported first.
            for (int i = 0; i < bonusAmounts.Count; i++)
            {
                if (bonusAmounts[i].PortionAmount <= 0)
                {
                    return
                        CreateUnprocessableEntityErrorObject(
                            _localizationService.GetResource(
                                "Web.BonusAmount.Operations.Errors.PortionAmountValueCannotBeNullOrZero"));
                }
            }

            return CreateSuccessObject();


        }

        /// <summary>
        /// Accepts a list only if it is strictly ascending in the order posted. Duplicates fail
        /// first, then each position is compared with a sorted copy. Example: [1, 11, 21] passes,
        /// [11, 1, 21] fails at index 0, and [1, 1, 21] fails as a duplicate.
        /// </summary>
        private dynamic ValidateBoundsSeperately(List<int> bounds)
        {
            if (bounds.Count != bounds.Distinct().ToList().Count)
            {

                return
                    CreateUnprocessableEntityErrorObject(
                        _localizationService.GetResource(
                            "Web.BonusAmount.Operations.Errors.InvalidBounds"));
            }

            // OrderBy builds a new sequence, so bounds keeps its posted order for the comparison
            // below.
            var copyOfBounds = bounds.OrderBy(x => x).ToList();

            for (int i = 0; i < bounds.Count; i++)
            {
                if (bounds[i] != copyOfBounds[i])
                {
                    return
                        CreateUnprocessableEntityErrorObject(
                            _localizationService.GetResource(
                                "Web.BonusAmount.Operations.Errors.InvalidBounds"));
                }
            }

            return CreateSuccessObject();
        }

        /// <summary>
        /// Compares the two lists pairwise. A band whose lower and upper bounds are equal fails,
        /// and each next lower bound must be the current upper bound plus one. Example: bands 1–10,
        /// 11–20 and 21–open give lowers [1, 11, 21] and uppers [10, 20, int.MaxValue]. Since 11−10
        /// and 21−20 are both 1, it passes, while 1–10 followed by 12–20 fails.
        /// </summary>
        private dynamic ValidateBoundsIntegrated(List<int> lowerBounds, List<int> upperBounds)
        {
            // The counts always match when called from ValidateBonusAmounts, which adds one entry
            // to each list per band.
            if (lowerBounds.Count != upperBounds.Count)
            {
                return CreateUnprocessableEntityErrorObject(_localizationService
                    .GetResource("Web.BonusAmount.Operations.Errors.InvalidBounds"));
            }

            for (int i = 0; i < lowerBounds.Count; i++)
            {
                if (lowerBounds[i] == upperBounds[i])
                {
                    return CreateUnprocessableEntityErrorObject(_localizationService.GetResource("Web.BonusAmount.Operations.Errors.InvalidBounds"));
                }

                // The last band has no successor, so only its own bounds are compared.
                if (i != lowerBounds.Count - 1)
                {
                    if ((lowerBounds[i + 1] - upperBounds[i]) != 1)
                    {

                        return CreateUnprocessableEntityErrorObject(_localizationService.GetResource("Web.BonusAmount.Operations.Errors.InvalidBounds"));
                    }
                }
            }

            return CreateSuccessObject();
        }

        /// <summary>
        /// Failure and success objects share the fields Code, Status and Success. Here Success is a
        /// string, unlike the bool in the JSON answers of UpdateBonusUpperBoundValue. Callers read
        /// these objects through dynamic, which works because the anonymous types live in the same
        /// assembly.
        /// </summary>
        private dynamic CreateUnprocessableEntityErrorObject(string message)
        {
            return new
            {
                Code = 422,
                Status = message,
                Success = "failed"
            };
        }

        /// <summary>
        /// The success object carries Code 200 and Status "OK".
        /// </summary>
        private dynamic CreateSuccessObject()
        {
            return new
            {
                Code = 200,
                Status = "OK",
                Success = "success"
            };
        }
        #endregion
    }
}
