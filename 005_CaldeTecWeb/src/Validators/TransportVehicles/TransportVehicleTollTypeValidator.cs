/*
 * Requires a toll type name and rejects a name already used by another record that is not deleted,
 * checking through the toll type service during validation.
 */
using System.Linq;
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleTollTypeValidator : BaseAppValidator<TransportVehicleTollTypeModel>
    {
        public TransportVehicleTollTypeValidator(ILocalizationService localizationService, ITransportVehicleTollTypeService transportVehicleTollTypeService)
        {
            RuleFor(x => x.TollTypeName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleTollType.Errors.UnprocessableEntity.OwnershipNameCannotBeNullOrEmpty")).Must((model, tollTypeName) =>
            {
                // Even though showDeleted is true, the !IsDeleted filter drops deleted rows, so
                // reusing a deleted type's name passes. Matching is case-insensitive on the
                // trimmed input and skips the same Id, so "Bridge" conflicts only with another
                // live "bridge".
                var value = transportVehicleTollTypeService.Get(x => !x.IsDeleted && (x.TollTypeName.ToLower() == tollTypeName.Trim().ToLower()), showDeleted: true).FirstOrDefault(x => x.Id != model.Id);
                return value == null;
            }).WithMessage(localizationService.GetResource("Web.TransportVehicleTollType.Errors.Conflict.EntityAlreadyExist"));

        }
    }
}
