/*
 * Checks the password-recovery request, requiring an email address in a valid format.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Validators.Users
{
    public class PasswordRecoveryValidator : BaseAppValidator<PasswordRecoveryModel>
    {
        public PasswordRecoveryValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Email).NotEmpty().WithMessage(localizationService.GetResource("Account.PasswordRecovery.Email.Required"));
            // This is a separate rule, so a blank email can give both the required and the format
            // message.
            RuleFor(x => x.Email).EmailAddress().WithMessage(localizationService.GetResource("Common.WrongEmail"));
        }
    }
}
