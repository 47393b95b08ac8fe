using System;
using System.Linq.Expressions;
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Member expressions shared by the maps of TmsMappingProfile.
    /// </summary>
    public static class MapperExtensions
    {
        /// <summary>
        /// Name of the carrier company of a city price, or an empty string when it has none.
        /// </summary>
        public static readonly Expression<Func<TransportDestinationCityPrice, string>> CarrierInfo =
            x => x.CarrierCompany != null ? x.CarrierCompany.CompanyName : "";
    }
}
