/*
 * Validates a formula: its name is required and must not equal the name of any other stored
 * formula with a different Id, and its scheme must not be empty.
 */
using FluentValidation;
using CaldeTec.Services.Formulas;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Formulas;
using System.Linq;

namespace CaldeTec.Web.Validators.Formulas
{
    public class FormulaModelValidator : BaseAppValidator<FormulaModel>
    {
        public FormulaModelValidator(ILocalizationService localizationService, IFormulaService formulaService)
        {
            RuleFor(x => x.FormulaName).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.Fields.FormulaName.Required"))
                .Must((model, formulaName) =>
            {
                // Names are compared with string ==, which is case-sensitive, so "Cost" does not
                // clash with a stored "cost".
                return formulaService.GetFormulas().FirstOrDefault(x => x.Id != model.Id && x.FormulaName == formulaName) == null;
            }).WithMessage(localizationService.GetResource("Web.Formulas.Fields.FormulaName.Exists"));
            RuleFor(x => x.FormulaScheme).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.Fields.FormulaScheme.Required"));
        }
    }
}
