using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinationTypes;
using System.Linq;

namespace CaldeTec.Web.Validators.TransportDestinationTypes
{
    /// <summary>
    /// Checks a destination type. Its name must not match any existing type's name.
    /// </summary>
    public class TransportDestinationTypeModelValidator : BaseAppValidator<TransportDestinationTypeModel>
    {
        public TransportDestinationTypeModelValidator(ILocalizationService localizationService, ITransportDestinationTypeService transportDestinationTypeService)
        {
            // Loads every type (page size int.MaxValue) and compares names exactly, so case or
            // spacing differences count as new names. An edit that keeps its own name also fails
            // here, since the type being edited is not left out of the match.
            RuleFor(x => x.DestinationTypeName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationTypes.Fields.DestinationTypeName.Required"))
            .Must((model, destinationTypeName) => transportDestinationTypeService.GetTransportDestinationTypes(true, null, null, null, null, 0, int.MaxValue).FirstOrDefault(x => x.DestinationTypeName == destinationTypeName) == null).WithMessage(localizationService.GetResource("Web.TransportDestinationTypes.Fields.DestinationTypeName.Exists"));
        }
    }
}
