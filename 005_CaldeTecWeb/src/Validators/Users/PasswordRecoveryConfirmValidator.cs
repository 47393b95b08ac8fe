/*
 * Two rules only: the new password must be present and 6 to 20 characters long, and the
 * confirmation must be present and match it.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Validators.Users
{
    /// <summary>
    /// Validates the new password set through a recovery link, with the same rules as a password
    /// change.
    /// </summary>
    public class PasswordRecoveryConfirmValidator : BaseAppValidator<PasswordRecoveryConfirmModel>
    {
        public PasswordRecoveryConfirmValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.NewPassword)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Account.PasswordRecovery.NewPassword.Required"))
                .Length(6, 20)
                .WithMessage(localizationService.GetResource("Web.Users.Fields.Password.Length"));

            // Equal compares against the NewPassword value on the same model, case-sensitively, so
            // "Secret1" against "secret1" fails with the mismatch message. The confirmation has no
            // length check of its own.
            RuleFor(x => x.ConfirmNewPassword)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Account.PasswordRecovery.ConfirmNewPassword.Required"))
                .Equal(x => x.NewPassword)
                .WithMessage(localizationService.GetResource("Account.PasswordRecovery.NewPassword.EnteredPasswordsDoNotMatch"));
        }
    }
}
