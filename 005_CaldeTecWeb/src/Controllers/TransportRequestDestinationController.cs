/*
 * Serves the pages, Telerik grid actions and AJAX calls that maintain destination types and the
 * materials carried between the loading and unloading stops of a transport request. Grid actions
 * that change data check a permission, write through the destination service, log an activity
 * entry and then rerun the matching list action, so the grid receives its refreshed page. A
 * loading material and the unloading material created for it are tied by
 * LoadingTransportRequestDestinationMaterialId and a shared sales order number. Insert, update and
 * delete keep such pairs in step, and a delete may drop an unloading destination left with no
 * materials. The grid insert reuses InsertTransportRequestDestinationMaterial and reads the
 * Success and Message of its JSON.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Transport;
using CaldeTec.Web.Models.TransportRequestDestinations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportRequestDestinationController : BaseSystemController
    {
        /// <summary>
        /// The main store for this controller: destination types, request destinations, their
        /// materials and loading types are all read and written through it.
        /// </summary>
        private readonly Services.TransportRequests.ITransportRequestDestinationService _transportRequestDestinationService;
        /// <summary>
        /// Used only by the material list, to add list details to each mapped row.
        /// </summary>
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Receives one activity entry after each successful change, with a system keyword, a
        /// localized message and the affected name or number.
        /// </summary>
        private readonly Services.Logging.IUserActivityService _userActivityService;
        private readonly Services.Localization.ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly Services.TransportRequests.ITransportRequestService _transportRequestService;
        /// <summary>
        /// Touched only by the material insert, which rewrites the order's TotalWeight for the
        /// request.
        /// </summary>
        private readonly Services.TransportOrders.Abstract.ITransportOrderService _transportOrderService;
        private readonly Services.TransportDestinations.Abstract.ITransportDestinationService _transportDestinationService;
        /// <summary>
        /// Source of the weight cap, which is the largest CapacityWeightTon among active vehicle
        /// types.
        /// </summary>
        private readonly Services.TransportVehicles.Abstract.ITransportVehicleTypeService _transportVehicleTypeService;
        /// <summary>
        /// Supplies the destinations linked under a parent destination, which become the unloading
        /// choices offered for a request destination.
        /// </summary>
        private readonly Services.TransportDestinations.Abstract.ITransportDestinationParentService _transportDestinationParentService;
        /// <summary>
        /// Every new material entity passes through GetProxiedEntity before the insert call, and
        /// later reads of its Id and Material use the returned instance.
        /// </summary>
        private readonly GenericHelper<TransportRequestDestinationMaterial> _ghTransportRequestDestinationMaterial;
        /// <summary>
        /// Applied in the same way to an unloading destination that is created during a material
        /// insert.
        /// </summary>
        private readonly GenericHelper<TransportRequestDestination> _ghTransportRequestDestination;
        /// <summary>
        /// Only stores the injected dependencies. None is checked for null, so a missing one shows
        /// up only when an action first uses it.
        /// </summary>
        public TransportRequestDestinationController(Services.TransportRequests.ITransportRequestDestinationService transportRequestDestinationService,
            ITransportRequestModelFactory transportRequestModelFactory,
            IPermissionService permissionService,
            Services.Logging.IUserActivityService userActivityService,
            Services.Localization.ILocalizationService localizationService,
            IWorkContext workContext,
            Services.TransportRequests.ITransportRequestService transportRequestService,
            Services.TransportOrders.Abstract.ITransportOrderService transportOrderService,
            Services.TransportDestinations.Abstract.ITransportDestinationService transportDestinationService,
            Services.TransportVehicles.Abstract.ITransportVehicleTypeService transportVehicleTypeService,
            GenericHelper<TransportRequestDestinationMaterial> ghTransportRequestDestinationMaterial,
            GenericHelper<TransportRequestDestination> ghTransportRequestDestination,
            Services.TransportDestinations.Abstract.ITransportDestinationParentService transportDestinationParentService)
        {
            _transportRequestDestinationService = transportRequestDestinationService;
            _transportRequestModelFactory = transportRequestModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _transportRequestService = transportRequestService;
            _transportDestinationService = transportDestinationService;
            _transportOrderService = transportOrderService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportDestinationParentService = transportDestinationParentService;
            _ghTransportRequestDestinationMaterial = ghTransportRequestDestinationMaterial;
            _ghTransportRequestDestination = ghTransportRequestDestination;
        }

        /// <summary>
        /// Builds the loading-type tree below loadingTypeId depth first. It appends one model per
        /// direct child to subLoadingTypeModels and fills each child's own SubLoadingTypeModels
        /// through the recursive call. Example: if type 1 has children 2 and 3, and type 2 has
        /// child 4, the list receives models 2 and 3, model 2 holds model 4, and model 3 holds
        /// nothing.
        /// </summary>
        [NonAction]
        protected virtual void GetSubLoadingTypeModels(int loadingTypeId, IList<LoadingTypeModel> subLoadingTypeModels)
        {
            var subTypes = this._transportRequestDestinationService.GetAllLoadingTypes(loadingTypeId);

            foreach (var subType in subTypes)
            {
                var model = subType.ToModel<LoadingType, LoadingTypeModel>();

                //sub types
                GetSubLoadingTypeModels(subType.Id, model.SubLoadingTypeModels);

                // Built only after the recursion has filled SubLoadingTypeModels, so the select
                // list holds this type's direct children, with none selected. For a leaf type it
                // is empty.
                model.AvailableSubs = model
                    .SubLoadingTypeModels
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = false,
                            Text = x.Description,
                            Value = x.Id.ToString()
                        };
                    }).ToList();

                // Added after its subtree is complete, in the order the service returned the
                // children.
                subLoadingTypeModels.Add(model);
            }
        }
        #region destination types

        /// <summary>
        /// Only renders the page after the permission check. The grid on the page loads its rows
        /// through TransportRequestDestinationTypeList.
        /// </summary>
        public ActionResult DestinationTypes()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationTypes))
            {
                return AccessDeniedView();
            }
            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationTypeList(GridCommand command)
        {
            // Unlike the page action, the grid actions throw on a missing permission instead of
            // returning the access-denied view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationTypes))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestDestinationTypes");
            }

            // The grid counts pages from 1 and the service counts from 0, hence the minus one.
            // Page 3 with size 10 asks for index 2, which holds rows 21 to 30.
            var transportDestinationTypesList = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, null, false, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var gridModel = new GridModel<TransportRequestDestinationTypeModel>
            {
                Data = transportDestinationTypesList.Select(x =>
                {
                    var viewModel = x.ToModel<TransportRequestDestinationType, TransportRequestDestinationTypeModel>();
                    // Rows are marked editable only for system administrators. Update and delete
                    // repeat this check before changing anything, so the flag alone does not grant
                    // editing.
                    if (_workContext.CurrentUser.IsSystemAdmin())
                    {
                        viewModel.IsEditable = true;
                    }

                    return viewModel;
                }),
                Total = transportDestinationTypesList.TotalCount
            };
            // Data is a deferred Select, so the mapping and the admin check run per row while the
            // result is serialized. Total comes from the paged list, not from the number of rows
            // on this page.
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationTypeInsert(GridCommand command, TransportRequestDestinationTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationTypes))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestDestinationTypes");
            }

            // Names are compared case-insensitively across all types in memory, so "Depot" is
            // rejected when "depot" exists. The insert happens only when no match is found.
            var type = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, null, false).FirstOrDefault(x => x.DestinationType.ToLower() == model.DestinationType.ToLower());

            if (type == null)
            {
                type = model.ToEntity(type);
                this._transportRequestDestinationService.InsertTransportRequestDestinationType(type);

                // Logged after the insert, with the new name as the message argument.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationTypeInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestDestinationType.Insert"),
                    type.DestinationType);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequestDestination.Type.Created"));
            }
            else
            {
                // Answers the grid with a plain text message instead of grid data, and nothing is
                // saved.
                return Content(_localizationService.GetResource("Web.TransportRequestDestination.Type.Fields.DestinationType.Exists"));
            }
            // Reruns the list with the same command, so the grid gets the current page, including
            // the new row when it falls on that page.
            return TransportRequestDestinationTypeList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationTypeUpdate(GridCommand command, TransportRequestDestinationTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationTypes))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestDestinationTypes");
            }

            // An unknown id throws instead of returning a message, unlike the duplicate and
            // permission outcomes below.
            var type = this._transportRequestDestinationService.GetTransportRequestDestinationTypeById(model.Id);

            if (type == null)
            {
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.bidding.status.found.with.id"));
            }

            //validate
            if (_transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, null, false).FirstOrDefault(x => x.Id != model.Id && x.DestinationType.ToLower() == model.DestinationType.ToLower()) == null)
            {
                // The uniqueness test skips the row's own Id, so changing only the case of a name
                // passes. Id 4 renamed from "Depot" to "DEPOT" is accepted, while renaming it to
                // "Yard" fails when id 7 is "yard". The admin check comes after that test, so a
                // non-admin with a duplicate name sees the exists message rather than the
                // not-editable one.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    // The model values go onto the loaded entity through ToEntity before saving.
                    // The log entry records both the id and the new name.
                    type = model.ToEntity(type);
                    this._transportRequestDestinationService.UpdateTransportRequestDestinationType(type);
                    this._userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationTypeUpdate.SystemKeyword,
                    this._localizationService.GetResource("ActivityLog.TransportRequestDestinationType.Update"),
                    type.Id, type.DestinationType);
                    SuccessNotification(_localizationService.GetResource("Web.TransportRequestDestination.Type.Updated"));
                }
                else
                {
                    return Content(_localizationService.GetResource("Web.TransportRequestDestination.Type.NotEditable"));
                }
            }
            else
            {

                return Content(_localizationService.GetResource("Web.TransportRequestDestination.Type.Fields.DestinationType.Exists"));
            }
            return TransportRequestDestinationTypeList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationTypeDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationTypes))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestDestinationTypes");
            }

            // Same flow as update: a missing id throws, a non-admin gets a text message, and only
            // administrators reach the delete.
            var type = _transportRequestDestinationService.GetTransportRequestDestinationTypeById(id);

            if (type == null)
            {
                throw new ArgumentException("No transport request destination type found with the specified id!");
            }

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The name is read before the delete, so the log entry can still show it once the
                // type is gone.
                var name = type.DestinationType;
                _transportRequestDestinationService.DeleteTransportRequestDestinationType(type);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationTypeDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestDestinationType.Delete"),
                    name);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequestDestination.Type.Deleted"));
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportRequestDestination.Type.NotEditable"));
            }
            return TransportRequestDestinationTypeList(command);
        }

        #endregion

        #region destination material

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialList(GridCommand command, int transportRequestDestinationId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials"));
            }

            // For a destination id of zero or less, the grid gets this empty page with Total 0
            // instead of the query result. The query below runs either way.
            var emptyListPaging = new PagedList<TransportRequestDestinationMaterial>(new List<TransportRequestDestinationMaterial>(), command.Page - 1, command.PageSize);

            //fetch from database
            var materialsPaging = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(transportRequestDestinationId,
                null, null, null, null, null, false, command.Page - 1, command.PageSize);
            
            // Data and Total pick their source with the same test, so the count always describes
            // the list whose rows are served.
            var gridModel = new GridModel<TransportRequestDestinationMaterialModel>
            {
                Data = (transportRequestDestinationId > 0 ? materialsPaging : emptyListPaging).Select(x =>
                {
                    // Each row is mapped first and then completed by the model factory, which
                    // receives both the entity and the mapped model.
                    var model = x.ToModel<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>();

                    //prepare list model
                    _transportRequestModelFactory.PrepareTransportRequestMaterialListModel(x, model);

                    return model;
                }),
                Total = (transportRequestDestinationId > 0 ? materialsPaging : emptyListPaging).TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialInsert(GridCommand command, TransportRequestDestinationMaterialModel model, int transportRequestDestinationId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials"));
            }

            //a failed insert answers the grid with its message, as the other grid actions do
            dynamic inserted = ((JsonResult)this.InsertTransportRequestDestinationMaterial(model)).Data;
            // Success and Message are read by dynamic binding from the anonymous object that
            // InsertTransportRequestDestinationMaterial places in Data. Every return path there
            // produces Json, so the cast holds. Renaming either property there fails here only at
            // run time.
            if (!inserted.Success)
            {
                return Content((string)inserted.Message);
            }
            // The notification is raised only after a successful insert. The grid is then
            // refreshed for the destination passed with the request.
            SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Materials.Insert"));

            return TransportRequestDestinationMaterialList(command, transportRequestDestinationId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialUpdate(GridCommand command, TransportRequestDestinationMaterialModel model, int transportRequestDestinationId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials"));
            }

            // Only OrderWeight, StandardPalletWeightKg and StandardPrice are taken from the model
            // later. The material and destination of the stored row are not changed by this
            // action.
            var _trdMaterial = _transportRequestDestinationService.GetTransportRequestDestinationMaterialById(model.Id);
            if (_trdMaterial == null)
            {
                throw new ArgumentNullException(_localizationService.GetResource("web.no.transport.request.destination.material.found.with.id"));
            }

            // Check the similar transport request destination material with the material Id
            var requestedMaterialWithMaterialId = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials
                (transportRequestDestinationId, model.MaterialId, null, null, null, null, false, 0, int.MaxValue).FirstOrDefault(x => x.Id != model.Id);

            // The material must not already appear in this destination under another row. Editing
            // row 12 to material 5 is refused when row 13 in the same destination already carries
            // material 5.
            if (requestedMaterialWithMaterialId == null)
            {
                // The first type flagged as loading and the first type flagged as unloading drive
                // every comparison below.
                var loadingDestinationType = _transportRequestDestinationService
                    .GetAllTransportRequestDestinationTypes(isLoadingDestination: true)
                    .FirstOrDefault();
                var unloadingDestinationType = _transportRequestDestinationService
                    .GetAllTransportRequestDestinationTypes(isUnloadingDestination: true)
                    .FirstOrDefault();
                // The cap is the largest capacity among active vehicle types. With capacities 12,
                // 24 and 40, the cap is 40.
                var maxTonnage = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: true)
                    .OrderByDescending(x => x.CapacityWeightTon).FirstOrDefault().CapacityWeightTon;

                #region check order weight

                // Takes the loading materials of the whole request except the row being edited, so
                // that row's old weight is not counted alongside its new weight against the cap.
                var otherLoadingMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(_trdMaterial.TransportRequestDestination.TransportRequestId,
                    loadingDestinationType.Id, null, 0, int.MaxValue)
                    .Where(x => x.Id != model.Id);
                var unloadingDestinations = _trdMaterial.TransportRequestDestination.TransportRequest.TransportRequestDestinations
                    .Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == unloadingDestinationType.Id);
                // The cap check and the balance check below apply only when the request has
                // exactly one live unloading destination. With none or several, neither check
                // runs.
                var hasSingleUnloadingDestination = unloadingDestinations.Count() == 1;

                if (hasSingleUnloadingDestination)
                {
                    var totalLoadingMaterialsOrderWeight = otherLoadingMaterials.Sum(x => x.OrderWeight);

                    // A cap of zero or less disables the check. Example: other loading rows weigh
                    // 30, the new weight is 15 and the cap is 40, so 45 exceeds 40 and the message
                    // reports 40.
                    if (maxTonnage > 0 && (totalLoadingMaterialsOrderWeight + model.OrderWeight) > maxTonnage)
                    {
                        return Content(string.Format(_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.LessThanOrEqualToMaxTonnage"), maxTonnage));
                    }
                }

                #endregion

                // Both sums are limited to the edited row's material. The unloading sum leaves out
                // the edited row, whose new weight is added separately.
                var loadingMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(_trdMaterial.TransportRequestDestination.TransportRequestId,
                    loadingDestinationType.Id, model.MaterialId, 0, int.MaxValue);
                var unloadingMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(_trdMaterial.TransportRequestDestination.TransportRequestId,
                    unloadingDestinationType.Id, model.MaterialId, 0, int.MaxValue)
                    .Where(x => x.Id != model.Id);

                //subtraction for one to one shipment orders
                if (hasSingleUnloadingDestination && _trdMaterial.TransportRequestDestination.TransportRequestDestinationTypeId == unloadingDestinationType.Id)
                {
                    // When the edited row sits on the single unloading destination, its new weight
                    // must make unloading equal loading exactly. Example: loading 20, other
                    // unloading rows 5 and a new weight of 12 give 3, which is returned as the
                    // remaining amount. A new weight of 15 gives 0, and the update proceeds.
                    var totalLoadingWeights = loadingMaterials.Sum(x => x.OrderWeight);
                    var totalUnloadingWeights = unloadingMaterials.Sum(x => x.OrderWeight);

                    var stock = totalLoadingWeights - (totalUnloadingWeights + model.OrderWeight.Value);
                    if (stock != 0M)
                    {
                        return Content(string.Format(_localizationService.GetResource("Web.TransportRequests.Destinations.Materials.OrderWeight.Remaining"), stock));
                    }
                }

                // Value is read on all three nullable model fields, so each must be present by
                // this point.
                _trdMaterial.OrderWeight = model.OrderWeight.Value;
                _trdMaterial.StandardPalletWeightKg = model.StandardPalletWeightKg.Value;
                _trdMaterial.StandardPrice = model.StandardPrice.Value;
                _transportRequestDestinationService.UpdateTransportRequestDestinationMaterial(_trdMaterial);

                // For a loading row, the first unloading row that points back at it through
                // LoadingTransportRequestDestinationMaterialId, in a later unloading destination
                // of the same request, gets the same weight, pallet weight and price.
                if (_trdMaterial.TransportRequestDestination.TransportRequestDestinationTypeId == loadingDestinationType.Id)
                {
                    //update the related unloading material
                    var unloadingRequestedMaterial = _trdMaterial.TransportRequestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted
                        && x.TransportRequestDestinationTypeId == unloadingDestinationType.Id
                        && x.TransportationRouteSequence > _trdMaterial.TransportRequestDestination.TransportationRouteSequence)
                        .Select(x => x.TransportRequestDestinationMaterials.FirstOrDefault(m => m.LoadingTransportRequestDestinationMaterialId == model.Id))
                        .FirstOrDefault(m => m != null);
                    if (unloadingRequestedMaterial != null)
                    {
                        unloadingRequestedMaterial.OrderWeight = model.OrderWeight.Value;
                        unloadingRequestedMaterial.StandardPalletWeightKg = model.StandardPalletWeightKg.Value;
                        unloadingRequestedMaterial.StandardPrice = model.StandardPrice.Value;
                        _transportRequestDestinationService.UpdateTransportRequestDestinationMaterial(unloadingRequestedMaterial);
                    }
                }
                else
                {
                    //UPDATE STOCK VALUES
                    var remainingWeight = loadingMaterials.Sum(x => x.OrderWeight) - model.OrderWeight.Value;
                    // For an unloading row, the later unloading row whose link equals the edited
                    // row's Id is set to this material's loading total minus the new weight.
                    // Loading 20 and a new weight of 12 leave 8.
                    var remaining = _trdMaterial.TransportRequestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted
                                && x.TransportRequestDestinationTypeId == unloadingDestinationType.Id
                                && x.TransportationRouteSequence > _trdMaterial.TransportRequestDestination.TransportationRouteSequence)
                                .Select(x => x.TransportRequestDestinationMaterials.FirstOrDefault(m => m.LoadingTransportRequestDestinationMaterialId == model.Id))
                                .FirstOrDefault(m => m != null);
                    if (remaining != null)
                    {
                        remaining.OrderWeight = remainingWeight;
                        _transportRequestDestinationService.UpdateTransportRequestDestinationMaterial(remaining);
                    }
                }

                // Logged with the material number, read through the row's Material reference.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Update"),
                    _trdMaterial.Material.MaterialNumber);
            }
            else
            {
                // Only the duplicate case reaches here, and no values are changed.
                return Content(_localizationService.GetResource("Web.TransportRequests.Destinations.Materials.Exists"));
            }

            return TransportRequestDestinationMaterialList(command, transportRequestDestinationId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialDelete(GridCommand command, int id, int transportRequestDestinationId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials"));
            }

            // A missing id throws before any related row is touched.
            var _trdMaterial = _transportRequestDestinationService.GetTransportRequestDestinationMaterialById(id);

            if (_trdMaterial == null)
            {
                throw new ArgumentNullException(_localizationService.GetResource("web.no.transport.request.destination.material.found.with.id"));
            }

            var _loadingType = this._transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isLoadingDestination: true).FirstOrDefault();
            var _unloadingType = this._transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isUnloadingDestination: true).FirstOrDefault();

            //make a seperate variable for internal use
            var destinationIdToRemove = 0;
            // Deleting a loading row also deletes each live unloading row of the same material
            // linked to it in later unloading destinations. Only the destination of the last such
            // row found is kept for the emptiness check. With linked rows in destinations 8 and 9,
            // only 9 is considered.
            if (_trdMaterial.TransportRequestDestination.TransportRequestDestinationTypeId == _loadingType.Id)
            {
                //remove respective unloading material as well
                if (_trdMaterial.TransportRequestDestination.TransportRequest != null)
                {
                    foreach (var unloadingDestination in _trdMaterial.TransportRequestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted
                        && x.TransportRequestDestinationTypeId == _unloadingType.Id
                        && x.TransportationRouteSequence > _trdMaterial.TransportRequestDestination.TransportationRouteSequence))
                    {
                        var unloadingMaterial = unloadingDestination.TransportRequestDestinationMaterials.FirstOrDefault(x => !x.IsDeleted
                            && x.MaterialId == _trdMaterial.MaterialId
                            && x.LoadingTransportRequestDestinationMaterialId == _trdMaterial.Id);
                        if (unloadingMaterial != null)
                        {
                            destinationIdToRemove = unloadingMaterial.TransportRequestDestinationId;
                            _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(unloadingMaterial, false);
                        }
                    }
                }
            }
            else
            {
                // Deleting an unloading row makes its own destination the removal candidate. It
                // also deletes the loading row it links to in an earlier loading destination, when
                // that row is live and carries the same material.
                if (_trdMaterial.TransportRequestDestination.TransportRequest != null)
                {
                    destinationIdToRemove = _trdMaterial.TransportRequestDestination.Id;
                    //remove loading as well
                    foreach (var loadingDestination in _trdMaterial.TransportRequestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted
                        && x.TransportRequestDestinationTypeId == _loadingType.Id
                        && x.TransportationRouteSequence < _trdMaterial.TransportRequestDestination.TransportationRouteSequence))
                    {
                        var unloadingMaterial = loadingDestination.TransportRequestDestinationMaterials.FirstOrDefault(x => !x.IsDeleted
                            && x.MaterialId == _trdMaterial.MaterialId
                            && x.Id == _trdMaterial.LoadingTransportRequestDestinationMaterialId);
                        if (unloadingMaterial != null)
                        {
                            _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(unloadingMaterial, false);
                        }
                    }
                }
            }

            // The material number is read before the delete, so the log entry can still report it.
            var materialNumber = _trdMaterial.Material.MaterialNumber;
            _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(_trdMaterial, false);

            // Runs after the row's own delete, so a destination whose only live material was just
            // removed counts as empty and is deleted.
            if (destinationIdToRemove > 0)
            {
                DeleteTransportRequestDestinationById(destinationIdToRemove);
            }

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Delete"), materialNumber);

            // The grid is refreshed for the destination id sent with the request, which may differ
            // from the one just removed.
            return TransportRequestDestinationMaterialList(command, transportRequestDestinationId);
        }

        /// <summary>
        /// Removes a request destination only when it has no live materials left. An unknown id, or
        /// a destination that still holds a live material, is left unchanged. Example: a single
        /// remaining row with IsDeleted set counts as none, so the destination is deleted.
        /// </summary>
        private void DeleteTransportRequestDestinationById(int transportRequestDestinationId)
        {
            var destination = _transportRequestDestinationService.GetTransportRequestDestinationById(transportRequestDestinationId);
            if (destination != null)
            {
                var destinationMaterials = destination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();
                if (destinationMaterials == null || destinationMaterials.Count <= 0)
                {
                    _transportRequestDestinationService.DeleteTransportRequestDestination(destination, false);
                }
            }
        }


        /// <summary>
        /// Lists the loading materials that could still be assigned to this destination. These are
        /// live rows of live loading destinations earlier in the route than this one, for which no
        /// live unloading row in the request links back yet. Example: loading rows 1 and 2, where
        /// an unloading row already links to 1, yield only row 2. Paging happens in memory over the
        /// whole candidate list.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialLoadingList(GridCommand command, int transportRequestDestinationId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials"));
            }

            var materialList = new List<TransportRequestDestinationMaterial>();

            var _requestDestination = _transportRequestDestinationService.GetTransportRequestDestinationById(transportRequestDestinationId);
            if (_requestDestination != null)
            {
                //fetch loading material
                foreach (var loadingRequestDestination in _requestDestination.TransportRequest.TransportRequestDestinations
                    .Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination
                    && x.TransportationRouteSequence < _requestDestination.TransportationRouteSequence))
                {
                    //fetch unloading destinations
                    var unloadingDestinations = loadingRequestDestination.TransportRequest.TransportRequestDestinations
                        .Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsUnloadingDestination);

                    // The unloading set is the same for every loading destination, since each one
                    // is read from the same request.
                    foreach (var loadingMaterial in loadingRequestDestination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted))
                    {
                        var added = false;
                        foreach (var unloadingDestination in unloadingDestinations)
                        {
                            // The inner loop stops at the first unloading destination that holds a
                            // live row linking to this loading row.
                            added = unloadingDestination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).FirstOrDefault(x => x.LoadingTransportRequestDestinationMaterialId == loadingMaterial.Id) != null;
                            if (added)
                            {
                                break;
                            }
                        }

                        // The Contains test keeps a row from entering the list twice.
                        if (!added && !materialList.Contains(loadingMaterial))
                        {
                            materialList.Add(loadingMaterial);
                        }
                    }
                }
            }

            // Total is the count of every candidate, while Data holds only the requested page of
            // them.
            var materialsPaging = new PagedList<TransportRequestDestinationMaterial>(materialList, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<TransportRequestDestinationMaterialModel>
            {
                Data = materialsPaging.Select(x => x.ToModel<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>()),
                Total = materialsPaging.TotalCount
            };
            return Json(gridModel);
        }

        #endregion

        /// <summary>
        /// Estimates the cost of a request for a carrier. It uses the original loading rows and the
        /// highest city price found between any pair of loading and unloading destinations. An
        /// unknown request id yields null instead of JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationMaterialsCost(GridCommand command, int transportRequestId, int carrierId)
        {
            //ERROR: INVALID PARAMS
            var transportReqeust = this._transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportReqeust == null)
            {
                return null;
            }

            // Loading and unloading are recognised here by casting
            // TransportRequestDestinationTypeNames values to ids, not by the type flags used in
            // the other actions.
            var loadingDestinationsForMaterials = transportReqeust.TransportRequestDestinations.Where(x => x.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING && !x.IsDeleted);
            if (loadingDestinationsForMaterials != null)
            {
                // Only live rows of live loading destinations that carry no
                // LoadingTransportRequestDestinationMaterialId are summed, so rows created as
                // linked copies are not weighed.
                var materials = loadingDestinationsForMaterials.SelectMany(x => x.TransportRequestDestinationMaterials.Where(y => !y.LoadingTransportRequestDestinationMaterialId.HasValue && !y.IsDeleted)).ToList();
                if (materials == null)
                {
                    return Json(0);
                }

                var loadingDestinations = transportReqeust.TransportRequestDestinations.Where(x => x.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING && !x.IsDeleted);
                var unLoadingDestinations = transportReqeust.TransportRequestDestinations.Where(x => x.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.UNLOADING && !x.IsDeleted);
                if (loadingDestinations == null && loadingDestinations.Count() > 0
                    || unLoadingDestinations == null && unLoadingDestinations.Count() > 0)
                {
                    return Json(0);
                }

                // Starts at zero and keeps the highest first price found. When no price exists for
                // any pair, the result is 0.
                decimal pricePerKg = 0;

                foreach (var loadingTransportRequestDestination in loadingDestinations)
                {
                    foreach (var unLoadingTransportRequestDestination in unLoadingDestinations)
                    {
                        // Each pair is priced in both directions for the carrier. One lookup goes
                        // from the loading destination to the unloading destination's city, and
                        // the other from the unloading destination to the loading destination's
                        // city.
                        var pricingWithConsisterA = this._transportDestinationService.GetAllTransportDestinationCityPrices(loadingTransportRequestDestination.TransportDestinationId,
                            unLoadingTransportRequestDestination.TransportDestination.CityId, carrierId);
                        var pricingWithConsisterB = this._transportDestinationService.GetAllTransportDestinationCityPrices(unLoadingTransportRequestDestination.TransportDestinationId,
                            loadingTransportRequestDestination.TransportDestination.CityId, carrierId); ;

                        if (pricingWithConsisterA != null && pricingWithConsisterA.Count > 0 && pricingWithConsisterA.FirstOrDefault().Price > pricePerKg)
                        {
                            pricePerKg = pricingWithConsisterA.FirstOrDefault().Price;
                        }
                        if (pricingWithConsisterB != null && pricingWithConsisterB.Count > 0 && pricingWithConsisterB.FirstOrDefault().Price > pricePerKg)
                        {
                            pricePerKg = pricingWithConsisterB.FirstOrDefault().Price;
                        }
                    }
                }

                // The summed order weight is divided by 1000 before multiplying by the price. Rows
                // of 2500 and 3500 with a price of 12.5 give 6000 / 1000 × 12.5 = 75.
                var price = materials.Select(x => x.OrderWeight).Sum() / 1000 * pricePerKg;
                return Json(price);
            }
            return null;
        }

        #region utility
        /// <summary>
        /// Answers GET requests with the destination types as select items. A non-empty label is
        /// placed first with Id 0 and an empty Value. Selected follows selectedId, so passing 0
        /// selects the label row.
        /// </summary>
        public ActionResult AllTransportRequestDestinationTypes(string label, int selectedId)
        {
            var types = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes();

            //when label is passed
            if (!string.IsNullOrWhiteSpace(label))
            {
                types.Insert(0, new TransportRequestDestinationType { DestinationType = label, Id = 0 });
            }

            var selectList = types.Select(m => 
            new { Value = m.Id > 0 ? m.Id.ToString() : string.Empty, Text = m.DestinationType, Selected = m.Id == selectedId }).ToList();

            return new JsonResult { Data = selectList, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Inserts a loading material on the given request destination. When an unloading
        /// destination is chosen, it also inserts a linked unloading row on a request destination
        /// for that place, creating the destination if the request lacks one. Every outcome is JSON
        /// with Success and Message, and the grid insert relies on that shape.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportRequestDestinationMaterial(TransportRequestDestinationMaterialModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("web.common.no.access") });
            }

            var requestDestination = this._transportRequestDestinationService.GetTransportRequestDestinationById(model.TransportRequestDestinationId);
            if (requestDestination == null)
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound") });
            }

            // All types are loaded once and searched in memory for the first loading flag and the
            // first unloading flag.
            var typeList = this._transportRequestDestinationService.GetAllTransportRequestDestinationTypes().ToList();

            //the type of destination which has the valid types (loading and unloading)
            var _loadingDestinationType = typeList.FirstOrDefault(x => x.IsLoadingDestination == true);
            var _unloadingDestinationType = typeList.FirstOrDefault(x => x.IsUnloadingDestination == true);

            // Both types are required before anything is written.
            if (_loadingDestinationType == null || _unloadingDestinationType == null)
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("Web.TransportRequests.DestinationTypes.NotFound") });
            }

            var maxTonnage = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: true)
                .OrderByDescending(x => x.CapacityWeightTon).FirstOrDefault().CapacityWeightTon;
            // Here a cap of zero or less refuses the insert, whereas the update skips its cap
            // check in that case.
            if (maxTonnage <= 0)
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("Web.TransportVehicleType.Errors.VehiclesMaxTonnageNotFound") });
            }

            //check order weight which is the sum of all loading destination materials for this request
            var totalLoadingMaterialsOrderWeightForRequest = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(requestDestination.TransportRequestId, null, null, 0, int.MaxValue)
                .ToList()
                .Where(x => !x.TransportRequestDestination.IsDeleted && x.TransportRequestDestination.TransportRequestDestinationType.IsLoadingDestination)
                .Select(x => x.OrderWeight).Sum();
            // The request's loading total plus the new weight must not exceed the cap. 35 already
            // loaded plus 10 against a cap of 40 is refused, and the new weight is echoed back.
            // Filtering by type happens in memory after ToList.
            if ((totalLoadingMaterialsOrderWeightForRequest + model.OrderWeight) > maxTonnage)
            {
                return Json(new
                {
                    Success = false,
                    Message = string.Format(_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.LessThanOrEqualToMaxTonnage"), maxTonnage),
                    DestinationId = 0,
                    TotalOrderWeight = model.OrderWeight
                });
            }

            //update transport order total weight
            var transportOrder = _transportOrderService.GetTransportOrderByTransportRequestId(requestDestination.TransportRequestId);
            // The order total is rewritten before the material is saved. It becomes the request's
            // loading total plus the new weight, and only when that sum is positive: 35 plus 5
            // sets it to 40.
            if (transportOrder != null)
            {
                var totalWeight = totalLoadingMaterialsOrderWeightForRequest + model.OrderWeight.Value;
                if (totalWeight > decimal.Zero)
                {
                    transportOrder.TotalWeight = totalWeight;
                    this._transportOrderService.UpdateTransportOrder(transportOrder);
                }
            }

            //INSERT normal loading material
            var loadingDestinationMaterial = model.ToEntity<TransportRequestDestinationMaterialModel, TransportRequestDestinationMaterial>();
            // The current user is recorded as the author of the row.
            loadingDestinationMaterial.AddedByUserId = _workContext.CurrentUser.Id;
            
            //measurement calculation
            if (model.Height.HasValue && model.Width.HasValue && model.Length.HasValue)
            {
                // Set only when all three measurements are present. For example, 120 × 80 × 100 =
                // 960000, and dividing by 1000000 gives 0.96.
                loadingDestinationMaterial.Volume = model.Height * model.Width * model.Length / 1000000;
            }

            //the loading and unloading material share one sales order number
            var salesOrderNumber = Guid.NewGuid().ToString();
            loadingDestinationMaterial.SalesOrderNumber = salesOrderNumber;

            // Later reads of the new row's Id and Material use the instance returned by
            // GetProxiedEntity, which is the one inserted.
            loadingDestinationMaterial = _ghTransportRequestDestinationMaterial.GetProxiedEntity(loadingDestinationMaterial);
            this._transportRequestDestinationService.InsertTransportRequestDestinationMaterial(loadingDestinationMaterial);

            // Logged with the material description, read through the new row's Material reference.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Insert"),
                loadingDestinationMaterial.Material.MaterialDescription);

            //INSERT unloadingDestination > unloadingDestinationMaterial if there is a selected unloading destination
            if (model.UnloadingTransportDestinationId.HasValue)
            {
                // By this point the loading row and the order total are already saved. A missing
                // or deleted unloading destination returns failure without undoing them.
                var _unloadingDestination = this._transportDestinationService.GetTransportDestinationById(model.UnloadingTransportDestinationId.Value);
                if (_unloadingDestination == null || _unloadingDestination.IsDeleted)
                {
                    return Json(new
                    {
                        Success = false,
                        Message = _localizationService.GetResource("Web.TransportDestinations.IdNotFound"),
                        DestinationId = 0,
                        TotalOrderWeight = 0
                    });
                }

                //if the same request has a similar destination for unloading then use it for the material
                var unloadingTRDestination = requestDestination.TransportRequest.TransportRequestDestinations.FirstOrDefault(x => !x.IsDeleted
                    && x.TransportRequestDestinationTypeId == _unloadingDestinationType.Id
                    && x.TransportDestinationId == _unloadingDestination.Id);
                // An existing live unloading destination of the request at the same place is
                // reused, so several materials for one place share one request destination.
                if(unloadingTRDestination == null)
                {
                    //if there is no available destination in the request then create a new one
                    int sequence = requestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).Count();
                    // The new destination gets the count of live destinations as its route
                    // sequence, which places it after them. With three live destinations, it gets
                    // 3. The later-sequence tests in update and delete find linked rows through
                    // this ordering.
                    unloadingTRDestination = new TransportRequestDestination
                    {
                        TransportRequestId = requestDestination.TransportRequestId,
                        TransportDestinationId = _unloadingDestination.Id,
                        TransportRequestDestinationTypeId = _unloadingDestinationType.Id,
                        AddedByUserId = _workContext.CurrentUser.Id,
                        TransportationRouteSequence = sequence,
                        IsDeleted = false
                    };
                    unloadingTRDestination = _ghTransportRequestDestination.GetProxiedEntity(unloadingTRDestination);
                    this._transportRequestDestinationService.InsertTransportRequestDestination(unloadingTRDestination);

                    // Logged with the destination name, read through the new entity's
                    // TransportDestination reference.
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationInsert.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Insert"),
                        unloadingTRDestination.TransportDestination.DestinationName);
                }

                // Built from the same model as the loading row, then moved to the unloading
                // destination. It is linked to the loading row's new Id and given the shared sales
                // order number, and update and delete find the pair through that link.
                var unloadingDestinationMaterial = model.ToEntity<TransportRequestDestinationMaterialModel, TransportRequestDestinationMaterial>();
                unloadingDestinationMaterial.TransportRequestDestinationId = unloadingTRDestination.Id;
                unloadingDestinationMaterial.AddedByUserId = _workContext.CurrentUser.Id;
                unloadingDestinationMaterial.LoadingTransportRequestDestinationMaterialId = loadingDestinationMaterial.Id;
                unloadingDestinationMaterial.SalesOrderNumber = salesOrderNumber;
                unloadingDestinationMaterial = _ghTransportRequestDestinationMaterial.GetProxiedEntity(unloadingDestinationMaterial);
                this._transportRequestDestinationService.InsertTransportRequestDestinationMaterial(unloadingDestinationMaterial);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Unloading.Insert"),
                    unloadingDestinationMaterial.Material.MaterialDescription);
            }

            // DestinationId carries the new loading row's Id. TotalOrderWeight sums the live rows
            // of live loading destinations in the request's collection.
            return Json(new
            {
                Success = true,
                Message = "OK",
                DestinationId = loadingDestinationMaterial.Id,
                TotalOrderWeight = requestDestination.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == _loadingDestinationType.Id)
                                    .Select(x => x.TransportRequestDestinationMaterials.Where(y => !y.IsDeleted))
                                    .Select(x => x.Sum(y => y.OrderWeight)).Sum()
            });
        }
        

        /// <summary>
        /// Renders the sub-type tree below loadingTypeId into HTML and returns it in Message. For
        /// an unknown id, Message holds the localized not-found text and Success stays false.
        /// </summary>
        [HttpPost]
        public ActionResult GetSubLoadingTypes(int loadingTypeId)
        {
            bool success = false;
            string renderPartialViewToString = _localizationService.GetResource("Web.LoadingTypes.NotFound");

            var list = new List<LoadingTypeModel>();
            if (this._transportRequestDestinationService.GetLoadingTypeById(loadingTypeId) != null)
            {
                GetSubLoadingTypeModels(loadingTypeId, list);
                success = true;

                // The partial view comes from the transport order views. It receives the list of
                // direct children together with their nested subtrees.
                renderPartialViewToString = this.RenderPartialViewToString("~/Views/TransportOrder/_SubLoadingTypes.cshtml", list);
            }

            return Json(new
            {
                Success = success,
                Message = renderPartialViewToString
            });
        }

        /// <summary>
        /// Sums OrderWeight over live rows of live destinations of the first loading type. Example:
        /// two loading destinations holding 10 + 5 and 20 give 35. A missing or deleted request
        /// returns Success false with a weight of 0.
        /// </summary>
        [HttpPost]
        public ActionResult GetTotalLoadingMaterialWeight(int transportRequestId)
        {
            bool success = false;
            string message = _localizationService.GetResource("Web.TransportRequests.NotFound");

            decimal totalWeight = 0;

            var transportReqeust = this._transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportReqeust != null && !transportReqeust.IsDeleted)
            {
                var _loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isLoadingDestination: true)
                    .FirstOrDefault();

                //calculate total loading weight
                totalWeight = transportReqeust.TransportRequestDestinations.Where(x => !x.IsDeleted
                        && x.TransportRequestDestinationTypeId == _loadingType.Id)
                    .Select(x => x.TransportRequestDestinationMaterials.Where(y => !y.IsDeleted))
                    .Select(x => x.Select(y => y.OrderWeight).Sum())
                    .Sum();

                // On success the message is cleared to an empty string.
                success = true;
                message = "";
            }

            return Json(new
            {
                Success = success,
                Message = message,
                TotalWeight = totalWeight
            });
        }

        /// <summary>
        /// Creates unloading rows on the given destination, one for each selected loading row. The
        /// entity that GetProxiedEntity returns for the loading row is pointed at this destination,
        /// credited to the current user and linked back to the loading row's Id. It is then passed
        /// through GetProxiedEntity again and inserted.
        /// </summary>
        [HttpPost]
        public ActionResult InsertUnloadingTransportRequestDestinationMaterial(int transportRequestDestinationId, int[] destinationMaterialIds)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinationMaterials))
            {
                return Json(new { Success = false, Message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestDestinationMaterials") });
            }

            var requestDestination = this._transportRequestDestinationService.GetTransportRequestDestinationById(transportRequestDestinationId);
            if (requestDestination == null)
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound") });
            }

            //load the selected loading materials
            var loadingMaterials = this._transportRequestDestinationService.GetTransportRequestDestinationMaterialsByIds(destinationMaterialIds);            
            // No matching rows, or a null first entry, fails with the destination-not-found
            // message.
            if (loadingMaterials.FirstOrDefault() == null)
            {
                return Json(new { Success = false, Message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound") });
            }

            //for each loading material create an unloading one from it
            for (int i = 0; i < loadingMaterials.Count; i++)
            {
                var loadingMaterial = loadingMaterials[i];

                var unloadingMaterial = _ghTransportRequestDestinationMaterial.GetProxiedEntity(loadingMaterial);
                unloadingMaterial.TransportRequestDestinationId = transportRequestDestinationId;
                unloadingMaterial.AddedByUserId = _workContext.CurrentUser.Id;
                unloadingMaterial.LoadingTransportRequestDestinationMaterialId = loadingMaterial.Id;

                unloadingMaterial = _ghTransportRequestDestinationMaterial.GetProxiedEntity(unloadingMaterial);
                this._transportRequestDestinationService.InsertTransportRequestDestinationMaterial(unloadingMaterial);

                // One log entry is written per created row.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Unloading.Insert"),
                    unloadingMaterial.Material.MaterialDescription);
            }

            return Json(new
            {
                Success = true,
                Message = "OK"
            });
        }

        /// <summary>
        /// Returns select items for the destinations linked under this request destination's place
        /// through the parent service. Both the link and the linked destination must be live.
        /// </summary>
        [HttpPost]
        public ActionResult GetUnloadingDestinationsByTransportRequestDestination(int transportRequestDestinationId, string label)
        {
            bool success = false;
            string message = _localizationService.GetResource("Web.Common.Error");

            List<Models.Common.SelectListItemModel> list = new List<Models.Common.SelectListItemModel>();

            var _requestDestination = _transportRequestDestinationService.GetTransportRequestDestinationById(transportRequestDestinationId);
            // A missing or deleted request destination gives Success false and an empty Data list.
            if (_requestDestination == null || _requestDestination.IsDeleted)
            {
                message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound");
                return Json(new
                {
                    Success = success,
                    Message = message,
                    Data = list
                });
            }

            //fetch destination, but remove the source
            var unloadingDestinations = _transportDestinationParentService
                .Get(x => !x.IsDeleted && x.ParentTransportDestinationId == _requestDestination.TransportDestinationId)
                .Where(w => !w.TransportDestination.IsDeleted)
                .Select(x => x.TransportDestination)
                .ToList();

            // An optional label row with Id 0 goes first.
            if (!string.IsNullOrWhiteSpace(label))
            {
                unloadingDestinations.Insert(0, new Core.Domain.TransportDestinations.TransportDestination { DestinationName = label, Id = 0 });
            }

            // Real rows read as an optional location code, the name, and town / city, for example
            // "C7 - Depot (Town / City)". The label row shows only its text and is the only one
            // marked selected, since Selected tests for Id 0. Town and City must be loaded for
            // every real row.
            list = unloadingDestinations.Select(m => new Models.Common.SelectListItemModel
            {
                Id = m.Id > 0 ? m.Id.ToString() : string.Empty,
                Text = m.Id > 0 ? string.Format("{0}{1} ({2} / {3})",
                    !string.IsNullOrWhiteSpace(m.CustomerLocationCode) ? m.CustomerLocationCode + " - " : string.Empty,
                    m.DestinationName,
                    m.Town.TownName, m.City.CityName) : m.DestinationName,
                Selected = m.Id == 0,
            }).ToList();

            success = true;
            message = "OK";

            return Json(new
            {
                Success = success,
                Message = message,
                Data = list
            });
        }
        #endregion
    }
}
