/*
 * Validates an expense type. Its name is required and, ignoring case, must not match the name of
 * any other stored expense type, and at least one user role must be selected.
 */
using FluentValidation;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Expenses;
using System.Linq;

namespace CaldeTec.Web.Validators.Expenses
{
    public class ExpenseTypeModelValidator : BaseAppValidator<ExpenseTypeModel>
    {
        public ExpenseTypeModelValidator(ILocalizationService localizationService, IExpenseTypeService expenseTypeService)
        {
            #region Rules

            RuleFor(x => x.ExpenseTypeName).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.ExpenseTypes.Fields.ExpenseTypeName.Required"))
                .Must((model, expenseTypeName) =>
            {
                // Null or empty names pass here, which leaves them to NotEmpty and keeps
                // ToUpperInvariant away from a null value.
                if (string.IsNullOrEmpty(expenseTypeName))
                    return true;
                // Skipping the model's own Id lets an edit keep its name. A new entry "FUEL" with
                // Id 0 fails against a stored "Fuel" with Id 3, while editing Id 3 passes.
                return expenseTypeService.GetExpenseTypes().FirstOrDefault(x => x.Id != model.Id && x.ExpenseTypeName.ToUpperInvariant() == expenseTypeName.ToUpperInvariant()) == null;
            }).WithMessage(localizationService.GetResource("Web.Expenses.ExpenseTypes.Fields.ExpenseTypeName.Exists"));

            RuleFor(x => x.SelectedUserRoleIds).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.ExpenseTypes.Fields.SelectedUserRoles.Required"));

            #endregion Rules
        }
    }
}
