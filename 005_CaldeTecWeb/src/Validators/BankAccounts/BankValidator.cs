using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.BankAccounts;

namespace CaldeTec.Web.Validators.BankAccounts
{
    /// <summary>
    /// Validates a bank: name and operating country are required. The name's uniqueness is
    /// checked by the controller.
    /// </summary>
    public class BankValidator : BaseAppValidator<BankModel>
    {
        public BankValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.BankName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Banks.Fields.BankName.Required"));

            RuleFor(x => x.OperatingCountryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Banks.Fields.OperatingCountry.Required"));
        }
    }
}
