/*
 * Formats the loading and unloading destinations of a destination-pair price as "Name (City /
 * Country)" labels, and formats the price in the work context's working currency.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportDestinationPriceModelMappingAction : IMappingAction<TransportDestinationPrice, TransportDestinationPriceModel>
    {
        public void Process(TransportDestinationPrice source, TransportDestinationPriceModel destination, ResolutionContext context)
        {
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // Unlike the city price mapping, names are not shortened here. City and Country must
            // be loaded on both destinations.
            destination.LoadingDestinationInfo = string.Format("{0} ({1} / {2})", source.LoadingDestination.DestinationName, source.LoadingDestination.City.CityName, source.LoadingDestination.Country.CountryName);
            destination.UnloadingDestinationInfo = string.Format("{0} ({1} / {2})", source.UnloadingDestination.DestinationName, source.UnloadingDestination.City.CityName, source.UnloadingDestination.Country.CountryName);

            // The price is formatted in the viewer's working currency rather than one read from
            // the record.
            destination.PriceFormatted = priceFormatter.FormatPrice(source.Price, true, workContext.WorkingCurrency);
        }
    }
}
