using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Validators.Users
{
    /// <summary>
    /// Validates the login form: the e-mail is required and must be well formed. The credentials
    /// themselves are checked by the controller.
    /// </summary>
    public class LoginValidator : BaseAppValidator<LoginModel>
    {
        public LoginValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Email).NotEmpty().WithMessage(localizationService.GetResource("Account.Login.Fields.Email.Required"));
            RuleFor(x => x.Email).EmailAddress().WithMessage(localizationService.GetResource("Common.WrongEmail"));
        }
    }
}
