/*
 * Builds the dropdown option lists (MVC SelectListItem collections) for bonus and bonus station
 * screens, filling a caller-supplied model in place. Each list is read from a lookup service,
 * mapped to items whose Value is the entity Id as text, and given a leading placeholder entry with
 * an empty Value and a localized label ("Web.Common.Choose" on bonus forms, "Web.Common.All" on
 * bonus station forms). The two Prepare methods first copy scalar fields from the domain entity
 * when one is passed, then build the lists. Every call queries the services again, so nothing is
 * cached between calls.
 */
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Regions;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Payments;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{

    /// <summary>
    /// Bonus model factory.
    /// </summary>
    public class BonusModelFactory : IBonusModelFactory
    {
        /// <summary>
        /// Lookup services injected through the constructor; they are readonly, so the factory
        /// keeps no state of its own beyond these references.
        /// </summary>
        private readonly IBonusTypeService _bonusTypeService;
        private readonly IBonusDetailService _bonusDetailService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ILocalizationService _localizationService;
        private readonly IBonusService _bonusService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ICustomerService _customerService;
        private readonly IMaterialService _materialService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly IRegionService _regionService;

        /// <summary>
        /// Stores each dependency as given, with no null checks, so a missing service only fails
        /// when a method that uses it runs.
        /// </summary>
        public BonusModelFactory(
            IBonusTypeService bonusTypeService,
            IBonusDetailService bonusDetailService,
            ITransportDestinationService transportDestinationService,
            ILocalizationService localizationService,
            IBonusService bonusService,
            ITransferTypeService transferTypeService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            ICustomerService customerService,
            IMaterialService materialService,
            IMaterialProductGroupService materialProductGroupService,
            IRegionService regionService)
        {
            _bonusTypeService = bonusTypeService;
            _bonusDetailService = bonusDetailService;
            _transportDestinationService = transportDestinationService;
            _localizationService = localizationService;
            _bonusService = bonusService;
            _transferTypeService = transferTypeService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _customerService = customerService;
            _materialService = materialService;
            _materialProductGroupService = materialProductGroupService;
            _regionService = regionService;
        }

        /// <summary>
        /// Fills only the destination filter for the bonus list, and that list holds only
        /// destinations already referenced by some bonus (see
        /// GetAvailableTransportDestinationList).
        /// </summary>
        public void LoadBonusListModel(BonusListModel model)
        {
            model.AvailableTransportDestinationList = GetAvailableTransportDestinationList();
        }

        /// <summary>
        /// bonus may be null, as on a create form; then Name and Description keep whatever the
        /// model already holds. The five dropdowns below are built either way.
        /// </summary>
        public void PrepareBonusModel(BonusModel model, Core.Domain.Payments.Bonus bonus)
        {
            if (bonus != null)
            {
                model.Description = bonus.Description;
                model.Name = bonus.Name;
            }

            var destinations = _transportDestinationService.GetAllTransportDestinations();
            // Only loading destinations are offered. The label puts the customer location code
            // before the name when it is not blank, so code "A1" and name "Depot" give "A1 -
            // Depot", and a blank code gives just "Depot". An item is marked Selected when its Id
            // equals the model's TransportDestinationId.
            model.AvailableTransportDestinations = destinations.Where(a=>a.IsLoadingDestination==true).Select(x => new SelectListItem
            {
                Selected = model.TransportDestinationId == x.Id,
                Text = string.Format("{0}{1}", !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName),
                Value = x.Id.ToString()
            }).ToList();
            // Inserting at index 0 puts the placeholder first. Its empty Value sets it apart from
            // every real option, whose Value is a numeric Id string.
            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // The lists for bonus types, vehicle types, categories and transfer types set no
            // Selected flag on their items, so only the placeholder inserted after each one is
            // marked.
            var bonusTypes = _bonusTypeService.GetBonusTypeList().ToList();
            model.AvailableBonusTypes = bonusTypes.Select(x => new SelectListItem
            {
                Text = x.Name,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableBonusTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // Vehicle types are labelled by VehicleTypeDescription and keyed by Id.
            var vehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToList();
            model.AvailableTransportVehicleTypes = vehicleTypes.Select(x => new SelectListItem
            {
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // Category labels take the form "code (description)", so code "C1" with description
            // "Trailer" shows as "C1 (Trailer)".
            var transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            model.AvailableTransportVehicleCategories = transportVehicleCategories.Select(x => new SelectListItem
            {
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableTransportVehicleCategories.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // Transfer types are labelled by TransferTypeName.
            var transferTypes = _transferTypeService.GetAllTransferTypes().ToList();
            model.AvailableTransferTypes = transferTypes.Select(x => new SelectListItem
            {
                Text = x.TransferTypeName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableTransferTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Gets bonus type list.
        /// </summary>
        /// <returns>Bonus type list</returns>
        private List<SelectListItem> GetAvailableBonusTypeList()
        {

            // Reads every bonus type through Get(), materializes the result, and maps each to an
            // item without a Selected flag. Unlike the lists in PrepareBonusModel, the placeholder
            // here is not marked Selected either.
            var list = _bonusTypeService.Get().ToList().Select(x => new SelectListItem
            {
                Text = x.Name,
                Value = x.Id.ToString()
            }).ToList();
            list.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
            return list;
        }

        /// <summary>
        /// Gets transport destination list.
        /// </summary>
        /// <returns>Transport destination list</returns>
        private List<SelectListItem> GetAvailableTransportDestinationList()
        {
            // Collects the destination Id of every bonus. Several bonuses can share a destination,
            // so this list can hold the same Id more than once before it goes to
            // GetTransportDestinationsByIds as an array.
            var destinations = _bonusService.Get().Select(x => x.TransportDestinationId).ToList();

            // Uses the same "code - name" label format as PrepareBonusModel, but without the
            // loading-destination filter, because the set is already limited to the Ids gathered
            // above.
            var list = _transportDestinationService.GetTransportDestinationsByIds(destinations.ToArray()).ToList().Select(x => new SelectListItem
            {
                Text = string.Format("{0}{1}", !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName),
                Value = x.Id.ToString()
            }).ToList();
            list.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
            return list;
        }

        /// <summary>
        /// Gets transport vehicle type list.
        /// </summary>
        /// <returns>Transport vehicle type list</returns>
        private List<SelectListItem> GetAvailableTransportVehicleTypeList()
        {
            // Gathers the vehicle type Ids referenced by bonus details. The predicate passed to
            // Get then keeps only the vehicle types whose Id appears in this list.
            var _transportVehicleTypeIdList = _bonusDetailService.Get().Select(x => x.TransportVehicleTypeId).ToList();

            var list = _transportVehicleTypeService.Get(x => _transportVehicleTypeIdList.Contains(x.Id)).Select(w => new SelectListItem
            {
                Text = w.VehicleTypeDescription,
                Value = w.Id.ToString()
            }).ToList();
            list.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
            return list;
        }

        /// <summary>
        /// Builds the search filters for the bonus station list. Each real item is marked Selected
        /// when its Id equals the matching Search* property on the model, and each list starts with
        /// an entry labelled by the "Web.Common.All" resource, with an empty Value.
        /// </summary>
        public void LoadBonusStationListModel(BonusStationListModel model)
        {
            // Only customers returned for showActive: true are offered as filter options.
            var customers = _customerService.GetAllCustomers(showActive: true).ToList();
            model.AvailableCustomers = customers.Select(x => new SelectListItem
            {
                Selected = model.SearchCustomerId == x.Id,
                Text = x.CustomerName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = model.SearchCustomerId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Regions are labelled by Name and matched against SearchRegionId.
            var regions = _regionService.GetAllRegions().ToList();
            model.AvailableRegions = regions.Select(d => new SelectListItem
            {
                Text = d.Name,
                Value = d.Id.ToString(),
                Selected = model.SearchRegionId == d.Id,
            }).ToList();
            model.AvailableRegions.Insert(0, new SelectListItem
            {
                Selected = model.SearchRegionId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Vehicle types are matched against SearchTransportVehicleTypeId.
            var vehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToList();
            model.AvailableVehicleTypes = vehicleTypes.Select(x => new SelectListItem
            {
                Selected = model.SearchTransportVehicleTypeId == x.Id,
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportVehicleTypeId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });


            // Destinations are loaded in full and then filtered in memory to loading destinations.
            // The label is DestinationName alone, without the location code prefix used on the
            // bonus form.
            var loadingDestinations = _transportDestinationService.GetAllTransportDestinations().ToList();
            model.AvailableLoadingTransportDestinations = loadingDestinations.Where(x => x.IsLoadingDestination).Select(x => new SelectListItem
            {
                Selected = model.SearchLoadingTransportDestinationId == x.Id,
                Text = x.DestinationName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableLoadingTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = model.SearchLoadingTransportDestinationId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Categories use the same "code (description)" label as on the bonus form and are
            // matched against SearchTransportVehicleCategoryId.
            var transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            model.AvailableCategories = transportVehicleCategories.Select(x => new SelectListItem
            {
                Selected = model.SearchTransportVehicleCategoryId == x.Id,
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCategories.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportVehicleCategoryId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
        }

        /// <summary>
        /// bonusStation may be null. When it is not, its eight scalar fields (name, description,
        /// the two portion amounts, the dates and the portion bounds) are copied onto the model.
        /// The selection ids used below (CustomerId, RegionId and so on) are read from the model
        /// and not from bonusStation, so the caller must set them beforehand for the matching
        /// options to be marked.
        /// </summary>
        public void PrepareBonusStationModel(BonusStationModel model, Core.Domain.Payments.BonusStation bonusStation)
        {
            if (bonusStation != null)
            {
                model.Description = bonusStation.Description;
                model.Name = bonusStation.Name;
                model.PortionAmountSettlement = bonusStation.PortionAmountSettlement;
                model.PortionAmountClearance = bonusStation.PortionAmountClearance;
                model.StartDate = bonusStation.StartDate;
                model.EndDate = bonusStation.EndDate;
                model.PortionLowerBound = bonusStation.PortionLowerBound;
                model.PortionUpperBound = bonusStation.PortionUpperBound;
            }

            var customers = _customerService.GetAllCustomers(showActive: true).ToList();
            // The extra "> 0" test means a non-positive CustomerId selects no customer. With
            // CustomerId 0 no customer is marked and the placeholder below is marked. With
            // CustomerId 7 only the customer with Id 7 is marked and the placeholder is not.
            model.AvailableCustomers = customers.Select(x => new SelectListItem
            {
                Selected = model.CustomerId > 0 && model.CustomerId == x.Id,
                Text = x.CustomerName,
                Value = x.Id.ToString()
            }).ToList();
            // This condition is the mirror of the one above, so exactly one of the placeholder and
            // the matching customer is marked whenever that customer appears among the active
            // customers.
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = model.CustomerId <= 0,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });


            // RegionId is compared directly with each region Id. A null RegionId matches no
            // region, and the placeholder below is marked instead.
            var regions = _regionService.GetAllRegions().ToList();
            model.AvailableRegions = regions.Select(d => new SelectListItem
            {
                Text = d.Name,
                Value = d.Id.ToString(),
                Selected = model.RegionId==d.Id,
            }).ToList();
            model.AvailableRegions.Insert(0, new SelectListItem
            {
                Selected = model.RegionId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
            // Vehicle types follow the same pattern: the type whose Id equals
            // TransportVehicleTypeId is marked, and the placeholder is marked only when that id is
            // null.
            var vehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToList();
            model.AvailableVehicleTypes = vehicleTypes.Select(x => new SelectListItem
            {
                Selected = model.TransportVehicleTypeId == x.Id,
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = model.TransportVehicleTypeId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

             
            // As in the list filter, only loading destinations are offered, labelled by
            // DestinationName alone and matched against LoadingTransportDestinationId.
            var loadingDestinations = _transportDestinationService.GetAllTransportDestinations().ToList();
            model.AvailableLoadingTransportDestinations = loadingDestinations.Where(x=>x.IsLoadingDestination).Select(x => new SelectListItem
            {
                Selected = model.LoadingTransportDestinationId == x.Id,
                Text = x.DestinationName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableLoadingTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = model.LoadingTransportDestinationId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Categories are labelled "code (description)" and marked by
            // TransportVehicleCategoryId. A null id leaves only the placeholder inserted below
            // marked.
            var transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            model.AvailableCategories = transportVehicleCategories.Select(x => new SelectListItem
            {
                Selected = model.TransportVehicleCategoryId == x.Id,
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCategories.Insert(0, new SelectListItem
            {
                Selected = model.TransportVehicleCategoryId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
        }
    }
}
