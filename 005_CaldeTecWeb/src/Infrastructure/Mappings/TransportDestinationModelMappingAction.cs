/*
 * Adds region names and parent destinations to a transport destination view model. Parents come
 * from the non-deleted parent links of this destination. Each link's parent is loaded through the
 * destination service, then added to a display string and to an id list.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Models.TransportDestinations;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportDestinationModelMappingAction : IMappingAction<TransportDestination, TransportDestinationModel>
    {
        public void Process(TransportDestination source, TransportDestinationModel destination, ResolutionContext context)
        {
            // Regions are joined by ", " only when present; otherwise RegionNames keeps its prior
            // value.
            if (source.Regions.Count > 0)
            {
                destination.RegionNames = string.Join(", ", source.Regions.Select(x => x.Name));
            }

            var _transportDestinationParentService = EngineContext.Current.Resolve<ITransportDestinationParentService>();
            var _transportDestinationService = EngineContext.Current.Resolve<ITransportDestinationService>();

            // ToList runs the query once, before the loop makes one destination lookup per parent.
            var parents = _transportDestinationParentService.Get(x => x.TransportDestinationId == source.Id && x.IsDeleted == false).ToList();

            string parentTransportDestinationInfo = "";
            List<int> parentTransportDestinationIds = new List<int>();

            if (parents != null)
            {
                if (parents.Count > 0)
                {
                    foreach (TransportDestinationParent trDestinationParent in parents)
                    {
                        var parentTransportDestination = _transportDestinationService.GetTransportDestinationById(trDestinationParent.ParentTransportDestinationId);
                        // Every parent must resolve to a destination that has a Town and a City.
                        // Entries are joined by a bare comma, unlike the ", " used for regions.
                        parentTransportDestinationInfo = parentTransportDestinationInfo + string.Format("{0} ({1} / {2})", parentTransportDestination.DestinationName, parentTransportDestination.Town.TownName, parentTransportDestination.City.CityName) + ",";
                        parentTransportDestinationIds.Add(parentTransportDestination.Id);
                    }
                    // Drops the comma after the last entry, so two parents give "A (T1 / C1),B (T2
                    // / C2)". With no parents the string stays "" and the id list stays empty.
                    parentTransportDestinationInfo = parentTransportDestinationInfo.Remove(parentTransportDestinationInfo.Length - 1, 1);
                }
            }

            destination.ParentTransportDestinationInfo = parentTransportDestinationInfo;
            destination.ParentTransportDestinationIds = parentTransportDestinationIds;

        }
    }
}
