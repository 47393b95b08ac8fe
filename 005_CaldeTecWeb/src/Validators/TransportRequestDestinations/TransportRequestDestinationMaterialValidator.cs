/*
 * Validates one material line of a transport request destination. Group, product group, material,
 * weight and transport type are always required, while the measures to fill in depend on the
 * loading type: pallet count for type 1, height, width and length for type 2, volume for type 3,
 * and container count for type 4 with sub-type 14. The unloading destination is required only when
 * the injected transport settings turn that on.
 */
using FluentValidation;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Validators.TransportRequestDestinations
{
    public class TransportRequestDestinationMaterialValidator : BaseAppValidator<TransportRequestDestinationMaterialModel>
    {
        public TransportRequestDestinationMaterialValidator(ILocalizationService localizationService, TransportSettings transportSettings)
        {
            // NotEmpty rejects null and the property type's default value, so a non-nullable id
            // left at 0 counts as missing.
            RuleFor(x => x.MaterialGroupId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.MaterialGroupId.Required"));

            RuleFor(x => x.MaterialProductGroupId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.MaterialProductGroupId.Required"));

            RuleFor(x => x.MaterialId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.MaterialId.Required"));

            // Length lets null through, so the delivery number is optional, but a value that is
            // given must be 3 to 20 characters; the sales order number below follows the same
            // rule.
            RuleFor(x => x.DeliveryNumber)
                .Length(3, 20)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.DeliveryNumber.Length"));

            RuleFor(x => x.SalesOrderNumber)
                .Length(3, 20)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.SalesOrderNumber.Length"));

            RuleFor(x => x.OrderWeight)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.Required"));

            // The Must makes the count required only for loading type 1, and GreaterThan lets null
            // through, so other types may leave it empty; type 1 with no count gives the required
            // message, while a count of 0 under any type gives the greater-than-zero message.
            RuleFor(x => x.PalletCount)
                .Must((model, palletCount) => model.LoadingTypeId != 1 || palletCount.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount.Required"))
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount.GreaterThanZero"));

            // Height, width and length share one pattern: all three are required for loading type
            // 2 and, when given under any type, must be above zero.
            RuleFor(x => x.Height)
                .Must((model, height) => model.LoadingTypeId != 2 || height.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Height.Required"))
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Height.GreaterThanZero"));

            RuleFor(x => x.Width)
                .Must((model, width) => model.LoadingTypeId != 2 || width.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Width.Required"))
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Width.GreaterThanZero"));

            RuleFor(x => x.Length)
                .Must((model, length) => model.LoadingTypeId != 2 || length.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Length.Required"))
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Length.GreaterThanZero"));

            RuleFor(x => x.Volume)
               .Must((model, volume) => model.LoadingTypeId != 3 || volume.HasValue)
               .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume.Required"))
               .GreaterThan(decimal.Zero)
               .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume.GreaterThanZero"));

            // The count is needed only when both ids match: loading type 4 with sub-type 14
            // requires it, while loading type 4 with sub-type 13 does not.
            RuleFor(x => x.ContainerCount)
                .Must((model, containerCount) => (model.LoadingTypeId != 4 || model.SubLoadingTypeId != 14) || containerCount.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount.Required"))
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount.GreaterThanZero"));
            
            RuleFor(x => x.TransportTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.TransportType.Required"));

            // Null passes Length, so the description is optional, but an empty string fails
            // because the minimum is 1.
            RuleFor(x => x.Description)
                .Length(1, 1000)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Description.Length"));

            // The When lambda reads the settings flag each time the validator runs, so with the
            // flag off the unloading destination is not checked at all.
            RuleFor(x => x.UnloadingTransportDestinationId)
                .NotEmpty()
                .When(x => transportSettings.UnloadingTransportDestinationRequiredOnLoadingMaterial)
                .WithMessage(localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.UnloadingTransportDestination.Required"));
        }
    }
}
