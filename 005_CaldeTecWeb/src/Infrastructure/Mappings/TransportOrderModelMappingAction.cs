/*
 * Fills the display fields of a transport order model from the order's transport request and its
 * vehicles. The first destination on the route supplies the loading destination name and customer
 * name. Material descriptions and product group names come from the materials on loading-type
 * destinations, and the vehicle text comes from the order's vehicles. Each text value is
 * HTML-encoded before it is joined with "<br />", because the joined strings carry markup for the
 * view. Soft-deleted records are filtered out at every step.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Common;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using System.Linq;
using System.Web;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Transport order model mapping action
    /// </summary>
    public class TransportOrderModelMappingAction : IMappingAction<TransportOrder, TransportOrderModel>
    {
        public void Process(TransportOrder source, TransportOrderModel destination, ResolutionContext context)
        {
            // Picks the non-deleted destination with the lowest TransportationRouteSequence; for
            // sequences 3, 1 and 2 this is the one with 1, and it is null when none remain.
            var firstTransportRequestDestination = source.TransportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted)
                .OrderBy(x => x.TransportationRouteSequence)
                .FirstOrDefault();

            // The "-" stays when there is no destination, the destination has no
            // TransportDestination, or that has no Customer.
            destination.CustomerNames = "-";

            if (firstTransportRequestDestination != null)
            {
                var firstTransportDestination = firstTransportRequestDestination.TransportDestination;

                if (firstTransportDestination != null)
                {
                    destination.LoadingDestinationName = firstTransportDestination.DestinationName;

                    var firstCustomer = firstTransportDestination.Customer;

                    if (firstCustomer != null)
                    {
                        destination.CustomerNames = firstCustomer.CustomerName;
                    }
                }
            }

            #region Material Inforrmations

            // The query is deferred, so it runs again at each FirstOrDefault and Join below.
            var allRequestDestinationMaterials = source.TransportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination)
                .SelectMany(x => x.TransportRequestDestinationMaterials)
                .Where(x => !x.IsDeleted);

            if (allRequestDestinationMaterials.FirstOrDefault() != null)
            {
                // Distinct runs on the encoded text, so for descriptions A, B, A the result is
                // "A<br />B"; with no materials the field keeps its mapped value.
                destination.MaterialNames = string.Join("<br />",
                    allRequestDestinationMaterials
                        .Select(x => HttpUtility.HtmlEncode(x.Material.MaterialDescription))
                        .Distinct());
            }

            #endregion Material Inforrmations

            if (source.TransportOrderVehicles.FirstOrDefault(x => !x.IsDeleted) != null)
            {
                // Each vehicle gives its plate in a green span, a line break, then the driver's
                // full name, so every vehicle takes two lines.
                destination.TransportOrderVehicle = string.Join("<br />",
                source.TransportOrderVehicles.Where(x => !x.IsDeleted)
                    .Select(x => "<span style='color:#4dae51'>" + HttpUtility.HtmlEncode(x.TransportVehicle.VehiclePlateNumber) + "</span>" + "<br />" + HttpUtility.HtmlEncode(x.DriverUser.GetFullName())));
            }

            #region Material Product Group Product Types

            if (allRequestDestinationMaterials.FirstOrDefault() != null)
            {
                // Built like MaterialNames, but from each material's product group name.
                destination.MaterialProductGroupInfo = string.Join("<br />",
                    allRequestDestinationMaterials
                        .Select(x => HttpUtility.HtmlEncode(x.MaterialProductGroup.ProductGroupName))
                        .Distinct());
            }

            #endregion Material Product Group Product Types
        }
    }
}
