/*
 * Validates one material line of a transport order by checking its weight against the largest
 * vehicle capacity and requiring the size fields that match its loading type. The capacity ceiling
 * is read from the vehicle type service once, when the validator is constructed, so an existing
 * instance does not see vehicle types added later. Each size field is optional unless its loading
 * type demands it, and when it is present it must be positive.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;
using System.Linq;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderVehicleMaterialValidator : BaseAppValidator<TransportOrderVehicleMaterialModel>
    {
        public TransportOrderVehicleMaterialValidator(ILocalizationService localizationService,
            ITransportVehicleTypeService transportVehicleTypeService)
        {
            // Takes the highest CapacityWeightTon across all vehicle types. For types of 3.5, 12
            // and 24 tons this gives 24, and with no types it falls back to 0.
            var maxCapacityWeightTon = transportVehicleTypeService.GetAllTransportVehicleTypes()
                                           .OrderByDescending(x => x.CapacityWeightTon)
                                           .FirstOrDefault()?.CapacityWeightTon ?? 0;
            // NotEmpty rejects a missing weight or one equal to its default, so a weight of 0
            // fails here as well as in the range rules below.
            RuleFor(x => x.OrderWeight)
             .NotEmpty()
             .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.Required"));

            // With a 24-ton ceiling the allowed weight runs from 0.1 to 24 inclusive, and the
            // message is formatted with those two bounds.
            if (maxCapacityWeightTon > decimal.Zero)
            {
                RuleFor(x => x.OrderWeight)
                                .InclusiveBetween(0.1m, maxCapacityWeightTon)
                                .WithMessage(string.Format(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.InclusiveBetween"), 0.1m, maxCapacityWeightTon));
            }
            else
            {
                // Without a positive ceiling there is no upper bound, and any weight above 0 is
                // accepted.
                RuleFor(x => x.OrderWeight)
                    .GreaterThan(0m)
                    .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.GreaterThanZero"));
            }
            // The Must makes the pallet count required only for loading type 1. GreaterThan lets a
            // null value pass, so for other loading types a missing count is accepted, and only a
            // present count of 0 or less fails.
            RuleFor(x => x.PalletCount)
                .Must((model, palletCount) =>
                {
                    if (model.LoadingTypeId == 1) return palletCount.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount.Required"))
            .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount.GreaterThanZero"));

            // Height, width and length follow the same pattern and are required together for
            // loading type 2.
            RuleFor(x => x.Height)
                .Must((model, height) =>
                {
                    if (model.LoadingTypeId == 2) return height.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Height.Required"))
            .GreaterThan(0m)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Height.GreaterThanZero"));

            RuleFor(x => x.Width)
                .Must((model, width) =>
                {
                    if (model.LoadingTypeId == 2) return width.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Width.Required"))
            .GreaterThan(0m)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Width.GreaterThanZero"));

            RuleFor(x => x.Length)
                .Must((model, length) =>
                {
                    if (model.LoadingTypeId == 2) return length.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Length.Required"))
            .GreaterThan(0m)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Length.GreaterThanZero"));

            // Volume is required only for loading type 3.
            RuleFor(x => x.Volume)
                .Must((model, volume) =>
                {
                    if (model.LoadingTypeId == 3) return volume.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume.Required"))
            .GreaterThan(0m)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume.GreaterThanZero"));

            // Container count is required only when the loading type is 4 and the sub loading type
            // is 14; any other combination leaves it optional.
            RuleFor(x => x.ContainerCount)
                .Must((model, containerCount) =>
                {
                    if (model.LoadingTypeId == 4 && model.SubLoadingTypeId == 14) return containerCount.HasValue;
                    return true;
                })
            .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount.Required"))
            .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount.GreaterThanZero"));
        }
    }
}
