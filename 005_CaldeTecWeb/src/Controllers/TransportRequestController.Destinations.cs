/*
 * Serves the grid of places attached to one transport request, as Telerik grid actions that list,
 * insert, update and delete them. Every action first checks the same destination-management
 * permission and ends by returning the list action, so the grid always gets back a fresh page as
 * JSON. Update and delete share one cascade. It removes unloading-type places together with their
 * undeleted goods lines, then lowers the transport order's TotalWeight by those lines'
 * OrderWeight, never below zero. The list action and the delete action call each other, so
 * duplicate unloading places on the loaded page are removed one per call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Dynamic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Vehicles;
using Telerik.Web.Mvc;
using CaldeTec.Web.Models.Common;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Services.Vendors;
using CaldeTec.Core.Infrastructure;
using System.Transactions;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Services.Payments;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController
    {
        #region 登记单目的地（卸货地）
        /// <summary>
        /// Returns one grid page of the request's places. Before building it, it may hand control
        /// to the delete action if an unloading-type place is repeated.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationList(GridCommand command, int transportRequestId, decimal? totalOrderWeight = null)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinations))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestDestinations));

            // The grid's Page is 1-based and the service takes a 0-based index, so page 1 loads
            // index 0.
            var transportRequestDestinations = _transportRequestDestinationService.GetAllTransportRequestDestinations(transportRequestId,pageIndex: command.Page - 1, pageSize: command.PageSize);
            var transportRequestDestinationTypes = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes().ToList();
            // The cleanup below compares against this type's Id. It assumes one destination type
            // is flagged as unloading.
            var _unloadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);
            var list = transportRequestDestinations.ToList();
            if (list != null && list.Count > 0)
            {
                // Cleanup runs only if an undeleted unloading-type place appears more than once.
                // When it runs, it goes through every undeleted unloading-type place whose
                // destination appears more than once. Duplicates are seen only within the page
                // loaded above.
                if (list.Where(a=>!a.IsDeleted && a.TransportRequestDestinationTypeId == _unloadingDestinationType.Id).GroupBy(a => a.TransportDestinationId)
                    .Select(a => new { a.Key, count = a.Count() }).Any(a => a.count > 1))
                {
                    // Groups the undeleted unloading places on this page by destination and keeps
                    // only groups with two or more entries.
                    foreach (var _transportDestination in list.Where(a=>!a.IsDeleted && a.TransportRequestDestinationTypeId == _unloadingDestinationType.Id).GroupBy(a => a.TransportDestinationId)
                                 .Select(a => new { a.Key, count = a.Count() }).Where(a => a.count > 1).ToList())
                    {
                        // Marks the first place of a group as the one to keep. Only later places
                        // in the same group are passed to delete.
                        bool status = true;
                        foreach (var duplicateDestination in list
                                     .Where(a => !a.IsDeleted && a.TransportRequestDestinationTypeId == _unloadingDestinationType.Id && a.TransportDestinationId == _transportDestination.Key).ToList())
                        {
                            if (status)
                            {
                                status = false;
                            }
                            else
                            {
                                // The return ends this call at the first extra copy. Delete then
                                // calls this action again, so one duplicate goes per pass until
                                // the page has none. For example, three copies of one destination
                                // take two further passes.
                                return TransportRequestDestinationDelete(command, duplicateDestination.Id, duplicateDestination.TransportRequestId);
                            }
                        }
                    }
                }
            }

            // Each row is mapped from its entity, and the city comes from the linked
            // TransportDestination. Total is the unpaged count so the grid can show its pager.
            // TotalOrderWeight only echoes the caller's value, so a null becomes 0.
            var gridModel = new GridModel<TransportRequestDestinationModel>
            {
                Data = transportRequestDestinations.Select(x =>
                 {
                     var model = x.ToModel<TransportRequestDestinationModel>();
                     model.TransportDestinationCityId = x.TransportDestination.CityId;
                     return model;
                 }),
                Total = transportRequestDestinations.TotalCount,
                Aggregates = new { TotalOrderWeight = totalOrderWeight ?? 0},
            };
            
            return Json(gridModel);
        }

        /// <summary>
        /// Adds a place unless the request already has a place with the same destination. Either
        /// way it returns the refreshed grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationInsert(GridCommand command, TransportRequestDestinationModel model, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinations))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestDestinations));
            
            //kamyonun gideceği yerler
            var transportRequests = _transportRequestDestinationService.GetAllTransportRequestDestinations(transportRequestId,model.TransportDestinationId);
            // A match from the service blocks the insert and only raises an error notification. No
            // exception is thrown.
            if (transportRequests.Any())
            {
                //liste üzerinde aynı lokasyonu iki defa ekleyemezsiniz
                ErrorNotification(_localizationService.GetResource("web.this.location.already.on.list"),true);
            }
            else
            {
                // AddedByUserId is set from the signed-in user, not taken from the posted model.
                var transportRequest = model.ToEntity<TransportRequestDestination>();
                transportRequest.AddedByUserId = _workContext.CurrentUser.Id;
                // The object returned here is the one inserted. Its TransportDestination is read
                // right after for the activity log text.
                transportRequest = _ghTransportRequestDestination.GetProxiedEntity(transportRequest);
                _transportRequestDestinationService.InsertTransportRequestDestination(transportRequest);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Insert"), transportRequest.TransportDestination.DestinationName);
                SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Insert"), true);
            }

            // The list is called without a weight, so the grid's TotalOrderWeight aggregate comes
            // back as 0 after an insert.
            return TransportRequestDestinationList(command, transportRequestId);
        }

        /// <summary>
        /// Saves the edited place. If an unloading place moves to a different destination, every
        /// unloading place on the request is cleared along with its goods lines and their weight.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationUpdate(GridCommand command, TransportRequestDestinationModel model, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinations))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestDestinations));
            // 0 stands for no earlier destination. The cascade below only runs when a real earlier
            // destination existed.
            int oldTransportDestinationId = 0;
            var transportRequestDestination = _transportRequestDestinationService.GetTransportRequestDestinationById(model.Id);
            if (transportRequestDestination == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.destination.found.with.id"));

            // An empty destination is refused with a notification before anything is saved.
            if (model.TransportDestinationId == 0)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Storage.ShouldEnter"), true);
                return TransportRequestDestinationList(command, transportRequestId);
            }

            // The old destination is captured before ToEntity copies the model onto the entity,
            // because the copy overwrites TransportDestinationId.
            oldTransportDestinationId = transportRequestDestination.TransportDestinationId;

            transportRequestDestination = model.ToEntity(transportRequestDestination);

            // The save happens before the cascade. If the cascade throws later, this update may
            // already be stored.
            _transportRequestDestinationService.UpdateTransportRequestDestination(transportRequestDestination);

            var transportRequestDestinationTypes = _transportRequestDestinationService
                .GetAllTransportRequestDestinationTypes().ToList();


            var _unloadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);
            if (_unloadingDestinationType != null)
            {
                if (model.TransportRequestDestinationTypeId == _unloadingDestinationType.Id)
                {
                    // The cascade runs only for an actual change of destination. Re-saving the
                    // same destination, or a first value after 0, leaves the lines alone.
                    if (oldTransportDestinationId > 0 && oldTransportDestinationId != model.TransportDestinationId)
                    {
                        var transportOrder = _transportOrderService.GetTransportOrderByTransportRequestId(transportRequestId);
                        decimal deductionFromTotalWeight = decimal.Zero;
                        var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
                        _unloadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);

                        if (transportRequest == null)
                            throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.destination.found.with.id"));

                        // This takes every place on the request with the unloading type, with no
                        // IsDeleted filter. It can include the place just updated.
                        var unloadingDestinations = transportRequest.TransportRequestDestinations.Where(x => x.TransportRequestDestinationTypeId == _unloadingDestinationType.Id);
                        foreach (var unloadingDestinationType in unloadingDestinations)
                        {
                            var transportRequestDestinationMaterials = unloadingDestinationType.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();

                            foreach (var transportRequestDestinationMaterial in transportRequestDestinationMaterials)
                            {
                                // Only undeleted lines are summed and deleted. For example, lines
                                // of 10 and 5 give a deduction of 15.
                                deductionFromTotalWeight += transportRequestDestinationMaterial.OrderWeight;
                            }
                            DeleteTransportRequestDestinationMaterials(unloadingDestinationType, transportRequestDestinationMaterials);
                            _transportRequestDestinationService.DeleteTransportRequestDestination(unloadingDestinationType, false);
                        }
                        // The order weight is only adjusted when an order exists and its total is
                        // above zero.
                        if (transportOrder != null && transportOrder.TotalWeight > decimal.Zero)
                        {
                            transportOrder.TotalWeight -= deductionFromTotalWeight;
                            // The result is clamped at zero. A total of 30 minus 12 gives 18,
                            // while 30 minus 40 gives -10, which becomes 0.
                            transportOrder.TotalWeight = transportOrder.TotalWeight < decimal.Zero ? decimal.Zero : transportOrder.TotalWeight;
                            _transportOrderService.UpdateTransportOrder(transportOrder);
                        }
                    }
                }
            }
            // The log text reads the destination name through the navigation property of the
            // updated entity.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Update"), transportRequestDestination.TransportDestination.DestinationName);
            SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Update"), true);

            return TransportRequestDestinationList(command, transportRequestId);
        }

        /// <summary>
        /// Removes one place. A loading place takes all unloading places of the request with it,
        /// while any other place takes its own lines and the unloading lines that share their sales
        /// orders.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestDestinationDelete(GridCommand command, int id, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinations))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestDestinations));

            var transportRequestDestination = _transportRequestDestinationService.GetTransportRequestDestinationById(id);
            if (transportRequestDestination == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.destination.found.with.id"));
            var transportRequestDestinationTypes = _transportRequestDestinationService
               .GetAllTransportRequestDestinationTypes().ToList();
            var transportOrder = _transportOrderService.GetTransportOrderByTransportRequestId(transportRequestId);
            decimal deductionFromTotalWeight = decimal.Zero;
            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            // Every place is handled by the else branch when no type is flagged as loading, or
            // when this place is not of the loading type.
            var _loadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsLoadingDestination);
            if (_loadingDestinationType != null && transportRequestDestination.TransportRequestDestinationTypeId == _loadingDestinationType.Id)
            {
                var _unloadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);
                // A loading place is kept once the order's status reports a vehicle as assigned.
                // The action then only shows a warning and the current grid.
                if (transportOrder != null)
                {
                    if (transportOrder.TransportOrderStatus.IsVehicleAssigned)
                    {
                        ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Delete.Warning.Vehicle.Assigned"), true);
                        return TransportRequestDestinationList(command, transportRequestId);
                    }
                }
                if (transportRequest == null)
                    throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.destination.found.with.id"));
                // This is the same cascade as in update: each unloading place's undeleted lines
                // are summed and deleted, and then the place itself.
                var unloadingDestinations = transportRequest.TransportRequestDestinations.Where(x => x.TransportRequestDestinationTypeId == _unloadingDestinationType.Id);
                foreach (var unloadingDestinationType in unloadingDestinations)
                {
                    var transportRequestDestinationMaterials = unloadingDestinationType.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();
                    foreach (var transportRequestDestinationMaterial in transportRequestDestinationMaterials)
                    {
                        deductionFromTotalWeight += transportRequestDestinationMaterial.OrderWeight;
                    }
                    DeleteTransportRequestDestinationMaterials(unloadingDestinationType, transportRequestDestinationMaterials);
                    _transportRequestDestinationService.DeleteTransportRequestDestination(unloadingDestinationType, false);
                }
                if (transportOrder != null && transportOrder.TotalWeight > decimal.Zero)
                {
                    transportOrder.TotalWeight -= deductionFromTotalWeight;
                    transportOrder.TotalWeight = transportOrder.TotalWeight < decimal.Zero ? decimal.Zero : transportOrder.TotalWeight;
                    _transportOrderService.UpdateTransportOrder(transportOrder);
                }
                // The loading place is deleted after its unloading places and after the order
                // weight has been lowered.
                _transportRequestDestinationService.DeleteTransportRequestDestination(transportRequestDestination, false);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Delete"),
                    transportRequestDestination.TransportDestination.DestinationName);
                SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Delete"), true);
                return TransportRequestDestinationList(command, transportRequestId);
            }
            else
            {
                
                // Sales order numbers of this place's undeleted lines select which linked lines
                // elsewhere on the same request are also removed.
                var transportRequestDestinationMaterials = transportRequestDestination.TransportRequestDestinationMaterials.Where(x=>!x.IsDeleted).ToList();
                var salesOrderNumbers = transportRequestDestinationMaterials.Select(x => x.SalesOrderNumber).ToList();
                
                // This also gathers undeleted goods lines on other places of this request that
                // point back to a loading line and share a sales order number with this place's
                // lines. Removing an unloading place this way also removes the lines tied to the
                // same sales orders.
                var transportRequestDestinationMaterials2 = _transportRequestDestinationService.GetTransportRequestDestinationMaterials(x => !x.IsDeleted && x.LoadingTransportRequestDestinationMaterialId != null && salesOrderNumbers.Contains(x.SalesOrderNumber) && x.TransportRequestDestination.TransportRequestId == transportRequestDestination.TransportRequestId);
                transportRequestDestinationMaterials.AddRange(transportRequestDestinationMaterials2);
                // Distinct drops a line fetched by both queries, so its weight is not counted
                // twice.
                transportRequestDestinationMaterials = transportRequestDestinationMaterials.Distinct().ToList();
                if (transportRequestDestinationMaterials.Count>0)
                {
                    foreach (var transportRequestDestinationMaterial in transportRequestDestinationMaterials)
                    {
                        // Only lines linked to a loading line add to the deduction. For example, a
                        // linked line of 5 here, an unlinked line of 3 here and a linked line of 4
                        // elsewhere give 9.
                        if (transportRequestDestinationMaterial.LoadingTransportRequestDestinationMaterialId != null) 
                        {
                            deductionFromTotalWeight += transportRequestDestinationMaterial.OrderWeight;
                        };
                    }
                    // The lines collected from other places are also passed here, together with
                    // this place.
                    DeleteTransportRequestDestinationMaterials(transportRequestDestination, transportRequestDestinationMaterials);
                    if (transportOrder != null && transportOrder.TotalWeight > decimal.Zero)
                    {
                        transportOrder.TotalWeight -= deductionFromTotalWeight;
                        transportOrder.TotalWeight = transportOrder.TotalWeight < decimal.Zero ? decimal.Zero : transportOrder.TotalWeight;
                        _transportOrderService.UpdateTransportOrder(transportOrder);
                    }
                }
                // The place is deleted even when it had no lines. In that case the order weight is
                // left as it was.
                _transportRequestDestinationService.DeleteTransportRequestDestination(transportRequestDestination, false);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Delete"),
                    transportRequestDestination.TransportDestination.DestinationName);
                SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Destinations.Delete"), true);
                // This call lets the list run its duplicate check again, which continues any
                // cleanup that started this delete.
                return TransportRequestDestinationList(command, transportRequestId);
            }
        }
        #endregion
    }
}
