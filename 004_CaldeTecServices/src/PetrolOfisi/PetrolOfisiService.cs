/*
 * Imports fuel purchases from the Petrol Ofisi web API into the fuel-purchase store.
 * GetPurchaseDetail finds the Flo company record and its live Petrol Ofisi API entry. It then
 * posts a purchase report request carrying the fleet id that GetFleet fetched through the same
 * lookup. SendDbForPoPurchasesDetail matches each returned purchase to a transport vehicle, either
 * through a caller-supplied plate-to-window map or through transport orders dated after the start
 * time, and saves the matched purchases. Credentials travel in each request body, and each request
 * gets a fresh GUID as transaction id.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.PetrolOfisi;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.TransportOrders;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.Shell;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.PetrolOfisi
{
    public class PetrolOfisiService : IPetrolOfisiService
    {
        #region Fields
        /// <summary>
        /// Finds the Flo company record whose CompanyApis entries hold the API URL, user id and
        /// password.
        /// </summary>
        private readonly ICompanyService _companyService;
        private readonly ITransportOrderService _transportOrderService;
        /// <summary>
        /// Reads already stored transaction dates and inserts the new purchase rows.
        /// </summary>
        private readonly IFuelPurchaseService _fuelPurchaseService;
        private readonly IFuelProviderService _fuelProviderService;
        #endregion

        #region Ctor
        public PetrolOfisiService(
            ICompanyService companyService,
            TransportOrders.Abstract.ITransportOrderService transportOrderService,
            IFuelPurchaseService fuelPurchaseService,
            IFuelProviderService fuelProviderService)
        {
            _companyService = companyService;
            _transportOrderService = transportOrderService;
            _fuelPurchaseService = fuelPurchaseService;
            _fuelProviderService = fuelProviderService;
        }
        #endregion

        #region
        /// <summary>
        /// Fetches the fleet list and returns its first entry. It returns null when the company,
        /// the live API entry, a "0000" response code or a non-empty list is missing. Its only
        /// caller uses it to fill FleetId in the purchase report request.
        /// </summary>
        private Fleet GetFleet()
        {
            var companyName = CaldeTec.Core.Domain.Companies.Companies.Flo.GetFriendlyName().ToUpper();

            var _record = _companyService.GetAllCompanies(companyName: companyName).FirstOrDefault();

            if (_record != null)
            {
                // The API name is compared trimmed and lower-cased, so " LIVE_PetrolOfisiApi "
                // also matches; soft-deleted entries are passed over.
                var poApi = _record.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_petrolofisiapi" && x.IsDeleted == false);

                if (poApi != null)
                {
                    var postFleet = new DTOFleetRequest
                    {
                        AutomaticRequestInfo = new AutomaticRequestInfoResponse
                        {
                            TransactionId = Guid.NewGuid().ToString(),
                            UserName = poApi.ApiUserId,
                            UserPassword = poApi.ApiPassword
                        }                 
                    };

                    var postFleetJson = JsonConvert.SerializeObject(postFleet);
                    var fltResponse = ApiHelper.PostAsJson<DTOFleet>(poApi.ApiUrl, "/GetFleets", postFleetJson);

                    // Only the response code "0000" counts as success; any other code falls
                    // through to the null return.
                    if (fltResponse.automaticResponseInfo.responseCode == "0000")
                    {
                        if (fltResponse.fleetList != null && fltResponse.fleetList.Count > 0)
                        {
                            return fltResponse.fleetList.FirstOrDefault();
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns purchases for a plate (every plate when null) from StartTime up to now, or null on any failure or empty
        /// result, never an empty list. Callers must check for null.
        /// </summary>
        public List<PurchaseDetail> GetPurchaseDetail(DateTime StartTime, string plate = null)
        {
            // Same company and API lookup as GetFleet.
            var companyName = CaldeTec.Core.Domain.Companies.Companies.Flo.GetFriendlyName().ToUpper();

            var _record = _companyService.GetAllCompanies(companyName: companyName).FirstOrDefault();

            if (_record != null)
            {
                var poApi = _record.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_petrolofisiapi" && x.IsDeleted == false);

                if (poApi != null)
                {
                    // Asks for page 1 with a page size of 10, from StartTime up to the current
                    // local time, with an empty card number and both prepaid and standard
                    // purchases. When GetFleet returns null, FleetId is sent as null.
                    var poPurchase = new DTOPurchaseDetailRequest
                    {
                        AutomaticRequestInfo = new AutomaticRequestInfoResponse
                        {
                            TransactionId = Guid.NewGuid().ToString(),
                            UserName = poApi.ApiUserId,
                            UserPassword = poApi.ApiPassword,
                        },
                        AutomaticPagedRequestInfo = new AutomaticPagedRequestInfoResponsePurchase
                        {
                            PageIndex = 1,
                            PageSize = 10,
                        },
                        CardNo = "",
                        EndDate = DateTime.Now,
                        FleetId = this.GetFleet()?.fleetId.ToString(),
                        Plate = plate,
                        QueryPrepaid = true,
                        QueryStandard = true,
                        StartDate = StartTime,
                    };

                    var poPurchaseJson = JsonConvert.SerializeObject(poPurchase);
                    var poResponse = ApiHelper.PostAsJson<DTOPurchaseDetail>(poApi.ApiUrl, "/FuelPurchaseInfoReport_v2", poPurchaseJson);

                    if (poResponse.automaticResponseInfo.responseCode == "0000")
                    {
                        if (poResponse.purchaseInfoList != null && poResponse.purchaseInfoList.Count > 0)
                        {
                            return poResponse.purchaseInfoList;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches purchases to vehicles and stores the new ones. With a non-empty map, each
        /// plate's entry and leave windows decide the vehicle; otherwise the vehicle comes from
        /// transport orders dated strictly after StartTime. StartTime also bounds the per-plate
        /// duplicate check.
        /// </summary>
        public void SendDbForPoPurchasesDetail(DateTime StartTime, List<PurchaseDetail> purchases, Dictionary<string, List<TransportVehiclePlateModel>> _transportVehicleList = null, string plate = null)
        {
            // Finds the provider by a case-insensitive name match; the id is null when no provider
            // matches.
            var fuelProviderId = _fuelProviderService.Get(a => a.Name.ToLower() == "Petrol Ofisi".ToLower()).FirstOrDefault()?.Id;

            var entity = new List<FuelPurchase>();

            var orderEntity = new List<TransportOrderVehicle>();

            // Orders are loaded once for all purchases, and only when the map is null or empty.
            if (_transportVehicleList == null || _transportVehicleList.Count <= 0)
            {
                if (string.IsNullOrEmpty(plate))
                {
                    orderEntity = _transportOrderService.Get(x => x.TransportOrderDate > StartTime).SelectMany(x => x.TransportOrderVehicles).ToList();
                }
                else
                {
                    // With a plate, only orders carrying that plate are loaded, but SelectMany
                    // keeps every vehicle of those orders; matching on the purchase plate happens
                    // per purchase below.
                    orderEntity = _transportOrderService.Get(x => x.TransportOrderDate > StartTime && x.TransportOrderVehicles.Any(a => a.TransportVehicle.VehiclePlateNumber == plate)).SelectMany(x => x.TransportOrderVehicles).ToList();
                }
            }

            // GetPurchaseDetail answers null when the window holds no purchases: nothing is imported then.
            if (purchases?.Count() > 0)
            {
                int transportVehicleId = 0;

                foreach (PurchaseDetail PoPurchase in purchases)
                {
                    if (_transportVehicleList == null || _transportVehicleList.Count <= 0)
                    {
                        // Takes the first order vehicle whose plate equals the purchase plate;
                        // FirstOrDefault on an int gives 0 when none matches, and 0 makes the
                        // purchase be skipped.
                        transportVehicleId = orderEntity.Where(x => x.TransportVehicle.VehiclePlateNumber == PoPurchase.plate).Select(x => x.TransportVehicleId).FirstOrDefault();
                    }
                    else
                    {
                        // A plate missing from the map (a vehicle of the fleet that was not out of
                        // service) has no window. A window counts when EntryDate < transaction ≤
                        // LeaveDate; e.g. entry 08:00 and leave 12:00 take a 12:00 purchase but not one at 08:00.
                        transportVehicleId = !_transportVehicleList.ContainsKey(PoPurchase.plate) ? 0 : _transportVehicleList[PoPurchase.plate].OrderByDescending(x => x.EntryDate).OrderBy(x => x.LeaveDate).Where(x => x.EntryDate < PoPurchase.transactionDate && PoPurchase.transactionDate <= x.LeaveDate).FirstOrDefault()?.VehicleId ?? 0;
                    }

                    // Queried once per purchase: the stored transaction dates for this plate since
                    // StartTime under this provider.
                    var existingTransactionDates = this._fuelPurchaseService.GetExistingTransactionDates(PoPurchase.plate, StartTime, fuelProviderId);

                    // Uses exact DateTime equality, so a purchase at 10:15:00 is skipped when
                    // 10:15:00 is already stored for that plate.
                    if (transportVehicleId != 0 && !existingTransactionDates.Contains(PoPurchase.transactionDate))
                    {
                        var fuelPurchase = CreateFuelPurchaseDetailEntity(PoPurchase, transportVehicleId, fuelProviderId);

                        entity.Add(fuelPurchase);
                    }
                }

            }

            if (entity.Count > 0)
            {
                SaveFuelPurchaseEntity(entity);
            }
        }

        /// <summary>
        /// Copies the API fields onto a new FuelPurchase. Reading fuelProviderId.Value requires a
        /// non-null provider id; null throws InvalidOperationException.
        /// </summary>
        private FuelPurchase CreateFuelPurchaseDetailEntity(PurchaseDetail poPurchase, int transportVehicleId, int? fuelProviderId)
        {

            var fuelPurchase = new FuelPurchase
            {
                TransportVehicleId = transportVehicleId,
                FuelProviderId = fuelProviderId.Value,
                FuelProviderReferenceNumber = poPurchase.stationTrnxId,
                StationCode = poPurchase.stationId.ToString(),
                StationName = poPurchase.stationName,
                StationProvince = poPurchase.cityName,
                TransactionDate = poPurchase.transactionDate,
                VehicleIdentificationDeviceType = null,
                FuelName = poPurchase.productName,
                UnitPrice = poPurchase.unitPrice,
                Volume = poPurchase.quantity,
                TotalAmount = poPurchase.amount,
                DeviceNumber = null,
                DepartmentCode = "",
                DepartmentName = "",
                CustomerCode = "CUSTOMER_CODE",
                IsDeleted = false,
                CreatedByUserId = 1
            };

            return fuelPurchase;
        }

        /// <summary>
        /// Second duplicate pass: loads every stored purchase through Get(null) and keeps only the
        /// entries with no stored row of the same vehicle and transaction date. It then inserts
        /// what remains in one call.
        /// </summary>
        private void SaveFuelPurchaseEntity(IList<FuelPurchase> entity)
        {
            var existingPurchases = this._fuelPurchaseService.Get(null);
            IList<FuelPurchase> newPurchases = new List<FuelPurchase>();

            foreach (var _fuelPurchase in entity)
            {
                // This check keys on vehicle id and transaction date, not on plate or provider.
                if (existingPurchases.FirstOrDefault(x => x.TransportVehicleId == _fuelPurchase.TransportVehicleId && x.TransactionDate == _fuelPurchase.TransactionDate) == null)
                {
                    newPurchases.Add(_fuelPurchase);
                }
            }

            this._fuelPurchaseService.InsertFuelPurchase(newPurchases);
        }
        #endregion
    }
}
