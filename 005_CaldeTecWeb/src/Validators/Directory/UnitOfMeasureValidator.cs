/*
 * Validates a unit of measure: a name of 2 to 50 characters, and a code that, when given, no other
 * unit returned by the service already uses.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Directory;
using System.Linq;

namespace CaldeTec.Web.Validators.Directory
{
    public class UnitOfMeasureValidator : BaseAppValidator<UnitOfMeasureModel>
    {
        public UnitOfMeasureValidator(ILocalizationService localizationService, IUnitOfMeasureService unitOfMeasureService)
        {
            RuleFor(x => x.MeasureName).NotEmpty().WithMessage(localizationService.GetResource("Web.UnitOfMeasures.Fields.MeasureName.Required"))
                .Length(2, 50).WithMessage(localizationService.GetResource("Web.UnitOfMeasures.Fields.MeasureName.Length"));
            // Only units the service call returns are compared, so rows its arguments filter out
            // cannot trigger the duplicate message. Matching is exact string equality and skips
            // the row sharing the model's Id, so re-saving a unit with its own code passes. The
            // list is fetched anew for every validation.
            RuleFor(x => x.MeasureCode).Must((model, measureCode) =>
            {
                if (string.IsNullOrWhiteSpace(measureCode))
                    return true;

                var unitOfMeasures = unitOfMeasureService.GetAllUnitOfMeasures(null, true, null, null, false, 0, int.MaxValue);
                var existingUnitOfMeasure = unitOfMeasures.FirstOrDefault(x => x.MeasureCode == measureCode && x.Id != model.Id);
                
                return existingUnitOfMeasure == null;
            }).WithMessage(localizationService.GetResource("Web.UnitOfMeasures.Fields.MeasureCode.Exists"));
        }
    }
}
