/*
 * Validates the sign-up form, which gathers company data (name, phone, tax number) and the first
 * user's contact data. It also requires the terms box to be ticked and the email to be typed
 * twice. Every message comes from the localization service when the validator is built.
 */
#region

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

#endregion

namespace CaldeTec.Web.Validators.Users
{
    public class RegisterValidator : BaseAppValidator<RegisterModel>
    {
        public RegisterValidator(ILocalizationService localizationService)
        {
            // An unticked box (false) fails, so registration cannot go ahead without accepting.
            RuleFor(x => x.IsAccepted).Equal(true).WithMessage(localizationService.GetResource("Account.Register.Fields.IsAccepted.Unchecked"));

            RuleFor(x => x.CompanyName)
            .NotEmpty().WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Required"))
            .Length(3, 500).WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Length"));

            RuleFor(x => x.CompanyPhone)
             .NotEmpty().WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Required"))
             .Length(7, 50).WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Length"));

            // Length(10) means exactly ten characters. Both 9 and 11 fail.
            RuleFor(x => x.TaxNumber)
             .NotEmpty().WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxNumber.Required"))
             .Length(10).WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxNumber.Length"));

            RuleFor(x => x.Email)
              .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.Email.Required"))
              .EmailAddress().WithMessage(localizationService.GetResource("Web.Users.Fields.EmailAddress.Invalid"));
            RuleFor(x => x.ConfirmEmail)
                .NotEmpty().WithMessage(localizationService.GetResource("Account.Register.Fields.ConfirmEmail.Required"))
                .EmailAddress().WithMessage(localizationService.GetResource("Web.Users.Fields.EmailAddress.Invalid"))
                .Equal(x => x.Email).WithMessage(localizationService.GetResource("Account.Register.Fields.ConfirmEmail.DoesNotMatch"));

            // These names are only required; unlike UserInfoValidator, no length limit is set
            // here.
            RuleFor(x => x.FirstName).NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.FirstName.Required"));
            RuleFor(x => x.LastName).NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.LastName.Required"));
            // The mobile phone uses the same 7–50 range as the company phone.
            RuleFor(x => x.MobilePhone)
                .NotEmpty().WithMessage(localizationService.GetResource("Account.Register.Fields.MobilePhone.Required"))
                .Length(7, 50).WithMessage(localizationService.GetResource("Account.Register.Fields.MobilePhone.Length"));
        }
    }
}
