/*
 * Handles the edit form and the detail page of a transport order. The GET Edit and Detail actions
 * load the order, check the user's permission and access, build the view model through the model
 * factory, and fill an expense type list when the calculation check returns 2. The POST Edit
 * action repeats the access checks and validates the form, the request's loading and unloading
 * destinations and the order date window. It then copies the form onto the order and, for carrier
 * administrators, may remove a vehicle or edit the first waybill. Finally it sets the total
 * weight, copies vehicle and planning fields onto the request, saves, notifies the update observer
 * and logs the activity. Both the POST Edit and Detail actions may store a total weight taken from
 * the request's loading materials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Infrastructure.Observers;
using Melritor.Observer.Concrete;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Actions

        #region Edit Actions

        /// <summary>
        /// Users without the edit permission get the access-denied view; a missing or deleted
        /// order, or one that belongs to another company, sends the user to the home route.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportOrderEdit))
            {
                return AccessDeniedView();
            }

            TransportOrder entity = _transportOrderService.GetTransportOrderById(id);

            if (entity == null || entity.IsDeleted)
            {
                return RedirectToRoute("HomePage");
            }

            // The user is turned away only when their company is neither the contractor nor the
            // carrier, so a match on either side is enough.
            if ((entity.ContractorCompanyId != _workContext.CurrentUser.CompanyId) &&
                (entity.CarrierCompanyId != _workContext.CurrentUser.CompanyId))
            {
                return RedirectToRoute("HomePage");
            }

            TransportOrderModel model = entity.ToModel<TransportOrderModel>();

            // The factory fills the nested and list parts that the mapped model lacks; it must run
            // before the vehicle type check below reads TransportRequestModel.
            _transportOrderModelFactory.PrepareTransportOrderModel(model, entity);

            model.IsInEdit = true;

            // A request vehicle type id of 2 presets the new-vehicle form with a trailer.
            if (model.TransportRequestModel.TransportVehicleTypeId == 2)
            {
                model.NewTransportOrderVehicleModel.HasTrailer = true;
            }

            //Check whether the transport order is used for calculation
            var usedForCalculation = _transportOrderService.CheckTransportOrderUsedForCalculation(id);
            ViewBag.IsUsedForCalculation = usedForCalculation;
            // The expense type list is built here only when the check returns 2; for any other
            // value this action does not set AvailableExpenseTypes.
            if (usedForCalculation == 2)
            {
                //Expense types
                var expenseTypeRoleIds = _workContext.CurrentUser.GetUserRoleIds();
                // Types flagged IsAddedToSettlement are left out, and the type matching the
                // model's current ExpenseTypeId comes back selected.
                var expenseTypes = _expenseTypeService.GetExpenseTypes(userRoleIds: expenseTypeRoleIds).ToList()
                    .Where(a => !a.IsAddedToSettlement).Select(x => new SelectListItem
                    {
                        Selected = model.NewTransportOrderExpenseModel.ExpenseTypeId == x.Id,
                        Text = x.ExpenseTypeName,
                        Value = x.Id.ToString()
                    }).ToList();
                // A placeholder with an empty value goes first and is selected while no expense
                // type is chosen, so a form posted without a choice sends an empty value.
                expenseTypes.Insert(0, new SelectListItem
                    {Selected = model.NewTransportOrderExpenseModel.ExpenseTypeId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty});

                model.NewTransportOrderExpenseModel.AvailableExpenseTypes = expenseTypes;
            }

            return View(model);
        }

        /// <summary>
        /// Both save buttons post here; continueEditing is bound from the presence of the
        /// save-continue form field and decides whether the user lands on Edit or Detail
        /// afterwards. ValidateInput(false) lets posted values contain markup.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        [ValidateInput(false)]
        public ActionResult Edit(TransportOrderModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportOrderEdit))
            {
                return AccessDeniedView();
            }

            TransportOrder entity = _transportOrderService.GetTransportOrderById(model.Id);

            if (entity == null || entity.IsDeleted)
            {
                return RedirectToRoute("HomePage");
            }

            if ((entity.ContractorCompanyId != _workContext.CurrentUser.CompanyId) &&
                (entity.CarrierCompanyId != _workContext.CurrentUser.CompanyId))
            {
                return RedirectToRoute("HomePage");
            }

            // Errors that FilterUnnecassaryErrors removes no longer count when ModelState.IsValid
            // is read just below.
            FilterUnnecassaryErrors(ModelState);

            // The empty branch lets valid input fall through. The form is shown again when
            // ModelState has errors, or when the status is Finished and no return km is given.
            if (ModelState.IsValid && (model.TransportOrderStatusId != (int) TransportOrderStatusEnum.Finished ||
                                       model.TransportOrderWaybillVehicleReturnKM.HasValue))
            {
            }
            else
            {
                // Only the missing return km case gets its own notification; any other errors stay
                // in ModelState.
                if (model.TransportOrderStatusId == (int) TransportOrderStatusEnum.Finished &&
                    !model.TransportOrderWaybillVehicleReturnKM.HasValue)
                {
                    ErrorNotification(_localizationService.GetResource("Web.TransportOrder.WaybillVehicleReturnKM"));
                }

                // The posted model has only the form fields, so the factory fills it again before
                // the view is returned.
                _transportOrderModelFactory.PrepareTransportOrderModel(model, entity);
                
                model.IsInEdit = true;
                return View(model);
            }

            // The request comes from the id stored on the order, not from the form.
            TransportRequest request = _transportRequestService.GetTransportRequestById(entity.TransportRequestId);

            if (request == null || request.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToRoute("HomePage");
            }

            // Unlike the order check, the request must belong to the user's own company; a user
            // whose company is only the order's carrier or contractor is redirected here when that
            // company is not the request's company.
            if (request.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return RedirectToRoute("HomePage");
            }

            // This query is deferred and is enumerated again by each FirstOrDefault below.
            var requestDestinations =
                request.TransportRequestDestinations.Where(x => !x.IsDeleted);

            // An error added here makes the ModelState.IsValid check below fail, so the flow ends
            // at the redisplay at the end of the action.
            if (requestDestinations.FirstOrDefault() == null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportOrders.Request.NoDestinationsFound"));
            }
            else
            {
                // The first type flagged as loading and the first flagged as unloading pick the
                // destinations that count. A request passes only with at least one non-deleted
                // destination of each type.
                var requestDestinationTypes = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes()
                    .ToList();

                var _loadingType = requestDestinationTypes.FirstOrDefault(x => x.IsLoadingDestination);
                var _unloadingType = requestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);

                var loadingLocation =
                    requestDestinations.FirstOrDefault(x => x.TransportRequestDestinationTypeId == _loadingType.Id);
                var unloadingLocation =
                    requestDestinations.FirstOrDefault(x => x.TransportRequestDestinationTypeId == _unloadingType.Id);

                if (loadingLocation == null)
                {
                    ModelState.AddModelError("", _localizationService.GetResource("Web.TransportOrders.Request.NoDestinations.Loading"));
                }

                if (unloadingLocation == null)
                {
                    ModelState.AddModelError("", _localizationService.GetResource("Web.TransportOrders.Request.NoDestinations.Unloading"));
                }
            }

            if (ModelState.IsValid)
            {
                // The date window is checked only when the user's setting is not None.
                if (_workContext.CurrentUser.BeforeAfterTransportOrderCreateTime != (int)ExpirablePlanningDateTimeNumberOfHours.None)
                {
                    var transportOrderDate = model.TransportOrderDate;

                    // With N set to the user's BeforeAfterTransportOrderCreateTime, the order date
                    // must lie strictly between now minus N hours and now plus N hours. With N =
                    // 24 at noon, yesterday 11:00 and tomorrow exactly 12:00 are rejected, and
                    // yesterday 13:00 passes.
                    if (DateTime.Now.AddHours((-1) * (_workContext.CurrentUser.BeforeAfterTransportOrderCreateTime)) >= transportOrderDate || DateTime.Now.AddHours((_workContext.CurrentUser.BeforeAfterTransportOrderCreateTime)) <= transportOrderDate)
                    {
                        ModelState.AddModelError("", string.Format(_localizationService.GetResource("Web.TransportRequests.Create.Warning.BeforeAfterTransportOrderCreateTime"), _workContext.CurrentUser.BeforeAfterTransportOrderCreateTime));
                        // This redisplay passes the stored request to the factory, unlike the call
                        // in the GET action.
                        _transportOrderModelFactory.PrepareTransportOrderModel(model, entity, entity.TransportRequest);
                        return View(model);
                    }
                }

                // The form values are copied onto the loaded order here. A later early return
                // shows the view without calling UpdateTransportOrder.
                entity = model.ToEntity(entity);

                if (_workContext.CurrentUser.IsLogisticsCarrierAdministrator())
                {
                    // The vehicle type is compared before a later line copies the new type onto the
                    // request, so the stored type here is still the old one. A change of type
                    // removes the first assigned vehicle that is not deleted.
                    if (entity.TransportRequest.TransportVehicleTypeId !=
                        model.TransportRequestModel.TransportVehicleTypeId)
                    {
                        var transportOrderVehicle =
                            entity.TransportOrderVehicles.FirstOrDefault(x => !x.IsDeleted);

                        if (transportOrderVehicle != null)
                        {
                            // The call returns a success flag and a resource key for the message.
                            // On failure the action redirects home and never reaches
                            // UpdateTransportOrder below.
                            var removeVehicle = RemoveAssignedTransportOrderVehicle(entity.Id,
                                transportOrderVehicle.Id);

                            if (!removeVehicle.Item1)
                            {
                                ErrorNotification(_localizationService.GetResource(removeVehicle.Item2));
                                return RedirectToRoute("HomePage");
                            }
                        }
                    }
                }

                // The waybill is edited only when the vehicle type is unchanged. A type change
                // handled above skips this block.
                if (_workContext.CurrentUser.IsLogisticsCarrierAdministrator())
                {
                    if (entity.TransportRequest.TransportVehicleTypeId == model.TransportRequestModel.TransportVehicleTypeId)
                    {
                        // The first waybill that is not deleted and whose vehicle is not deleted
                        // is the one edited. With none, the posted waybill fields are not applied.
                        var waybill = entity.TransportOrderWaybills.FirstOrDefault(x => !x.IsDeleted && !x.TransportOrderVehicle.IsDeleted);
                        if (waybill != null)
                        {
                            // The type is copied only when it is positive, and the number only
                            // when it is non-empty and different, so a blank number keeps the
                            // stored one.
                            if (model.TransportOrderWaybillTypeId != null && model.TransportOrderWaybillTypeId > 0)
                            {
                                waybill.WaybillTypeId = (int)model.TransportOrderWaybillTypeId;
                            }
                            if (!string.IsNullOrEmpty(model.TransportOrderWaybillNumber) && waybill.WaybillNumber != model.TransportOrderWaybillNumber)
                            {
                                waybill.WaybillNumber = model.TransportOrderWaybillNumber;
                            }

                            // When both readings are set, leave must be below return: leave 1500
                            // with return 1500 is rejected. The error added here returns the form
                            // without saving.
                            if (model.TransportOrderWaybillVehicleLeaveKM >= model.TransportOrderWaybillVehicleReturnKM &&
                                model.TransportOrderWaybillVehicleLeaveKM != null && model.TransportOrderWaybillVehicleReturnKM != null)
                            {
                                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportOrders.Errors.VehicleReturnKMMustBeGreaterThanVehicleLeaveKM"));
                                // The order already carries the mapped form values, but the view
                                // is returned without saving them.
                                _transportOrderModelFactory.PrepareTransportOrderModel(model, entity, entity.TransportRequest);
                                return View(model);
                            }
                            else
                            {
                                // Leave km is copied as posted, so a blank value clears the stored
                                // reading. Return km is made non-negative first, so a posted -1500
                                // is stored as 1500.
                                waybill.VehicleLeaveKM = model.TransportOrderWaybillVehicleLeaveKM;
                                if (model.TransportOrderWaybillVehicleReturnKM != null)
                                {
                                    model.TransportOrderWaybillVehicleReturnKM = Math.Abs((int)model.TransportOrderWaybillVehicleReturnKM);
                                }
                                waybill.VehicleReturnKM = model.TransportOrderWaybillVehicleReturnKM;
                            }
                        }
                    }
                }

                //Get total weight from destination material
                if (entity.TotalWeight <= 0)
                {
                    // This runs only when the stored weight is zero or below. It sums OrderWeight
                    // over the materials of non-deleted loading destinations; for example 1200 and
                    // 800 give 2000. A sum of zero or less leaves the weight unchanged.
                    IList<TransportRequestDestinationMaterial> requestOrderMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(transportRequestId: entity.TransportRequestId).ToList();

                    if(requestOrderMaterials != null && requestOrderMaterials.Count > 0)
                    {
                        IList<TransportRequestDestinationMaterial> loadingDestinationMaterials = requestOrderMaterials.Where(x => !x.TransportRequestDestination.IsDeleted && x.TransportRequestDestination.TransportRequestDestinationType.IsLoadingDestination).ToList();
                        if(loadingDestinationMaterials != null && loadingDestinationMaterials.Count > 0)
                        {
                            decimal totalWeight = loadingDestinationMaterials.Sum(x => x.OrderWeight);
                            if(totalWeight > 0)
                            {
                                entity.TotalWeight = totalWeight;
                            }
                        }
                    }
                }

                // These copies must come after the comparisons above, which read the stored
                // vehicle type as the old value.
                entity.TransportRequest.TransportVehicleTypeId = model.TransportRequestModel.TransportVehicleTypeId;
                entity.TransportRequest.TransportVehicleBoxTypeId = model.TransportRequestModel.TransportVehicleBoxTypeId;

                entity.TransportRequest.PlannedLoadingDateTime =
                    model.TransportRequestModel.PlannedLoadingDateTime;

                entity.TransportRequest.PlannedUnloadingDateTime =
                        model.TransportRequestModel.PlannedUnloadingDateTime;

                // The order is saved first, and the observer is then notified with the saved
                // entity.
                _transportOrderService.UpdateTransportOrder(entity);
                ObservableObjectFactory<TransportOrder>.Initialize().GetInstance().Notify<TransportOrderEntityUpdatedObserver>(entity);

                // The log entry records the order number as its argument.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportOrder.Update"), entity.TransportOrderNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Update"));

                // Redirecting after the save means that a browser refresh does not post the form
                // again.
                if (!continueEditing)
                {
                    return RedirectToAction("Detail", new { id = entity.Id });
                }
                return RedirectToAction("Edit", new { id = entity.Id });
            }
            // This point is reached when the destination checks added errors, before any form
            // values were copied onto the order.
            _transportOrderModelFactory.PrepareTransportOrderModel(model, entity, entity.TransportRequest);
            return View(model);
        }

        #endregion

        #region Detail Actions

        /// <summary>
        /// The detail page needs ManageTransportOrders rather than the edit permission.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
            {
                return AccessDeniedView();
            }

            TransportOrder entity = _transportOrderService.GetTransportOrderById(id);

            if (entity == null || entity.IsDeleted)
            {
                return RedirectToRoute("HomePage");
            }


            //Get total weight from destination material
            if (entity.TotalWeight <= 0)
            {
                // Unlike in Edit, the derived weight is saved at once and the order is reloaded,
                // so opening this page can write to the store.
                IList<TransportRequestDestinationMaterial> requestOrderMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(transportRequestId: entity.TransportRequestId).ToList();

                if(requestOrderMaterials != null && requestOrderMaterials.Count > 0)
                {
                    IList<TransportRequestDestinationMaterial> loadingDestinationMaterials = requestOrderMaterials.Where(x => !x.TransportRequestDestination.IsDeleted && x.TransportRequestDestination.TransportRequestDestinationType.IsLoadingDestination).ToList();
                    if(loadingDestinationMaterials != null && loadingDestinationMaterials.Count > 0)
                    {
                        decimal totalWeight = loadingDestinationMaterials.Sum(x => x.OrderWeight);
                        if(totalWeight > 0)
                        {
                            entity.TotalWeight = totalWeight;
                            _transportOrderService.UpdateTransportOrder(entity);
                            entity = _transportOrderService.GetTransportOrderById(id);
                        }
                    }
                }
            }

            var currentUser = _workContext.CurrentUser;

            // A user who is not a company administrator and has at least one authorized
            // destination must share a destination with the request, deleted ones included. Users
            // with no authorized destinations pass this check.
            if (!currentUser.IsCompanyAdministrator())
            {
                var userAuthDestinations = currentUser.AuthorizedTransportDestinations.Select(x => x.Id);

                if (userAuthDestinations != null && userAuthDestinations.Count() > 0)
                {
                    if (!entity.TransportRequest.TransportRequestDestinations.Select(x => x.TransportDestinationId)
                        .Intersect(userAuthDestinations).Any())
                    {
                        return AccessDeniedView();
                    }
                }
            }

            TransportOrderModel model = entity.ToModel<TransportOrderModel>();

            // System administrators and operational users skip the company check. Everyone else
            // must belong to the contractor or the carrier company.
            if (!_workContext.CurrentUser.IsSystemAdmin() && !_workContext.CurrentUser.IsOperational())
            {
                if ((entity.ContractorCompanyId != _workContext.CurrentUser.CompanyId) &&
                    (entity.CarrierCompanyId != _workContext.CurrentUser.CompanyId))
                {
                    return RedirectToRoute("HomePage");
                }
            }

            // This call passes no request argument, as in the GET Edit action.
            _transportOrderModelFactory.PrepareTransportOrderModel(model, entity);

            if (model.TransportRequestModel.TransportVehicleTypeId == 2)
            {
                model.NewTransportOrderVehicleModel.HasTrailer = true;
            }

            //Check whether the transport order is used for calculation
            var usedForCalculation = _transportOrderService.CheckTransportOrderUsedForCalculation(id);

            ViewBag.IsUsedForCalculation = usedForCalculation;

            // The expense list is built the same way as in Edit, only when the check returns 2.
            if (usedForCalculation == 2)
            {
                //Expense types
                var expenseTypeRoleIds = _workContext.CurrentUser.GetUserRoleIds();
                var expenseTypes = _expenseTypeService.GetExpenseTypes(userRoleIds: expenseTypeRoleIds).ToList()
                    .Where(a => !a.IsAddedToSettlement).Select(x => new SelectListItem
                    {
                        Selected = model.NewTransportOrderExpenseModel.ExpenseTypeId == x.Id,
                        Text = x.ExpenseTypeName,
                        Value = x.Id.ToString()
                    }).ToList();
                expenseTypes.Insert(0,
                    new SelectListItem
                        {Selected = model.NewTransportOrderExpenseModel.ExpenseTypeId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty});

                model.NewTransportOrderExpenseModel.AvailableExpenseTypes = expenseTypes;
            }
            return View(model);
        }

        #endregion

        #endregion
    }
}
