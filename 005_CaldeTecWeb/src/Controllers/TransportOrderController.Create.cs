/*
 * Handles the web flow for creating a transport order on top of a temporary transport request,
 * plus a jump from the order list to one order by its number. A GET first makes sure a temporary
 * request owned by the user's company exists and shows the create form for it. The POST reloads
 * that request and checks its destinations, weights, template name, rate cards, company and date
 * window, returning the form at the first failure. On success it makes the request permanent,
 * inserts the order with a transfer type taken from the chosen rate card, optionally assigns an
 * owned vehicle, and logs the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Seo;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.UETDS;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Data;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories;
using Newtonsoft.Json;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        /// <summary>
        /// Shares the MyList URL and runs only when the "go-to-my-order-by-number" button posts the
        /// list form. It looks the order up by the typed number and opens its Detail page only when
        /// the order's contractor company is the current user's company. An unknown number or
        /// another company's order sends the user to the home page instead.
        /// </summary>
        [HttpPost]
        [ActionName("MyList")]
        [FormValueRequired("go-to-my-order-by-number")]
        public ActionResult GoToMyOrder(TransportOrderListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersOpened))
                return AccessDeniedView();
            var backContractorOrder = _transportOrderService.GetTransportOrderByNumber(model.SearchTransportOrderNumber);
            if (backContractorOrder == null ||
                backContractorOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");
            return RedirectToAction("Detail", new { id = backContractorOrder.Id });
        }

        /// <summary>
        /// Entry point for a fresh order. It always creates a new temporary request and redirects
        /// to the GET Create with that request's id, so the form URL carries the id.
        /// </summary>
        public ActionResult CreateTemporary()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateTransportOrder))
                return AccessDeniedView();
            var requestId = CreateTransportRequest();
            return RedirectToAction("Create", new { id = requestId });
        }

        /// <summary>
        /// Builds an instant, non-public, carriers-only request for the current user and company,
        /// marked IsTemporary so that Create accepts it. It returns the Id that the insert assigns.
        /// The caller must be logged in with a company, because CompanyId.Value is read.
        /// </summary>
        private int CreateTransportRequest()
        {
            // Takes the first status returned with showActive false as the starting status of
            // every new temporary request.
            var status = _transportRequestService.GetAllTransportRequestStatus(showActive: false).FirstOrDefault();
            var request = new TransportRequest
            {
                CompanyId = _workContext.CurrentUser.CompanyId.Value,
                UserId = _workContext.CurrentUser.Id,
                TransportRequestType = TransportRequestType.Instant,
                TransportRequestStatusId = status.Id,
                TransportRequestCreateDate = DateTime.Now,
                IsTemporary = true,
                IsDeleted = false,
                IsPublic = false,
                HideCompanyName = false,
                TransportRequestBiddingType = TransportRequestBiddingType.OnlyCarriers
            };
            _transportRequestService.InsertTransportRequest(request);
            return request.Id;
        }

        /// <summary>
        /// Without an id, a request is created in place and no redirect happens. A missing or
        /// already permanent request restarts the flow through CreateTemporary. A request from
        /// another company leads to the home page.
        /// </summary>
        public ActionResult Create(int? id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateTransportOrder))
                return AccessDeniedView();

            if (!id.HasValue)
                id = CreateTransportRequest();

            var transportRequest = _transportRequestService.GetTransportRequestById(id.Value);

            if (transportRequest == null || !transportRequest.IsTemporary)
                return RedirectToAction("CreateTemporary");

            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // The request model is marked editable and temporary so the form lets the user keep
            // changing the request's destinations and materials.
            var requestModel = transportRequest.ToModel<TransportRequestModel>();
            requestModel.IsEditable = true;
            requestModel.IsTemporary = true;
            var model = new TransportOrderModel
            {
                TransportRequestId = transportRequest.Id,
                TransportRequestModel = requestModel
            };

            if (_workContext.CurrentUser.CompanyId.HasValue)
                model.CarrierCompanyId = _workContext.CurrentUser.CompanyId;

            // When the request's vehicle type id equals 2, the new vehicle row starts with
            // HasTrailer already set.
            if (model.TransportRequestModel.TransportVehicleTypeId == 2)
                model.NewTransportOrderVehicleModel.HasTrailer = true;

            _transportOrderModelFactory.LoadTransportOrderCreateModel(model);
            return View(model);
        }

        /// <summary>
        /// Runs for both submit buttons. saveAssign is true only when "save-assign" was pressed,
        /// and that choice decides the redirect at the end. Request validation is switched off, so
        /// posted fields may contain markup.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save", "save-assign")]
        [ParameterBasedOnFormName("save-assign", "saveAssign")]
        [ValidateInput(false)]
        public ActionResult Create(TransportOrderModel model, bool saveAssign)
        {
            // Times the whole action. The elapsed time is logged only on the two successful exits,
            // never on validation failures.
            Stopwatch stopWatch = new Stopwatch();

            stopWatch.Start();

            if (!_permissionService.Authorize(StandardPermissionProvider.CreateTransportOrder))
                return AccessDeniedView();

            // The request is read again from storage, not trusted from the form, and it must still
            // be temporary. A request that is already permanent means this order was already
            // saved, so the user is sent home with a not-found notice.
            var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
            if (transportRequest == null || !transportRequest.IsTemporary)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToRoute("HomePage");
            }

            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // Copies the stored id, company and status onto the posted model, so the ToEntity
            // mapping at save time writes back these values rather than whatever was posted.
            model.TransportRequestModel.Id = transportRequest.Id;
            model.TransportRequestModel.CompanyId = transportRequest.CompanyId;
            model.TransportRequestModel.TransportRequestStatusId = transportRequest.TransportRequestStatusId;
            // This is a deferred query over the request's non-deleted destinations. Every Count()
            // below runs it again.
            var destinations =
                transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted);

            #region Check TransportRequestDestinations

            // Each failure adds a model-level error, refills the lists through
            // PrepareTransportOrderModel and shows the form again. Checking stops at the first
            // rule that fails.
            if (destinations.Count() <= 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.NoDestinations"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            // The enum values are cast to int so they can be compared with the destinations'
            // integer type ids.
            var loadingDestTypeId = (int)TransportRequestDestinationTypeNames.LOADING;
            var unloadingDestTypeId = (int)TransportRequestDestinationTypeNames.UNLOADING;

            var loadingDestinations = destinations.Where(x => x.TransportRequestDestinationTypeId == loadingDestTypeId);
            var unloadingDestinations =
                destinations.Where(x => x.TransportRequestDestinationTypeId == unloadingDestTypeId);

            if (loadingDestinations.Count() <= 0)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.NoDestinations.Loading"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            // Exactly one loading destination is required. Later steps use First() of this set as
            // the origin for rate card lookups.
            if (loadingDestinations.Count() > 1)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.Destinations.Loading.Second.Warning"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            if (unloadingDestinations.Count() <= 0)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.NoDestinations.Unloading"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            #endregion

            #region Other Validations

            // The template name must be new for the user's company. Any existing order of that
            // contractor found by a full-name search blocks saving.
            if (model.IsTemplateSavingOn && !string.IsNullOrWhiteSpace(model.TemplateName))
            {
                if (_transportOrderService.GetAllTransportOrders(
                        contractorCompanyId: _workContext.CurrentUser.CompanyId,
                        templateNameFullSearch: model.TemplateName).FirstOrDefault() != null)
                {
                    ModelState.AddModelError("",
                        _localizationService.GetResource("Web.TransportOrders.TemplateName.Exists"));
                    PrepareTransportOrderModel(model, transportRequest);
                    return View(model);
                }
            }

            // The capacity of the largest vehicle type is the ceiling for the cargo. For example,
            // types of 10, 25 and 40 tons give 40. If no type is returned, the value falls back to
            // 0 and the order is refused.
            var maxTonnage = _transportVehicleTypeService.GetAllTransportVehicleTypes(null, null, null, false, true)
                .OrderByDescending(x => x.CapacityWeightTon).FirstOrDefault()?.CapacityWeightTon ?? 0;

            if (maxTonnage <= 0)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportVehicleType.Errors.VehiclesMaxTonnageNotFound"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            // Adds up OrderWeight of all non-deleted materials on non-deleted loading
            // destinations. For example, one loading point with 12 and 8 tons gives 20. A total of
            // 45 against a maximum of 40 fails with 40 put into the message.
            var _requestweight = transportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == loadingDestTypeId)
                .Select(x => x.TransportRequestDestinationMaterials.Where(y => !y.IsDeleted)).Sum(x => x.Sum(y => y.OrderWeight));

            if (_requestweight > maxTonnage)
            {
                ModelState.AddModelError("",
                    string.Format(_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.LessThanOrEqualToMaxTonnage"), maxTonnage));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            //Talep eden firma yük havuzundaki malzeme tonajını varış noktalarında düşmelidir. Yoksa gönderi oluşturulamamalı.

            var _transportOrderWeight = _requestweight;
            decimal _orderweight = 0;

            var IsLoadingQuantityChecked = true;
            // Every unloading destination needs at least one non-deleted material, and the
            // unloaded weights must add up to exactly the loaded weight. For example, 20 tons
            // loaded against unloads of 12 + 8 passes, while 12 + 7 fails.
            foreach (var _unloadingDestination in unloadingDestinations)
            {
                var ldms = _unloadingDestination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted && x.TransportRequestDestinationId == _unloadingDestination.Id);

                if (ldms == null || ldms.Count() <= 0)
                {
                    IsLoadingQuantityChecked = false;
                    break;
                }
                _orderweight = _orderweight + ldms.Sum(x => x.OrderWeight);
            }
            if (IsLoadingQuantityChecked == false)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.Destinations.UnLoading.Materials.Not.Having"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }
            if (_transportOrderWeight != _orderweight)
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.Destinations.Materials.NotUnloaded"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }

            #endregion

            #region Online değişiklikleri 
            // The order always gets one vehicle. The request fields are set again from storage
            // before mapping.
            model.VehicleCount = 1;

            model.TransportRequestId = transportRequest.Id;
            model.TransportRequestModel.Id = transportRequest.Id;
            model.TransportRequestModel.CompanyId = transportRequest.CompanyId;
            model.TransportRequestModel.TransportRequestStatusId = transportRequest.TransportRequestStatusId;
            //yük talebini yüklenicinin oluşturduğunu varsayıyoruz. Aracı o atıyor yani
            //Araç bilgileri
            if (_workContext.CurrentUser.IsLogisticsCarrierAdministrator(true) || _workContext.CurrentUser.IsLogisticsCarrierEmployee(true))
            {
                model.IsOwned = true;
                model.CarrierCompanyId = _workContext.CurrentUser.CompanyId;
            }

            #endregion

            #region Tipini hesapla

            // There is exactly one loading destination at this point, so First() is its origin,
            // and every rate card must start from it.
            var _unloadingDestinationIds = unloadingDestinations.Select(x => x.TransportDestinationId).ToList();
            var LoadingTransportDestinationId = loadingDestinations.First().TransportDestinationId;
            int furthestDestinationId = 0;
            //yük acilis noktasina en uzak kapanis noktasini bulalim
            furthestDestinationId = _transportRequestDestinationService.GetFurthestDestinationIdByTransportRequestIdandOrderDate(transportRequest.Id, model.TransportOrderDate);
            //en uzak kapanis noktasi varsa eğer bu nokta ve yukleme noktaıs arasındaki kart fiyatını bulalım ona göre tip atayalım.

            List<CustomerRateCard> _CustomerRateCards = null;

            if (furthestDestinationId != 0)
            {
                _CustomerRateCards = _customerRateCardService.Get(
                       x => model.TransportOrderDate >= x.ValidityStartDate && model.TransportOrderDate <= x.ValidityEndDate && x.TransportDestinationId.Value == furthestDestinationId && x.ParentTransportDestinationId.Value == LoadingTransportDestinationId && x.IsDeleted == false).ToList();
            }

            // Second tier: cards valid on the order date, leading from the loading point to any of
            // the unloading destinations.
            if (_CustomerRateCards == null || _CustomerRateCards.Count == 0)
            {
                _CustomerRateCards = _customerRateCardService.Get(
                    x => model.TransportOrderDate >= x.ValidityStartDate && model.TransportOrderDate <= x.ValidityEndDate && _unloadingDestinationIds.Contains((int)x.TransportDestinationId)
                         && x.ParentTransportDestinationId.Value == LoadingTransportDestinationId && x.IsDeleted == false).ToList();
            }

            CustomerRateCard __card = null;
            if (_CustomerRateCards != null && _CustomerRateCards.Count() > 0)
            {
                //en küçük validite süresine ait transferi bulalım.
                __card = GetMinDateDiffCardRate(_CustomerRateCards);
            }
            var _transferTypeList = new List<TransferType>();
            if (__card != null)
            {
                _transferTypeList.Add(__card.TransferType);
            }
            // Third tier: with no card found yet, any valid card that starts from the loading
            // point is accepted, whatever its destination.
            if (_transferTypeList.Count <= 0)
            {
                _CustomerRateCards = _customerRateCardService.Get(
                    x => model.TransportOrderDate >= x.ValidityStartDate &&
                         model.TransportOrderDate <= x.ValidityEndDate && x.ParentTransportDestinationId.Value == LoadingTransportDestinationId && x.IsDeleted == false).
                    ToList();

                __card = null;
                if (_CustomerRateCards != null && _CustomerRateCards.Count() > 0)
                {
                    //en küçük validite süresine ait transferi bulalım.
                    __card = GetMinDateDiffCardRate(_CustomerRateCards);
                }

                if (__card != null)
                {
                    _transferTypeList.Add(__card.TransferType);
                }
            }
            // Without any valid rate card, the order has no transfer type and cannot be saved.
            if (_transferTypeList.Count <= 0)
            {
                ModelState.AddModelError("",
                _localizationService.GetResource("Web.CustomerRateCards.Errors.ValidRateCardNotFound"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }
            if (_transferTypeList.Count > 1)
            {
                _transferTypeList.RemoveAll(x => x.TransferTypeCode == 110 || x.TransferTypeCode == 130);
            }
            #endregion
            #region Site Control
            // The company is required again here because the order's contractor is taken from
            // CompanyId.Value below.
            var companyId = _workContext.CurrentUser.CompanyId;
            if (!companyId.HasValue)
            {
                ModelState.AddModelError("",
                _localizationService.GetResource("Web.CurrentUser.Company.NotFound"));
                PrepareTransportOrderModel(model, transportRequest);
                return View(model);
            }
            #endregion
            // Errors added above have already returned, so this mostly reflects model binding and
            // attribute validation of the posted form.
            if (ModelState.IsValid)
            {
                // A non-zero BeforeAfterTransportOrderCreateTime limits the order date to a window
                // of that many hours on either side of now, with the edges excluded. For example,
                // with 24 and a current time of 10:00, the date must fall after 10:00 yesterday
                // and before 10:00 tomorrow. A value of 0 skips the check.
                if (_workContext.CurrentUser.BeforeAfterTransportOrderCreateTime != 0)
                {
                    var _transportDateControl = model.TransportOrderDate;
                    if (!(DateTime.Now.AddHours(-1 * _workContext.CurrentUser.BeforeAfterTransportOrderCreateTime) < _transportDateControl &&
                      _transportDateControl < DateTime.Now.AddHours(_workContext.CurrentUser.BeforeAfterTransportOrderCreateTime)))
                    {
                        ModelState.AddModelError("",
                        string.Format(_localizationService.GetResource("Web.TransportRequests.Create.Warning.BeforeAfterTransportOrderCreateTime"), _workContext.CurrentUser.BeforeAfterTransportOrderCreateTime));
                        PrepareTransportOrderModel(model, transportRequest);
                        return View(model);
                    }


                }
                // The posted request fields are mapped onto the stored entity, which then stops
                // being temporary. From now on, Create refuses this request id, so posting again
                // does not reuse it.
                transportRequest = model.TransportRequestModel.ToEntity(transportRequest);
                transportRequest.IsTemporary = false;
                _transportRequestService.UpdateTransportRequest(transportRequest);

                var transportOrder = model.ToEntity();
                transportOrder.TransportRequestId = transportRequest.Id;
                transportOrder.ContractorCompanyId = _workContext.CurrentUser.CompanyId.Value;
                transportOrder.TransportOrderStatusId = (int)TransportOrderStatusEnum.Created;
                transportOrder.TransportOrderDate = model.TransportOrderDate;
                transportOrder.TransportOrderOpenedByUserId = _workContext.CurrentUser.Id;
                transportOrder.TransportOrderCreatedByUserId = _workContext.CurrentUser.Id;
                transportOrder.TransportOrderCreatedDate = DateTime.Now;
                transportOrder.IsDeleted = false;
                transportOrder.Description = model.Description;
                if (model.IsTemplateSavingOn && !string.IsNullOrWhiteSpace(model.TemplateName))
                    transportOrder.TemplateName = model.TemplateName.Trim().ToUpper();

                // The number is written twice. Before insert it gets a TEMP prefix with year,
                // month and the Id as it stands then. After insert it is rebuilt with a TE prefix
                // and the Id the insert gave, padded to six digits, so Id 42 ends in 000042.
                var number = "TEMP{0:yy}{0:MM}{1:000000}";
                transportOrder.TransportOrderNumber = string.Format(number, DateTime.Today, transportOrder.Id);
                // The list is known to be non-empty here, so its first transfer type becomes the
                // order's type.
                transportOrder.TransferTypeId = _transferTypeList.FirstOrDefault().Id;
                // The instance returned by GetProxiedEntity replaces the mapped one, and the
                // insert and update below work on it.
                transportOrder = _ghTransportOrder.GetProxiedEntity(transportOrder);
                _transportOrderService.InsertTransportOrder(transportOrder);
                transportOrder.TransportOrderNumber = string.Format("TE{0:yy}{0:MM}{1:000000}", DateTime.Today, transportOrder.Id);
                _transportOrderService.UpdateTransportOrder(transportOrder);

                // A vehicle is attached only for owned orders where both a vehicle and a driver
                // were chosen. Otherwise the order is saved without a vehicle.
                if (model.IsOwned && model.OwnedVehicleId != null && model.OwnedVehicleDriverId != null)
                {
                    _transportOrderModelFactory.InsertTransportOrderVehicleHelper(transportOrder, model.OwnedVehicleId.Value, model.OwnedVehicleDriverId.Value);
                }

                SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Insert"));
                // Save-and-assign opens the new order's detail on the route tab. Plain save goes
                // to Create without an id, which starts another temporary request for the next
                // order.
                if (saveAssign)
                {
                    stopWatch.Stop();
                    _transportOrderService.InsertPageExecutionLog("Create", model.TransportRequestId.ToString(), "TransportOrder", "genel toplam 1", stopWatch.Elapsed, _workContext.CurrentUser.Id);

                    return RedirectToActionPermanent("Detail", new { id = transportOrder.Id, routerlink = "route", tabchange = "open" });
                }
                stopWatch.Stop();
                _transportOrderService.InsertPageExecutionLog("Create", model.TransportRequestId.ToString(), "TransportOrder", "genel toplam 2", stopWatch.Elapsed, _workContext.CurrentUser.Id);

                return RedirectToActionPermanent("Create");
            }
            // Reached when binding or attribute validation failed. Nothing has been saved yet.
            PrepareTransportOrderModel(model, transportRequest);
            return View(model);
        }

        /// <summary>
        /// Picks the card with the shortest validity span. The list must not be empty because
        /// First() is used, and both callers check this. The list is sorted by TransferTypeId first
        /// and only a strictly shorter span replaces the current pick, so ties go to the lowest
        /// TransferTypeId. For example, spans of 30 days (type 2) and 10 days (type 5) give type 5,
        /// and two 10-day cards of types 3 and 5 give type 3.
        /// </summary>
        private CustomerRateCard GetMinDateDiffCardRate(List<CustomerRateCard> _CustomerRateCards)
        {
            _CustomerRateCards = _CustomerRateCards.OrderBy(a => a.TransferTypeId).ToList();
            var _Rate = _CustomerRateCards.First();
            foreach (var item in _CustomerRateCards)
            {
                var _prevDate = (_Rate.ValidityEndDate - _Rate.ValidityStartDate).TotalDays;
                var _currentDate = (item.ValidityEndDate - item.ValidityStartDate).TotalDays;
                //check fiyatın validite tarihi diğerinden küçük ise değiştiriyoruz
                if (_currentDate < _prevDate)
                {
                    _Rate = item;
                }
            }
            return _Rate;
        }

    }
}
