/*
 * Fills a transport vehicle clearance model with region and warehouse id arrays and
 * comma-separated name lists. When a transport destination is set, it also fills that
 * destination's first region id, all its region names and a "name (town / city)" label. Each block
 * is skipped when its source is empty, so the model keeps its mapped values for it.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Web.Models.TransportVehicles;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Transport vehicle clearance model mapping action
    /// </summary>
    public class TransportVehicleClearanceModelMappingAction : IMappingAction<TransportVehicleClearance, TransportVehicleClearanceModel>
    {
        public void Process(TransportVehicleClearance source, TransportVehicleClearanceModel destination, ResolutionContext context)
        {
            // With no regions, RegionIds and RegionNames keep their mapped values instead of
            // becoming an empty array and an empty string.
            if (source.Regions.Count > 0)
            {
                destination.RegionIds = source.Regions
                    .Select(x => x.Id)
                    .ToArray();

                destination.RegionNames = string.Join(", ",
                    source.Regions.Select(x => x.Name));
            }

            // Warehouse names come from each warehouse's DestinationName.
            if (source.Warehouses.Count > 0)
            {
                destination.WarehouseIds = source.Warehouses
                    .Select(x => x.Id)
                    .ToArray();

                destination.WarehouseNames = string.Join(", ",
                    source.Warehouses.Select(x => x.DestinationName));
            }

            if (source.TransportDestinationId != null)
            {
                // The region id stays at its mapped default when the destination has no regions.
                if (source.TransportDestination.Regions.Any())
                    destination.RegionId = source.TransportDestination.Regions
                        .FirstOrDefault()
                        .Id;

                // All of the destination's region names are joined here, while RegionId takes only
                // the first region; with no regions this gives an empty string.
                destination.RegionName = string.Join(", ",
                    source.TransportDestination.Regions.Select(x => x.Name));

                // A destination "North Yard" in town "Oak" and city "Hill" gives "North Yard (Oak
                // / Hill)".
                destination.TransportDestinationInfo = string.Format("{0} ({1} / {2})",
                    source.TransportDestination.DestinationName,
                    source.TransportDestination.Town.TownName,
                    source.TransportDestination.City.CityName);
            }
        }
    }
}
