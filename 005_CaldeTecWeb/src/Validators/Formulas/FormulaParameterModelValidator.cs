/*
 * Validates a formula parameter. Its name is required and, ignoring case, unique among other
 * stored parameters. The SQL function name and its parameter names must both be given.
 */
using FluentValidation;
using CaldeTec.Services.Formulas;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Formulas;
using System.Linq;

namespace CaldeTec.Web.Validators.Formulas
{
    public class FormulaParameterModelValidator : BaseAppValidator<FormulaParameterModel>
    {
        public FormulaParameterModelValidator(ILocalizationService localizationService, IFormulaParameterService formulaParameterService)
        {
            RuleFor(x => x.FormulaParameterName).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.Parameters.Fields.FormulaParameterName.Required"))
                .Must((model, formulaParameterName) =>
            {
                // Null or empty names skip the lookup, which leaves them to NotEmpty and spares
                // ToUpperInvariant a null.
                if (string.IsNullOrEmpty(formulaParameterName))
                    return true;
                // The record with the model's own Id is skipped, so re-saving a parameter under
                // its current name passes.
                return formulaParameterService.GetFormulaParameters().FirstOrDefault(x => x.Id != model.Id && x.FormulaParameterName.ToUpperInvariant() == formulaParameterName.ToUpperInvariant()) == null;
            }).WithMessage(localizationService.GetResource("Web.Formulas.Parameters.Fields.FormulaParameterName.Exists"));
            RuleFor(x => x.SqlFunctionName).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.Parameters.Fields.SqlFunctionName.Required"));
            // NotEmpty only checks presence; the parameter names are not matched against the SQL
            // function here.
            RuleFor(x => x.SqlFunctionParameterNames).NotEmpty().WithMessage(localizationService.GetResource("Web.Formulas.Parameters.Fields.SqlFunctionParameterNames.Required"));
        }
    }
}
