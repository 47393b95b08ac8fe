/*
 * Prepares a trailer view model for display. It upper-cases the plate and frame numbers and
 * describes the transport destination as "Name (Town / City)". It also computes the trailer's age
 * in years and formats its value in the trailer's own currency.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.Trailers;
using System;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TrailerModelMappingAction : IMappingAction<Trailer, TrailerModel>
    {
        public void Process(Trailer source, TrailerModel destination, ResolutionContext context)
        {
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // The plate number is upper-cased every time and must not be null, while the frame
            // number is upper-cased only when it has text.
            destination.PlateNumber = source.PlateNumber.ToUpper();
            if (!string.IsNullOrWhiteSpace(source.FrameNumber))
            {
                destination.FrameNumber = source.FrameNumber.ToUpper();
            }
            destination.TransportDestinationInfo = string.Format("{0} ({1} / {2})", source.TransportDestination.DestinationName, source.TransportDestination.Town.TownName, source.TransportDestination.City.CityName);

            if (source.ModelYear.HasValue)
            {
                // This is a calendar-year difference only: a model year three years before the
                // current year gives 3, whatever the month.
                destination.TrailerAge = DateTime.Today.Year - source.ModelYear.Value;
            }
            if (source.VehicleValue.HasValue)
            {
                // Passes the trailer's stored currency so the value is shown in that currency.
                destination.VehicleValueFormatted = _priceFormatter.FormatPrice(source.VehicleValue.Value, showCurrency: true, source.VehicleValueCurrency);
            }
        }
    }
}
