/*
 * Checks a transport vehicle model by requiring every reference id, the plate number, model year,
 * entry date, kilometre reading and ownership fields, with the plate limited to 3 to 50
 * characters. Each message is fetched from the localization service once, when the validator is
 * constructed, and that fixed string is reused on every validation run, so resource text changes
 * reach only validators built afterwards.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleValidator : BaseAppValidator<TransportVehicleModel>
    {
        public TransportVehicleValidator(ILocalizationService localizationService)
        {
            // NotEmpty treats a type's default as missing, so if these ids are plain ints, an id
            // of 0 fails just like a null one.
            RuleFor(x => x.DriverUserId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.DriverUserId.Required"));
            RuleFor(x => x.TransportVehicleTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTypeId.Required"));
            RuleFor(x => x.TransportVehicleBoxTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleBoxTypeId.Required"));
            // A whitespace-only plate fails NotEmpty. A value like "AB" passes NotEmpty but fails
            // Length(3, 50), and so does a 51-character value.
            RuleFor(x => x.VehiclePlateNumber).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.VehiclePlateNumber.Required"))
        .Length(3, 50).WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.VehiclePlateNumber.Length"));
            // For a numeric year, only 0 fails as empty; no range is checked here.
            RuleFor(x => x.ModelYear).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.ModelYear.Required"));
            RuleFor(x => x.TransportVehicleCategoryId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory.Required"));
            RuleFor(x => x.TransportVehicleFuelTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleFuelType.Required"));
            RuleFor(x => x.ChassisOwnershipTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.ChassisOwnershipType.Required"));
            RuleFor(x => x.AirConOwnershipTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.AirConOwnershipType.Required"));
            RuleFor(x => x.LiftOwnershipTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.LiftOwnershipType.Required"));
            RuleFor(x => x.TollTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TollType.Required"));
            RuleFor(x => x.TransportVehicleClassId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClass.Required"));
            // A default DateTime counts as empty, so an unset entry date fails even when the
            // property is non-nullable.
            RuleFor(x => x.VehicleEntryDate).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.VehicleEntryDate.Required"));
            // If VehicleKm is a plain number, a reading of exactly 0 is rejected as missing,
            // because NotEmpty cannot tell zero from unset.
            RuleFor(x => x.VehicleKm).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.VehicleKm.Required"));
            RuleFor(x => x.VehicleOwnershipId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnership.Required"));
            // The status id is only required here; unlike the status name rule, no service lookup
            // is made for it.
            RuleFor(x => x.TransportVehicleStatusId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleStatus.Required"));
            RuleFor(x => x.TransportVehicleLicenseOwnerId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner.Required"));
        }
    }
}
