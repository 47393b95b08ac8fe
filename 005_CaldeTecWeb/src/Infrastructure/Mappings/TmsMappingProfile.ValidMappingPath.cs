using AutoMapper;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Common;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using System;
using System.Linq;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Services.Users;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents mapping profile
    /// </summary>
    public class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Check whether its valid to map from source to destination path
        /// </summary>
        /// <param name="source">Source type to map</param>
        /// <param name="destination">Destination type</param>
        /// <param name="memberName">Property name to map</param>
        /// <returns>Whether its valid to map</returns>
        private static bool ValidMappingPath(Type source, Type destination, string memberName)
        {
            // GetProperty returns null when the destination type has no public property named
            // memberName; property.Name below then throws NullReferenceException, so callers must
            // pass an existing property name.
            var property = destination.GetProperty(memberName);
            // Relies on the static Mapper having been initialized with a MapperConfiguration;
            // otherwise mC is null and the next call throws.
            var mC = Mapper.Configuration as MapperConfiguration;
            // Type maps are matched by short Name only, so same-named types in different
            // namespaces can match the wrong map; First throws InvalidOperationException when no
            // map exists.
            return mC.GetAllTypeMaps().First(
                x => x.SourceType.Name.Equals(source.Name) && x.DestinationType.Name.Equals(destination.Name)
                ).GetPropertyMaps().Any(x => x.DestinationProperty.Name.Equals(property.Name));
        }
    }
}
