/*
 * Describes both ends of a transport destination distance as "Name (Town / City)" strings, the
 * same format the formula and trailer mappings use. The begin and end destinations, with their
 * Town and City, must both be loaded or the formatting throws.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportDestinationDistanceModelMappingAction : IMappingAction<TransportDestinationDistance, TransportDestinationDistanceModel>
    {
        public void Process(TransportDestinationDistance source, TransportDestinationDistanceModel destination, ResolutionContext context)
        {
            destination.BeginTransportDestinationInfo = string.Format("{0} ({1} / {2})", source.BeginTransportDestination.DestinationName, source.BeginTransportDestination.Town.TownName, source.BeginTransportDestination.City.CityName);
            destination.EndTransportDestinationInfo = string.Format("{0} ({1} / {2})", source.EndTransportDestination.DestinationName, source.EndTransportDestination.Town.TownName, source.EndTransportDestination.City.CityName);
        }
    }
}
