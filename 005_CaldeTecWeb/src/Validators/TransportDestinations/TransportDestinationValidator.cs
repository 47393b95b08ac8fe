/*
 * Validates a transport destination: its name and address are required and capped in length. The
 * country, city, town, at least one region, the customer and the destination type are all
 * required. A waybill series is optional but limited in length when given.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationValidator : BaseAppValidator<TransportDestinationModel>
    {
        public TransportDestinationValidator(ILocalizationService localizationService)
        {
            // NotEmpty covers null and blank names, and Length(1, 250) caps the name, so a
            // 251-character name fails with the Length message.
            RuleFor(x => x.DestinationName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.DestinationName.Required"))
                .Length(1, 250)
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.DestinationName.Length"));

            RuleFor(x => x.Address)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.Address.Required"))
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.Address.Length"));

            // The When condition applies to the Length check, so a null, empty or whitespace
            // series is skipped entirely. Any other value must be 1 to 5 characters, so "ABCDEF"
            // fails.
            RuleFor(x => x.WaybillSeries)
                .Length(1, 5)
                .When(x => !string.IsNullOrWhiteSpace(x.WaybillSeries))
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Errors.InvalidWaybillSeriesLength"));

            // For the id fields, NotEmpty fails on null and on the default 0, so an unselected
            // dropdown posting 0 is reported as missing.
            RuleFor(x => x.CountryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.CountryId.Required"));
            RuleFor(x => x.CityId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.CityId.Required"));
            RuleFor(x => x.TownId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.TownId.Required"));
            // For a collection, NotEmpty requires a non-null list holding at least one region id.
            RuleFor(x => x.RegionIds)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.RegionId.Required"));
            RuleFor(x => x.CustomerId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.CustomerId.Required"));
            RuleFor(x => x.TransportDestinationTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Fields.TransportDestinationType.Required"));
        }
    }
}
