/*
 * Validates a transport vehicle expense: the expense type, vehicle, amount, date and year must all
 * be non-empty, and the amount must also be above zero.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Validators.Expenses
{
    public class TransportVehicleExpenseModelValidator : BaseAppValidator<TransportVehicleExpenseModel>
    {
        public TransportVehicleExpenseModelValidator(ILocalizationService localizationService)
        {
            #region Rules

            // NotEmpty rejects null and a type's default value, such as 0 for a numeric id.
            RuleFor(x => x.ExpenseTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.Fields.ExpenseType.Required"));

            RuleFor(x => x.TransportVehicleId).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.Fields.TransportVehicle.Required"));

            // A negative amount such as -10 is not empty, so it is GreaterThan that rejects it.
            RuleFor(x => x.ExpenseAmount).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.Fields.ExpenseAmount.Required"))
                .GreaterThan(decimal.Zero).WithMessage(localizationService.GetResource("Web.Expenses.Fields.ExpenseAmount.GreaterThanZero"));

            RuleFor(x => x.ExpenseDate).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.Fields.ExpenseDate.Required"));

            RuleFor(x => x.ExpenseYear).NotEmpty().WithMessage(localizationService.GetResource("Web.Expenses.Fields.ExpenseYear.Required"));

            #endregion Rules
        }
    }
}
