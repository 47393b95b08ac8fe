/*
 * Fills the dropdown lists of the transport vehicle clearance search page and the clearance form
 * with select items for companies, vehicles, regions and destinations, each marked selected when
 * its id matches the model's current value. Both public methods follow the same path. Companies
 * and vehicles come straight from their services. Then the current user's role decides which
 * destinations are offered, and the region list is narrowed to the regions those destinations
 * belong to. Warehouse and region managers see only loading destinations they are authorized for,
 * while other users get destinations from the destination service plus an extra "All" region
 * entry. Results are written into the model passed in.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Regions;
using CaldeTec.Services.TransportDestinations;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    public class TransportVehicleClearanceModelFactory : ITransportVehicleClearanceModelFactory
    {
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IRegionService _regionService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ILocalizationService _localizationService;
        private readonly ICompanyService _companyService;
        private readonly ITransportDestinationTypeService _transportDestinationTypeService;
        /// <summary>
        /// Supplies the current user, whose manager roles and authorized destinations steer both
        /// the destination list and the region list.
        /// </summary>
        private readonly IWorkContext _workContext;

        public TransportVehicleClearanceModelFactory(
            ILocalizationService localizationService,
            ITransportDestinationService transportDestinationService,
            IRegionService regionService,
            ITransportVehicleService transportVehicleService,
            ICompanyService companyService,
            ITransportDestinationTypeService transportDestinationTypeService,
            IWorkContext workContext)
        {
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _regionService = regionService;
            _transportVehicleService = transportVehicleService;
            _companyService = companyService;
            _transportDestinationTypeService = transportDestinationTypeService;
            _workContext = workContext;
        }


        /// <summary>
        /// Prepares the search filters, where the leading empty-value entry of each list means no
        /// filter. For managers the region list has no such entry.
        /// </summary>
        public void PrepareTransportVehicleClearanceListModel(TransportVehicleClearanceListModel model)
        {
            model.AvailableCompanies = _companyService
               .GetAllCompanies(null)
               .Select(x => new SelectListItem
               {
                   Selected = model.SearchCompanyId == x.Id,
                   Text = x.CompanyName,
                   Value = x.Id.ToString()
               }
               ).ToList();

            // The localized "All" entry goes to index 0 with an empty value, and is selected only
            // when no company is being searched.
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = model.SearchCompanyId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });


            model.AvailableTransportVehicles = _transportVehicleService
             .GetAllTransportVehicles()
             .Select(d => new SelectListItem
             {
                 Selected = model.SearchVehicleId == d.Id,
                 Text = d.VehiclePlateNumber,
                 Value = d.Id.ToString()
             }
          ).ToList();

            model.AvailableTransportVehicles.Insert(0, new SelectListItem
            {
                Selected = model.SearchVehicleId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            // Records that destinations came from the service rather than from the user's
            // authorizations. When true, it stops the region list from being narrowed later.
            bool isAllRegions = false; ;
            IList<TransportDestination> transports;
            // A manager with a non-zero SearchRegionId gets only authorized loading destinations
            // that list that region anywhere in their Regions. For example, SearchRegionId 3 keeps
            // a destination with regions {5, 3} and drops one with {5}. A zero region id is
            // handled like a null one and falls to the next branch.
            if ((_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager()) && model.SearchRegionId != null && model.SearchRegionId != 0)
            {
                transports = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination && a.Regions.Any(x => x.Id == model.SearchRegionId))
               .ToList();
            }
            else if ((_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager()))
            {
                transports = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination)
                   .ToList();
            }
            else
            {
                isAllRegions = true;
                // Non-managers get every destination from the service, limited to the searched
                // region only when one is set. The IsLoadingDestination filter used for managers
                // is not applied here.
                transports = _transportDestinationService
                   .GetAllTransportDestinations(regionIds: model.SearchRegionId == null ? null : new int[] { model.SearchRegionId.Value })
                        .ToList();
            }
            // Region ids come from the first region of each destination that has regions, and the
            // emptiness check looks only at the first destination; destinations with an empty Regions
            // collection are skipped. When the user sees all destinations, or when no
            // destinations are found, the list stays null and every region is offered.
            var regionsDistinct = (transports != null && transports.Any() && transports.First().Regions != null && transports.First().Regions.Count > 0) && !isAllRegions ? transports.Where(a => a.Regions != null && a.Regions.Count > 0).Select(a => a.Regions.First().Id).Distinct().ToList() : null;
            // Starts from every region and keeps them all unless regionsDistinct was built above.
            var warehouses = _regionService.GetAllRegions()
                .ToList();
            if (regionsDistinct != null)
            {
                // Destinations whose first regions are 2, 2 and 7 give regionsDistinct {2, 7}, so
                // only regions 2 and 7 stay in the list.
                warehouses = warehouses.Where(a => regionsDistinct.Contains(a.Id)).ToList();

            }

            model.AvailableRegions = warehouses
                .Select(x => new SelectListItem
                {
                    Selected = model.SearchRegionId == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }
                ).ToList();
            // Managers get no "All" region entry, so their list holds only the regions of their
            // destinations. If SearchRegionId is null, none of those entries is marked selected.
            if ((!_workContext.CurrentUser.IsWarehouseManager() && !_workContext.CurrentUser.IsRegionManager()))
            {
                model.AvailableRegions.Insert(0, new SelectListItem
                {
                    Selected = model.SearchRegionId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });
            }
            // The label prefixes the customer location code and " - " when the code is not blank.
            // For example, code "A12" with name "Depot" gives "A12 - Depot", while a blank code
            // leaves just "Depot".
            model.AvailableWarehouses = transports
                .Select(x => new SelectListItem
                {
                    Selected = model.SearchTransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                    Value = x.Id.ToString()
                }
                ).ToList();

            // An "All" destination entry is added for every user, whatever branch filled the list.
            model.AvailableWarehouses.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportDestinationId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

        }

        /// <summary>
        /// Prepares the lists for a single clearance record. Company and vehicle lists start with a
        /// localized "Choose" entry instead of "All", and non-manager destinations are also
        /// restricted to the warehouse type found below.
        /// </summary>
        public void PrepareTransportVehicleClearanceModel(TransportVehicleClearanceModel model)
        {
            // GetAllCompanies(null) is called the same way as in the search preparation, so both
            // pages offer the same companies.
            IPagedList<Company> companies = _companyService
               .GetAllCompanies(null);

            model.AvailableCompanies = companies
               .Select(x => new SelectListItem
               {
                   Selected = model.CompanyId == x.Id,
                   Text = x.CompanyName,
                   Value = x.Id.ToString()
               }
               ).ToList();

            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = model.CompanyId == null,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            IPagedList<CaldeTec.Core.Domain.TransportVehicles.TransportVehicle> vehicles = _transportVehicleService
            .GetAllTransportVehicles();

            model.AvailableTransportVehicles = vehicles
             .Select(x => new SelectListItem
             {
                 Selected = model.TransportVehicleId == x.Id,
                 Text = x.VehiclePlateNumber,
                 Value = x.Id.ToString()
             }
          ).ToList();

            model.AvailableTransportVehicles.Insert(0, new SelectListItem
            {
                Selected = model.TransportVehicleId == null,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // Takes the first type returned by this query as the warehouse type. If none comes
            // back, WarehouseTypeId keeps whatever value the model already had, which then feeds
            // the non-manager destination query.
            var warehouseType = _transportDestinationTypeService.GetTransportDestinationTypes(false, null, true).FirstOrDefault();
            if (warehouseType != null)
            {
                model.WarehouseTypeId = warehouseType.Id;
            }

            bool isAllRegions = false; 
            IList<TransportDestination> transports;
            // Same role branching as the search preparation, but keyed on RegionId. As there, a
            // zero RegionId falls through to the unfiltered manager branch.
            if ((_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager()) && model.RegionId != null && model.RegionId != 0)
            {
                transports = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination && a.Regions.Any(x => x.Id == model.RegionId))
               .ToList();
            }
            else if ((_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager()))
            {
                transports = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination)
                   .ToList();
            }
            else {
                isAllRegions = true;
                // Non-managers are filtered by the model's RegionIds collection and
                // WarehouseTypeId, not by the single RegionId the manager branches use.
                transports = _transportDestinationService.GetAllTransportDestinations(
                    regionIds: model.RegionIds,
                    transportDestinationTypeId: model.WarehouseTypeId
                );
            }


            // Follows the same rule as the search preparation. The list stays null, and every
            // region is offered, when destinations came from the service, none were found, or the
            // first destination has no regions.
            var regionsDistinct = (transports != null && transports.Any() && transports.First().Regions != null && transports.First().Regions.Count > 0 ) && !isAllRegions ? transports.Where(a => a.Regions != null && a.Regions.Count > 0).Select(a => a.Regions.First().Id).Distinct().ToList() : null;
            var warehouses = _regionService.GetAllRegions()
                .ToList();
            if (regionsDistinct != null)
            {
                warehouses = warehouses.Where(a => regionsDistinct.Contains(a.Id)).ToList();

            }
            // Regions are matched against RegionId for selection, so when that id is not among the
            // narrowed regions, no region entry is selected.
            model.AvailableRegions = warehouses
                .Select(x => new SelectListItem
                {
                    Selected = model.RegionId == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }
                ).ToList();
            // Only non-managers get the "All" region entry, selected when RegionId is null.
            if ((!_workContext.CurrentUser.IsWarehouseManager() && !_workContext.CurrentUser.IsRegionManager()))
            {
                model.AvailableRegions.Insert(0, new SelectListItem
                {
                    Selected = model.RegionId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });
            }
            // Uses the same label format as the search preparation: the optional location code
            // prefix followed by the destination name.
            model.AvailableWarehouses = transports
                .Select(x => new SelectListItem
                {
                    Selected = model.TransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                    Value = x.Id.ToString()
                }
                ).ToList();

            // The destination list still begins with "All" rather than "Choose", unlike the
            // company and vehicle lists of this method. It is selected when TransportDestinationId
            // is null.
            model.AvailableWarehouses.Insert(0, new SelectListItem
            {
                Selected = model.TransportDestinationId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }

    }
}
