/*
 * Validates a manual credit transaction. The description is capped at 500 characters, and the
 * credit amount must be non-zero, so both positive and negative amounts pass.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Validators.Membership
{
    public class UserCreditTransactionValidator : BaseAppValidator<UserCreditTransactionModel>
    {
        #region Ctor

        public UserCreditTransactionValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Description)
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.Membership.UserCreditTransaction.Fields.Description.Length"));

            // A negative amount such as -5 passes both checks; only zero is rejected, with the
            // NotEqualZero message.
            RuleFor(x => x.Credits)
                .NotEmpty().WithMessage(localizationService.GetResource("Web.Membership.UserCreditTransaction.Fields.Description.Required"))
                .NotEqual(0).WithMessage(localizationService.GetResource("Web.Membership.UserCreditTransaction.Fields.Description.NotEqualZero"));
        }

        #endregion
    }
}
