/*
 * Validates a math operator. Its name and code are each required and, ignoring case, must not
 * equal the name or code of any other stored operator. The current Id is excluded, so an edit can
 * keep its own values.
 */
using FluentValidation;
using CaldeTec.Services.Formulas;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Formulas;
using System.Linq;

namespace CaldeTec.Web.Validators.Formulas
{
    public class FormulaMathOperatorModelValidator : BaseAppValidator<FormulaMathOperatorModel>
    {
        public FormulaMathOperatorModelValidator(ILocalizationService localizationService, IFormulaMathOperatorService formulaMathOperatorService)
        {
            RuleFor(x => x.MathOperatorName).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.MathOperators.Fields.MathOperatorName.Required"))
                .Must((model, mathOperatorName) =>
            {
                // Empty values pass here, which leaves the required message to NotEmpty and keeps
                // ToUpperInvariant away from null.
                if (string.IsNullOrEmpty(mathOperatorName))
                    return true;
                // Calls GetFormulaMathOperators on every validation, and comparing upper-invariant
                // forms makes "Plus" and "PLUS" the same name.
                return formulaMathOperatorService.GetFormulaMathOperators().FirstOrDefault(x => x.Id != model.Id && x.MathOperatorName.ToUpperInvariant() == mathOperatorName.ToUpperInvariant()) == null;
            }).WithMessage(localizationService.GetResource("Web.Formulas.MathOperators.Fields.MathOperatorName.Exists"));
            RuleFor(x => x.MathOperatorCode).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.MathOperators.Fields.MathOperatorCode.Required"))
                .Must((model, mathOperatorCode) =>
            {
                if (string.IsNullOrEmpty(mathOperatorCode))
                    return true;
                // Codes are checked only against other codes, so a code may equal another
                // operator's name.
                return formulaMathOperatorService.GetFormulaMathOperators().FirstOrDefault(x => x.Id != model.Id && x.MathOperatorCode.ToUpperInvariant() == mathOperatorCode.ToUpperInvariant()) == null;
            }).WithMessage(localizationService.GetResource("Web.Formulas.MathOperators.Fields.MathOperatorCode.Exists"));
        }
    }
}
