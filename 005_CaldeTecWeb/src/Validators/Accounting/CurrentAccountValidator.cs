using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Validators.Accounting
{
    /// <summary>
    /// Validates a current account (cari): a name is required, and an e-mail, when given, must be
    /// well formed.
    /// </summary>
    public class CurrentAccountValidator : BaseAppValidator<CurrentAccountModel>
    {
        public CurrentAccountValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CurrentAccount.Fields.Name.Required"));

            RuleFor(x => x.Email)
                .EmailAddress()
                .When(x => !string.IsNullOrWhiteSpace(x.Email))
                .WithMessage(localizationService.GetResource("Web.Users.Fields.EmailAddress.Invalid"));
        }
    }
}
