/*
 * Builds a shortened destination label and a formatted price for a city price view model. The
 * price is shown in the work context's working currency, not in a currency taken from the record.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportDestinationCityPriceModelMappingAction : IMappingAction<TransportDestinationCityPrice, TransportDestinationCityPriceModel>
    {
        public void Process(TransportDestinationCityPrice source, TransportDestinationCityPriceModel destination, ResolutionContext context)
        {
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // Names longer than 20 characters are cut to 20, trimmed and given "..." at the end. A
            // 25-character name keeps its first 20 characters plus "...", followed by " (City /
            // Country)".
            destination.TransportDestinationInfo = string.Format("{0} ({1} / {2})",
                source.TransportDestination.DestinationName.Length > 20
                    ? source.TransportDestination.DestinationName.Substring(0, 20).Trim() + "..."
                    : source.TransportDestination.DestinationName,
                source.TransportDestination.City.CityName, source.TransportDestination.Country.CountryName);
            destination.PriceFormatted = priceFormatter.FormatPrice(source.Price, true, workContext.WorkingCurrency);
        }
    }
}
