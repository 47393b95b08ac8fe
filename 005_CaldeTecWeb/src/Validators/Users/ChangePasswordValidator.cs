/*
 * Registers the change-password rules, each with its localized message looked up once when the
 * validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Validators.Users
{
    /// <summary>
    /// Validates the change-password form. The new password follows the same 6 to 20 character
    /// rule as the user form, and the confirmation must match it exactly.
    /// </summary>
    public class ChangePasswordValidator : BaseAppValidator<ChangePasswordModel>
    {
        public ChangePasswordValidator(ILocalizationService localizationService)
        {
            // The old password is only required here, not compared with the stored one.
            RuleFor(x => x.OldPassword)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Account.ChangePassword.Fields.OldPassword.Required"));

            // Both bounds are inclusive: 6 or 20 characters pass, while a 5-character value like
            // "abc12" fails the length rule.
            RuleFor(x => x.NewPassword)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Account.ChangePassword.Fields.NewPassword.Required"))
                .Length(6, 20)
                .WithMessage(localizationService.GetResource("Web.Users.Fields.Password.Length"));

            // Comparison uses string equality, so "Secret1" against "secret1" fails with the
            // mismatch message.
            RuleFor(x => x.ConfirmNewPassword)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Account.ChangePassword.Fields.ConfirmNewPassword.Required"))
                .Equal(x => x.NewPassword)
                .WithMessage(localizationService.GetResource("Account.ChangePassword.Fields.NewPassword.EnteredPasswordsDoNotMatch"));
        }
    }
}
