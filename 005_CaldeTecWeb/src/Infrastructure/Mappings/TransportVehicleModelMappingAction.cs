/*
 * Fills a transport vehicle view model from its destinations, driver info, trailers and current
 * accounts. It picks the registered warehouse among the destinations. When none is flagged, it
 * flags the first destination and passes the vehicle to the vehicle service's update, so this
 * mapping can write back. It then takes the latest trailer and current account by date, and builds
 * an HTML list of destination names in which the warehouse is bold and starred.
 */
using System.Linq;
using System.Net;
using AutoMapper;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportVehicleModelMappingAction : IMappingAction<TransportVehicle, TransportVehicleModel>
    {
        public void Process(TransportVehicle source, TransportVehicleModel destination, ResolutionContext context)
        {
            // The ids keep the collection's order, and that order decides the fallback warehouse
            // below.
            destination.SelectedTransportDestinationIds =
                source.TransportVehicleDestinations.Select(x => x.TransportDestinationId).ToList();

            var registeredWarehouse =
                source.TransportVehicleDestinations.FirstOrDefault(x => x.IsRegisteredWarehouse);

            if (registeredWarehouse != null)
            {
                destination.SelectedRegisteredWarehouseId = registeredWarehouse.TransportDestinationId;
            }
            else
            {
                // With no flagged destination the first id is taken; the Count test below skips
                // the update when the vehicle has no destinations.
                destination.SelectedRegisteredWarehouseId =
                    destination.SelectedTransportDestinationIds.FirstOrDefault();

                if (destination.SelectedRegisteredWarehouseId != null && destination.SelectedTransportDestinationIds != null && destination.SelectedTransportDestinationIds.Count > 0)
                {
                    var transportVehicleService = EngineContext.Current.Resolve<ITransportVehicleService>();

                    // The matching destination is flagged in memory before the vehicle is passed
                    // to UpdateTransportVehicle.
                    var registeredWarehouseDestination = source.TransportVehicleDestinations.FirstOrDefault(a => a.TransportDestinationId == destination.SelectedRegisteredWarehouseId);
                    if (registeredWarehouseDestination != null)
                        registeredWarehouseDestination.IsRegisteredWarehouse = true;
                    transportVehicleService.UpdateTransportVehicle(source);

                    // This is read again after flagging, so the bold marker below lands on the
                    // chosen destination.
                    registeredWarehouse =
                    source.TransportVehicleDestinations.FirstOrDefault(x => x.IsRegisteredWarehouse && x.TransportDestinationId == destination.SelectedRegisteredWarehouseId);
                }
            }

            // This plain list keeps collection order and is not HTML-encoded, unlike
            // LoadingDestinationBelongsTo below.
            destination.SelectedTransportDestinationNames = string.Join(", ", source.TransportVehicleDestinations.Select(x => x.TransportDestination.DestinationName));

            // Driver info is mapped only when exactly one record exists. DriverUser must be
            // loaded.
            if (source.DriverUser.UserDriverInfo.Count == 1)
            {
                destination.DriverUserModel = source.DriverUser.UserDriverInfo.SingleOrDefault().ToModel();
            }

            if (source.TransportVehicleTrailers.Count > 0)
            {
                // The trailer with the latest AssignmentDate wins. With two assignments, the later
                // one fills both TrailerId and TrailerInfoModel.
                var trailerInfo =
                    source.TransportVehicleTrailers.OrderByDescending(x => x.AssignmentDate).FirstOrDefault();

                destination.TrailerId = trailerInfo.TrailerId;
                destination.TrailerInfoModel = trailerInfo.Trailer.ToModel();
            }

            if (source.TransportVehicleCurrentAccounts.Count > 0)
            {
                // Likewise, the current account with the latest AssignedDate is shown.
                var currentAccount =
                    source.TransportVehicleCurrentAccounts.OrderByDescending(x => x.AssignedDate).FirstOrDefault()
                        .CurrentAccount;

                destination.CurrentAccountModel = currentAccount.ToModel();
            }

            if (source.TransportVehicleDestinations.Count > 0)
            {
                // Flagged destinations sort first, and every name is HTML-encoded. The registered
                // warehouse is wrapped as <b>*Name</b>, so "Depot" becomes "<b>*Depot</b>".
                var selectedTransportDestinationNames = source.TransportVehicleDestinations.OrderByDescending(x => x.IsRegisteredWarehouse)
                    .Select(w =>
                        registeredWarehouse != null && registeredWarehouse.TransportDestinationId == w.TransportDestinationId ? $"<b>*{WebUtility.HtmlEncode(w.TransportDestination.DestinationName)}</b>" : WebUtility.HtmlEncode(w.TransportDestination.DestinationName)).ToArray();

                // Distinct drops repeated strings, so two destinations with the same encoded name
                // appear once.
                selectedTransportDestinationNames = selectedTransportDestinationNames.Distinct().ToArray();

                destination.LoadingDestinationBelongsTo = string.Join(", ", selectedTransportDestinationNames);
            }
        }
    }
}
