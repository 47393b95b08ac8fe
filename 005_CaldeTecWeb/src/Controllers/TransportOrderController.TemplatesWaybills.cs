/*
 * Provides the JSON and grid endpoints for order templates, waybills, vehicle return kilometres
 * and standard expense types. Most actions load entities through the injected services, check
 * them, change them in memory, save through the matching service and report back as an anonymous
 * JSON object with a success flag and a localized message. GetTemplateInfo is the most involved:
 * it replaces a transport request's stops with copies of a template order's stops and needs two
 * saves to link unloading materials to their loading stop. The expense-type actions feed a Telerik
 * grid and check the ManageExpenseTypes permission before doing any work.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Models.TransportOrders;
using Telerik.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Core;
using CaldeTec.Services.Logging;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.TransportOrderWaybills;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        

        /// <summary>
        /// Copies the stops of the template order named templateName onto the request
        /// transportRequestId and returns the template's carrier and vehicle settings so the page
        /// can fill them in. The three id values stay 0 unless a template is found. The message is
        /// the request-not-found text when the request is missing and the template-not-found text
        /// when no template matches. It is empty when the copy succeeds.
        /// </summary>
        [HttpPost]
        public ActionResult GetTemplateInfo(int transportRequestId, string templateName)
        {
            // şablon içeriğini almadan önce, istekte bulunanın talebindeki bütün hedefleri siliyoruz
            if (transportRequestId > 0
                && _transportRequestService.GetTransportRequestById(transportRequestId) != null
                && _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, templateNameFullSearch: templateName).Any())
            {
                // The old stops are cleared only when the request exists and a template with this
                // name exists for the user's company, so a wrong template name leaves the request
                // as it was.
                var requestDestinations = _transportRequestDestinationService
                    .GetAllTransportRequestDestinations(transportRequestId).ToList();

                if (requestDestinations != null && requestDestinations.Count > 0)
                {
                    foreach (var item in requestDestinations)
                    {
                        // Materials are deleted before their stop, and only those not already
                        // marked deleted are passed to the service.
                        var materialList = item.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();
                        if (materialList != null && materialList.Count > 0)
                        {
                            foreach (var material in materialList)
                            {
                                _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(material);
                            }
                        }

                        _transportRequestDestinationService.DeleteTransportRequestDestination(item);
                    }
                }
            }


            var success = false;
            var message = _localizationService.GetResource("Web.TransportRequests.NotFound");

            // Nullable because they are later set from the template request's nullable vehicle
            // fields and sent back to the client as they are.
            int? carrierCompanyId = 0;
            int? transportVehicleTypeId = 0;
            int? transportVehicleBoxTypeId = 0;

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest != null)
            {
                // şablon adına göre şablon siparişini alıyoruz
                var transportOrder = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, templateNameFullSearch: templateName).FirstOrDefault();

                // şablon siparişinden alıyoruz
                if (transportOrder != null)
                {
                    // Stops are walked in ascending route sequence, so a stop with sequence 0 is
                    // added to the request before any later stop looks for it as the loading
                    // parent.
                    foreach (var destination in transportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).OrderBy(x => x.TransportationRouteSequence))
                    {
                        var newTransportRequestDestination = new TransportRequestDestination()
                        {
                            TransportRequestId = transportRequestId,
                            TransportDestinationId = destination.TransportDestinationId,
                            TransportRequestDestinationTypeId = destination.TransportRequestDestinationTypeId,
                            AddedByUserId = _workContext.CurrentUser.Id,
                            TransportationRouteSequence = destination.TransportationRouteSequence,
                            IsDeleted = destination.IsDeleted,
                        };

                        // Parent'ları (Sipariş Yükleme duraklarını) kaydederken, child'larının TransportRequestDestinationMaterial'ın LoadingTransportRequestDestinationMaterialId alanını boş göndermelerini sağlıyoruz
                        if (destination.TransportationRouteSequence != 0)
                        {
                            // Each material of an unloading stop is written twice: once under the
                            // loading stop (sequence 0) and once under the new unloading stop. The
                            // two copies share one new Guid as their SalesOrderNumber. For
                            // example, a template with stops 0, 1 and 2, where stop 1 carries
                            // materials A and B, gives two Guids, g1 and g2. The loading stop gets
                            // copies of A and B with g1 and g2, and the new stop 1 gets its own A
                            // and B copies with the same values.
                            var parent = transportRequest.TransportRequestDestinations
                                .First(a => a.TransportationRouteSequence == 0);
                            foreach (var material in destination.TransportRequestDestinationMaterials)
                            {
                                // A fresh Guid per material makes the SalesOrderNumber unique
                                // within this copy. The relinking pass below depends on that to
                                // pair each child with its parent.
                                var salesOrderNumber = Guid.NewGuid();
                                var parentMaterial = new TransportRequestDestinationMaterial()
                                {
                                    TransportRequestDestinationId = parent.Id,
                                    MaterialId = material.MaterialId,
                                    DeliveryNumber = material.DeliveryNumber,
                                    SalesOrderNumber = salesOrderNumber.ToString(),
                                    CustomerId = material.CustomerId,
                                    CustomerTransportDestinationId = material.CustomerTransportDestinationId,
                                    LoadingTypeId = material.LoadingTypeId,
                                    SubLoadingTypeId = material.SubLoadingTypeId,
                                    PalletCount = material.PalletCount,
                                    Height = material.Height,
                                    Width = material.Width,
                                    Length = material.Length,
                                    Volume = material.Volume,
                                    ContainerCount = material.ContainerCount,
                                    OrderWeight = material.OrderWeight,
                                    AddedByUserId = _workContext.CurrentUser.Id,
                                    RecordAddedDate = DateTime.Now,
                                    IsDeleted = material.IsDeleted,
                                    TransportTypeId = material.TransportTypeId,
                                    Description = material.Description,
                                    StandardPalletWeightKg = material.StandardPalletWeightKg,
                                    StandardPrice = material.StandardPrice,
                                    UnNumber = material.UnNumber,
                                    MaterialProductGroupId = material.MaterialProductGroupId
                                };
                                // The parent copy leaves
                                // LoadingTransportRequestDestinationMaterialId unset. Only the
                                // child copies point at a loading material.
                                parent.TransportRequestDestinationMaterials.Add(parentMaterial);

                                // The parent copy has not been saved yet at this point. The Id
                                // values written here are replaced after the first save, when the
                                // pass below matches by SalesOrderNumber.
                                var childMaterial = new TransportRequestDestinationMaterial()
                                {
                                    TransportRequestDestinationId = newTransportRequestDestination.Id,
                                    MaterialId = material.MaterialId,
                                    DeliveryNumber = material.DeliveryNumber,
                                    SalesOrderNumber = salesOrderNumber.ToString(),
                                    CustomerId = material.CustomerId,
                                    CustomerTransportDestinationId = material.CustomerTransportDestinationId,
                                    LoadingTypeId = material.LoadingTypeId,
                                    SubLoadingTypeId = material.SubLoadingTypeId,
                                    PalletCount = material.PalletCount,
                                    Height = material.Height,
                                    Width = material.Width,
                                    Length = material.Length,
                                    Volume = material.Volume,
                                    ContainerCount = material.ContainerCount,
                                    OrderWeight = material.OrderWeight,
                                    AddedByUserId = _workContext.CurrentUser.Id,
                                    RecordAddedDate = DateTime.Now,
                                    IsDeleted = material.IsDeleted,
                                    LoadingTransportRequestDestinationMaterialId = parentMaterial.Id,
                                    TransportTypeId = material.TransportTypeId,
                                    Description = material.Description,
                                    StandardPalletWeightKg = material.StandardPalletWeightKg,
                                    StandardPrice = material.StandardPrice,
                                    UnNumber = material.UnNumber,
                                    MaterialProductGroupId = material.MaterialProductGroupId
                                };
                                newTransportRequestDestination.TransportRequestDestinationMaterials
                                    .Add(childMaterial);
                            }
                        }

                        // Stops with sequence 0 are copied without materials, because their
                        // materials are built from the later stops' materials above.
                        transportRequest.TransportRequestDestinations.Add(newTransportRequestDestination);
                    }

                    // Araç tipiyle Araç kasa tipini şablon sipariş'ten çekiyoruz
                    transportRequest.TransportVehicleTypeId = transportVehicleTypeId = transportOrder.TransportRequest.TransportVehicleTypeId;
                    // The chained assignment both updates the request and keeps the values for the
                    // JSON response.
                    transportRequest.TransportVehicleBoxTypeId = transportVehicleBoxTypeId = transportOrder.TransportRequest.TransportVehicleBoxTypeId;

                    // This first save stores the new stops and materials so they can be reloaded
                    // with their stored Ids.
                    _transportRequestService.UpdateTransportRequest(transportRequest);

                    #region Yükleme durakları baba child ilişkilerini kur

                    // The request is reloaded so that the parent materials carry their saved Ids
                    // before the children are pointed at them.
                    transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
                    // Only the first non-deleted stop with sequence 0 is used as the loading
                    // parent for every unloading stop.
                    var parentDestination = transportRequest.TransportRequestDestinations
                        .First(a => a.TransportationRouteSequence == 0 && !a.IsDeleted);

                    // For each non-deleted material of an unloading stop, the loading-stop
                    // material with the same SalesOrderNumber is looked up, and its Id is written
                    // into the child's LoadingTransportRequestDestinationMaterialId. Children with
                    // no match keep their current value.
                    foreach (var destination in transportRequest.TransportRequestDestinations.Where(a => a.TransportationRouteSequence != 0 && !a.IsDeleted).OrderBy(a => a.TransportationRouteSequence))
                    {
                        foreach (var material in destination.TransportRequestDestinationMaterials.Where(a => !a.IsDeleted))
                        {
                            var _SalesOrderNumber = material.SalesOrderNumber;

                            if (parentDestination != null)
                            {
                                var childTransportMaterial =
                                    parentDestination.TransportRequestDestinationMaterials.FirstOrDefault(a => a.SalesOrderNumber == _SalesOrderNumber && !a.IsDeleted);
                                if (childTransportMaterial != null)
                                {
                                    // update material
                                    destination.TransportRequestDestinationMaterials.First(a => !a.IsDeleted && a.SalesOrderNumber == _SalesOrderNumber)
                                        .LoadingTransportRequestDestinationMaterialId = childTransportMaterial.Id;
                                }
                            }
                        }
                    }

                    // save
                    _transportRequestService.UpdateTransportRequest(transportRequest);

                    #endregion

                    // Taken from the template order itself, not from its request, unlike the two
                    // vehicle values above.
                    carrierCompanyId = transportOrder.CarrierCompanyId;

                    success = true;
                    message = String.Empty;
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportOrders.Templates.NotFound");
                }
            }

            return Json(new { success, message, carrierCompanyId, transportVehicleTypeId, transportVehicleBoxTypeId });
        }


        /// <summary>
        /// Removes a template by clearing TemplateName on every company order that the template
        /// search returns. The orders themselves are kept. The activity log is written once per
        /// call, with the template name as its argument, and only when at least one order matched.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteTransportOrderTemplate(string templateName)
        {
            var success = false;
            var message = _localizationService.GetResource("Web.TransportOrders.Templates.NotFound");

            var templateTransportOrders = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, templateNameFullSearch: templateName);
            var templateTransportOrder = templateTransportOrders.FirstOrDefault();
            if (templateTransportOrder != null)
            {
                // TransportOrder üzerindeki TemplateName alanını sıfırlıyoruz
                foreach (var order in templateTransportOrders)
                {
                    order.TemplateName = null;
                    _transportOrderService.UpdateTransportOrder(order);
                }

                #region Log activity

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderTemplateDelete.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.TransportOrderTemplate.Delete"), templateName);

                #endregion

                success = true;
                message = String.Empty;
            }
            return Json(new { success, message });
        }


        /// <summary>
        /// Closes the kilometre record of an order. Steps run in a fixed order: store the ASF
        /// number as ServiceCode, check and save the waybill's return kilometres, then set the
        /// vehicle's odometer. Each save happens before the next check, so a failure at a later
        /// step leaves the earlier saves in place. Any failure returns success false with a
        /// localized message.
        /// </summary>
        [HttpPost]
        public ActionResult SaveTransportVehicleReturnKM(int transportOrderId, int transportVehicleReturnKM, string asfNumber)
        {
            var success = false;
            string message;
            var entity = _transportOrderService.GetTransportOrderById(transportOrderId);
            if (entity == null)
            {
                message = _localizationService.GetResource("Web.TransportOrders.Errors.TransportOrderNotFound");
                return Json(new { success, message });
            }

            // A blank or whitespace ASF number skips this step, and the existing ServiceCode is
            // left unchanged.
            if (!string.IsNullOrWhiteSpace(asfNumber))
            {
                try
                {
                    entity.ServiceCode = asfNumber;
                    entity.RecordUpdateDate = DateTime.Now;
                    entity.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _transportOrderService.UpdateTransportOrder(entity);
                }
                catch (Exception)
                {
                    message = _localizationService.GetResource("web.common.error");
                    return Json(new { success, message });
                }
            }

            // Only a waybill that is not deleted, belongs to a non-deleted order and uses a
            // non-deleted order vehicle is used. The first such waybill is taken.
            var waybillEntity = entity.TransportOrderWaybills.FirstOrDefault(x => !x.IsDeleted && !x.TransportOrder.IsDeleted && !x.TransportOrderVehicle.IsDeleted);
            if (waybillEntity == null)
            {
                message = _localizationService.GetResource("Web.TransportOrderWaybill.Errors.TransportOrderWaybillNotFound");
                return Json(new { success, message });
            }

            if (waybillEntity.VehicleLeaveKM == null)
            {
                message = _localizationService.GetResource("Web.TransportOrderWaybill.Errors.VehicleLeaveKMCannotBeNullToCloseOrder");
                return Json(new { success, message });
            }

            // Return kilometres must be strictly greater than leave kilometres. For example, with
            // a leave value of 1200, a return of 1200 is rejected and a return of 1250 is saved.
            if (waybillEntity.VehicleLeaveKM >= transportVehicleReturnKM)
            {
                message = _localizationService.GetResource("Web.TransportOrders.Errors.VehicleReturnKMMustBeGreaterThanVehicleLeaveKM");
                return Json(new { success, message });
            }

            try
            {
                waybillEntity.VehicleReturnKM = transportVehicleReturnKM;
                waybillEntity.UpdatedOn = DateTime.Now;
                waybillEntity.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _transportOrderWaybillService.UpdateTransportOrderWaybill(waybillEntity);
            }
            catch (Exception)
            {
                message = _localizationService.GetResource("web.common.error");
                return Json(new { success, message });
            }

            // The vehicle is reached through the waybill's order vehicle. Its VehicleKm is
            // overwritten with the return value and is not added to.
            var vehicleEntity = waybillEntity.TransportOrderVehicle.TransportVehicle;
            if (vehicleEntity == null)
            {
                message = _localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound");
                return Json(new { success, message });
            }

            try
            {
                vehicleEntity.VehicleKm = transportVehicleReturnKM;
                vehicleEntity.RecordUpdateDate = DateTime.Now;
                _transportVehicleService.UpdateTransportVehicle(vehicleEntity);
            }
            catch (Exception)
            {
                message = _localizationService.GetResource("web.common.error");
                return Json(new { success, message });
            }

            message = _localizationService.GetResource("Web.TransportOrderWaybill.Success.VehicleReturnKMSaveSuccessfully");
            success = true;

            return Json(new { success, message });
        }

        /// <summary>
        /// success is false only when the order exists and the service reports at least one older
        /// order compared with it. A missing order or a count of 0 both return success true with an
        /// empty message.
        /// </summary>
        [HttpPost]
        public ActionResult CheckOldTransportOrdersCountFromSmallThanThisOrderDate(int transportOrderId)
        {
            var success = false;
            string message;
            var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);
            if (transportOrder != null && _transportOrderService.CheckOldTransportOrdersCountFromSmallThanThisOrderDate(transportOrder) > 0)
            {
                message = _localizationService.GetResource("Web.Old.TransportOrders.Have.Errors");
                return Json(new { success, message });
            }
            message = "";
            success = true;

            return Json(new { success, message });
        }

        /// <summary>
        /// Checks whether a waybill number is free before use. The number the user typed is
        /// prefixed with the WaybillSeries of the order's first non-deleted loading stop. For
        /// example, series "AB" and number "123" give "AB123". Only waybills on orders dated in the
        /// same calendar year as this order count as taken, along with the other filters below.
        /// Returns success true with message "OK" when no such waybill is found.
        /// </summary>
        public ActionResult GetWaybillByNumber(int transportOrderId, string waybillNumber)
        {
            var _transportOrderEntity = _transportOrderService
                    .Get(x => x.Id == transportOrderId)
                    .FirstOrDefault();
            if (_transportOrderEntity == null)
            {
                return Json(new { success = false, message = _localizationService.GetResource("Web.TransportOrders.Errors.TransportOrderNotFound") }, JsonRequestBehavior.AllowGet);
            }

            // The stop list is materialized with ToList before the loading-stop filter, so
            // IsLoadingDestination is read on the loaded objects and is not part of the query.
            var _transportRequestEntity = _transportOrderEntity
                .TransportRequest
                .TransportRequestDestinations
                .Where(x => !x.IsDeleted)
                .ToList()
                .Where(x => x.TransportDestination.IsLoadingDestination)// yükleme duraklarını kontrol ediyoruz
                .FirstOrDefault()
                .TransportDestination;

            // sadece seçtiği destinasyonun series'nini main servisten alıyoruz
            var _waybillNumber = _transportRequestEntity.WaybillSeries + waybillNumber;

            // The stored number is upper-cased before it is compared with the combined series and
            // number, which is compared as built. Waybills whose order vehicle is deleted are
            // ignored.
            var _transportOrderWaybillEntity = _transportOrderWaybillService
                .Get(x => !x.IsDeleted &&
                   x.WaybillNumber.ToUpper() == _waybillNumber // non-case sensitive
                   && x.TransportOrder.TransportOrderDate.Year == _transportOrderEntity.TransportOrderDate.Year //(Numara 1 den bu yana tüm iş emirleri içerisinden sorulacak. Sadece bu yıla ait iş emirlerindeki irsaliyeler kontrol edilecek. (Önceki/evvelki yıllara ait irsaliye kontrolü yapılmayacaktır.))
                   && x.TransportOrderVehicle.IsDeleted == false)
                .FirstOrDefault();
            if (_transportOrderWaybillEntity != null)
            {
                return Json(new { success = false, message = _localizationService.GetResource("Web.TransportOrderWaybill.Errors.WaybillNumberAlreadyInUse") }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { success = true, message = "OK" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the number of the order's first non-deleted waybill in the message field. A
        /// missing order, no live waybill, or an empty stored number all give success false with an
        /// empty message.
        /// </summary>
        public ActionResult GetWaybillByNumberByTransportOrderId(int transportOrderId)
        {
            var _transportOrderEntity = _transportOrderService.GetTransportOrderById
                   (transportOrderId);

            if (_transportOrderEntity == null)
            {
                return Json(new { success = false, message = "" }, JsonRequestBehavior.AllowGet);
            }

            string waybillNumber = "";
            try
            {
                // First throws when no live waybill exists. The catch turns that into an empty
                // string, so the check below treats it the same as a missing number.
                waybillNumber = _transportOrderEntity.TransportOrderWaybills.First(x => !x.IsDeleted).WaybillNumber;
            }
            catch
            {
                waybillNumber = "";
            }

            if (waybillNumber == "")
            {
                return Json(new { success = false, message = "" }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { success = true, message = waybillNumber }, JsonRequestBehavior.AllowGet);
        }

        #region Standard Expense Type

        /// <summary>
        /// Shows the standard expense page after the permission check. The list model is filled by
        /// the model factory before the view is rendered.
        /// </summary>
        public ActionResult StandartExpense()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                return AccessDeniedView();
            }

            var model = new TransportOrderStandartExpenseListModel();
            _transportOrderModelFactory.PrepareTransportOrderStandartExpenseModel(model);

            return View(model);
        }

        /// <summary>
        /// Serves one page of standard expenses to the Telerik grid. The model's Search fields are
        /// used as filters, and a null model means no filters.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStandartExpenseList(GridCommand command, TransportOrderStandartExpenseListModel model)
        {
            // Unlike the page action, which returns an access-denied view, this grid call throws
            // when the permission is missing.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                throw new UnauthorizedAccessException("ManageExpenseTypes");
            }

            if (model == null)
            {
                model = new TransportOrderStandartExpenseListModel();
            }

            // The grid's Page is 1-based and the service's pageIndex is 0-based. For example, grid
            // page 3 with a page size of 10 asks for index 2.
            var data = _transportOrderStandartExpenseService.GetAllTransportOrderStandartExpenses(
                parentTransportDestinationId: model.SearchParentTransportDestinationId,
                transportDestinationId: model.SearchTransportDestinationId,
                transportVehicleTypeId: model.SearchTransportVehicleTypeId,
                validityDate: model.SearchValidityStartDate,
                pageIndex: command.Page - 1, pageSize: command.PageSize, expenseType: model.SearchExpenseTypeId);

            // Total comes from the paged result's TotalCount, so the grid can show page counts for
            // all matching rows and not only this page.
            var gridModel = new GridModel<TransportOrderStandartExpenseModel>
            {
                Data = data.Select(x => x.ToModel<TransportOrderStandartExpense, TransportOrderStandartExpenseModel>()),
                Total = data.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Deletes one standard expense by id and then returns the refreshed grid page. It reuses
        /// the same grid command and filter model, so the user stays on the same page and filters.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderStandartExpenseDelete(GridCommand command, int id, TransportOrderStandartExpenseListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                throw new UnauthorizedAccessException("ManageExpenseTypes");
            }

            var item = _transportOrderStandartExpenseService.GetTransportOrderStandartExpenseById(id);
            if (item == null)
            {
                // A missing id throws, so the grid call fails without returning data and nothing
                // is deleted.
                throw new ArgumentException(_localizationService.GetResource("Web.ExpenseTypes.IdNotFound"));
            }

            _transportOrderStandartExpenseService.DeleteTransportOrderStandartExpense(item);

            // The success notification is queued before the list is rebuilt, so it comes back with
            // the refreshed grid response.
            this.SuccessNotification(_localizationService.GetResource("Web.ExpenseType.Delete.Success"), true);

            return TransportOrderStandartExpenseList(command, listModel);
        }

        #endregion
    }
}
