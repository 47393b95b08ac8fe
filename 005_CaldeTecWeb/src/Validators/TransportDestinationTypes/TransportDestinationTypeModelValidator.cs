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
            // spacing differences count as new names. The type being edited is left out of the
            // match, so an edit may keep its own name.
            RuleFor(x => x.DestinationTypeName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationTypes.Fields.DestinationTypeName.Required"))
            .Must((model, destinationTypeName) => transportDestinationTypeService.GetTransportDestinationTypes(true, null, null, null, null, 0, int.MaxValue).FirstOrDefault(x => x.DestinationTypeName == destinationTypeName && x.Id != model.Id) == null).WithMessage(localizationService.GetResource("Web.TransportDestinationTypes.Fields.DestinationTypeName.Exists"));
        }
    }
}
