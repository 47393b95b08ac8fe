/*
 * Validates an email account's settings: sender address and display name, incoming and outgoing
 * host and port, and login credentials. Every text field is required and capped at 255 characters.
 * The address must also be in email form, and both ports must be positive. Messages come from
 * localization resources read once when the validator is constructed.
 */
#region Imports

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Messages;

#endregion



namespace CaldeTec.Web.Validators.Messages
{
    public class EmailAccountValidator : BaseAppValidator<EmailAccountModel>
    {
        public EmailAccountValidator(ILocalizationService localizationService)
            : base()
        {
            // A null address fails NotEmpty and Length but not EmailAddress, which skips null.
            // Text without an @, such as "admin", fails only EmailAddress.
            RuleFor(x => x.Email)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Email.Required"))
               .EmailAddress()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Email.Invalid"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Email.Length"));

            RuleFor(x => x.DisplayName)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.DisplayName.Required"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.DisplayName.Length"));

            RuleFor(x => x.IncomingHost)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.IncomingHost.Required"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.IncomingHost.Length"));

            // A negative port fails only GreaterThan(0). No upper limit is enforced, so a value
            // like 70000 passes.
            RuleFor(x => x.IncomingPort)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.IncomingPort.Required"))
               .GreaterThan(0)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.IncomingPort.GreaterThanZero"));

            RuleFor(x => x.OutgoingHost)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.OutgoingHost.Required"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.OutgoingHost.Length"));

            RuleFor(x => x.OutgoingPort)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.OutgoingPort.Required"))
               .GreaterThan(0)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.OutgoingPort.GreaterThanZero"));

            // Username and password are both required, so this validator rejects an account whose
            // username or password is empty.
            RuleFor(x => x.Username)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Username.Required"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Username.Length"));

            RuleFor(x => x.Password)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Password.Required"))
               .Length(1, 255)
               .WithMessage(localizationService.GetResource("Web.EmailAccounts.Fields.Password.Length"));
        }
    }
}
