/*
 * Validates a membership package purchase. A payment type must be chosen, and a bank account is
 * required only when that payment type is a transfer to an account.
 */
using FluentValidation;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Validators.Membership
{
    public class MembershipPackagePurchaseValidator : BaseAppValidator<MembershipPackagePurchaseModel>
    {
        #region Ctor

        public MembershipPackagePurchaseValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.PaymentTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Purchase.PaymentTypeId.Required"));

            RuleFor(x => x.BankAccountId)
                .Must((model, bankAccountId) =>
                {
                    // This rule reads the model's PaymentType, not the PaymentTypeId checked
                    // above. For a transfer the account id must be positive, so 0 fails; every
                    // other payment type passes whatever the account value is.
                    var paymentType = model.PaymentType;

                    if (paymentType == PaymentType.TransferAccount)
                    {
                        return bankAccountId > 0;
                    }

                    return true;
                })
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Purchase.BankAccountId.Required"));
        }
        #endregion
    }
}
