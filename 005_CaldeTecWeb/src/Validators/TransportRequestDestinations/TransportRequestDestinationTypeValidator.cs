/*
 * Requires a destination type name of 3 to 50 characters, with separate localized messages for
 * missing and wrong-length input.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Validators.TransportRequestDestinations
{
    public class TransportRequestDestinationTypeValidator : BaseAppValidator<TransportRequestDestinationTypeModel>
    {
        public TransportRequestDestinationTypeValidator(ILocalizationService localizationService)
        {
            // A two-character value such as "ab" passes NotEmpty but fails Length.
            RuleFor(x => x.DestinationType)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestination.Type.Fields.DestinationType.Required"))
                .Length(3, 50)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestination.Type.Fields.DestinationType.Length"));
        }
    }
}
