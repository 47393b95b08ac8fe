/*
 * Checks a fuel purchase entry and takes its error texts from the localization service. Reference
 * ids and amounts must be positive, text fields must be present, and the station name has a length
 * range.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Validators.Fuel
{
    public class FuelPurchaseValidator : BaseAppValidator<FuelPurchaseModel>
    {
        public FuelPurchaseValidator(ILocalizationService localizationService)
        {
            // A zero or negative provider id fails, so an unset id is rejected here.
            RuleFor(x => x.FuelProviderId)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelProviders.Errors.InvalidFuelProvider"));

            RuleFor(x => x.TransportVehicleId)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound"));

            // The message applies to the length check only, since WithMessage applies only to the
            // rule just before it; NotEmpty uses FluentValidation's default text.
            RuleFor(x => x.StationName)
                .NotEmpty()
                .Length(3, 200)
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.InvalidStationName"));

            // As with the other ids, only values above zero pass.
            RuleFor(x => x.StationProvinceId)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.InvalidStationProvince"));

            // NotEmpty on a string rejects null, empty and whitespace-only values alike.
            RuleFor(x => x.DepartmentCode)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.DepartmentCodeCannotBeNullOrEmpty"));

            RuleFor(x => x.DepartmentName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.DepartmentNameCannotBeNullOrEmpty"));

            // Unit price, volume and total are each checked only for being above zero. For
            // example, a volume of 0 fails with the volume message even when the price and total
            // are valid.
            RuleFor(x => x.UnitPrice)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.InvalidUnitPrice"));
            RuleFor(x => x.Volume)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.InvalidVolume"));

            RuleFor(x => x.TotalAmount)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelPurchase.Errors.InvalidTotalAmount"));
        }
    }
}
