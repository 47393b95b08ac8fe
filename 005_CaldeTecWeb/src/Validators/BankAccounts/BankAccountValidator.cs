using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.BankAccounts;

namespace CaldeTec.Web.Validators.BankAccounts
{
    /// <summary>
    /// Validates a bank account: bank, account name and IBAN are required. The IBAN's uniqueness
    /// is checked by the controller.
    /// </summary>
    public class BankAccountValidator : BaseAppValidator<BankAccountModel>
    {
        public BankAccountValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.BankId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Banks.Accounts.Fields.Bank.Required"));

            RuleFor(x => x.BankAccountName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Banks.Accounts.Fields.BankAccountName.Required"));

            RuleFor(x => x.BankAccountIban)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Banks.Accounts.Fields.BankAccountIban.Required"));
        }
    }
}
