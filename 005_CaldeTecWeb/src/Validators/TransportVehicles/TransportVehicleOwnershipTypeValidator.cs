/*
 * Requires an ownership type name and rejects a name that duplicates another record's name,
 * querying the ownership type service during validation.
 */
using System.Linq;
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleOwnershipTypeValidator : BaseAppValidator<TransportVehicleOwnershipTypeModel>
    {
        public TransportVehicleOwnershipTypeValidator(ILocalizationService localizationService, ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService)
        {
            RuleFor(x => x.OwnershipTypeName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleOwnershipType.Errors.UnprocessableEntity.OwnershipNameCannotBeNullOrEmpty")).Must((model, ownershipTypeName) =>
            {
                // Blank names pass here so that only NotEmpty reports them and the service is not
                // queried with nothing to match.
                if (string.IsNullOrWhiteSpace(ownershipTypeName)) return true;
                // Matching ignores case and the input's outer spaces, includes deleted records,
                // and skips the record with the same Id, so saving an unchanged name passes. "
                // Leased " conflicts with a stored "leased" that has another Id.
                var value = transportVehicleOwnershipTypeService.Get(x => x.OwnershipTypeName.ToLower() == ownershipTypeName.Trim().ToLower(), showDeleted: true).FirstOrDefault(x => x.Id != model.Id);
                if (value != null) return false;
                return true;
            }).WithMessage(localizationService.GetResource("Web.TransportVehicleOwnershipType.Errors.Conflict.EntityAlreadyExist"));
        }
    }
}
