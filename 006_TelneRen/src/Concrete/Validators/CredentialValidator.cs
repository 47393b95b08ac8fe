/*
 * Requires a non-empty Username and Password; FluentValidation's NotEmpty also rejects
 * whitespace-only strings.
 */
using FluentValidation;
using TelneRen.Concrete.Constants.Errors;


namespace TelneRen.Concrete.Validators
{
    public class CredentialValidator : AbstractValidator<UETDSCredentials>
    {
        public CredentialValidator()
        {
            // The rules are independent, so missing both fields yields two messages.
            RuleFor(x => x.Username).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.Username));
            RuleFor(x => x.Password).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.Password));
        }
    }
}
