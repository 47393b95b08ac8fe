/*
 * Defines FluentValidation rules for a UETDSFreight. Sender and receiver names, loading and
 * unloading country codes, dates and times, and the quantity must be present. City and district
 * codes must be above zero. By FluentValidation's default, every rule is evaluated, so a single
 * call can report several failures, each with its own formatted message.
 */
using FluentValidation;
using TelneRen.Concrete.Constants.Errors;

namespace TelneRen.Concrete.Validators
{
    public class UETDSExpeditionFreightValidator : AbstractValidator<UETDSFreight>
    {
        /// <summary>
        /// All rules are registered once here, and each message is formatted when the validator is
        /// constructed, not on each validation.
        /// </summary>
        public UETDSExpeditionFreightValidator()
        {
            // For strings, NotEmpty rejects null, empty and whitespace-only values, so a name of "
            // " fails with "Sender name cannot be null or empty.".
            RuleFor(x => x.SenderName).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.SenderName));
            RuleFor(x => x.ReceiverName).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.ReceiverName));

            RuleFor(x => x.LoadingCountryCode).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.LoadingCountryCode));
            // GreaterThan(0) passes only values above zero, so 0 and -3 both fail with the
            // formatted message.
            RuleFor(x => x.LoadingCityCode).GreaterThan(0).WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeLowerOrEqualThanZero, ErrorField.LoadingCityCode));
            RuleFor(x => x.LoadingDistrictCode).GreaterThan(0).WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeLowerOrEqualThanZero, ErrorField.LoadingDistrictCode));

            RuleFor(x => x.UnloadingCountryCode).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.UnloadingCountryCode));
            RuleFor(x => x.UnloadingCityCode).GreaterThan(0).WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeLowerOrEqualThanZero, ErrorField.UnloadingCityCode));
            RuleFor(x => x.UnloadingDistrictCode).GreaterThan(0).WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeLowerOrEqualThanZero, ErrorField.UnloadingDistrictCode));

            // For a value-type property, NotEmpty also fails on the type's default value, such as
            // 0 or DateTime.MinValue.
            RuleFor(x => x.LoadingDate).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.LoadingDate));
            RuleFor(x => x.LoadingTime).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.LoadingTime));
            RuleFor(x => x.UnloadingDate).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.UnloadingDate));
            RuleFor(x => x.UnloadingTime).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.UnloadingTime));
            RuleFor(x => x.FreightQuantity).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.FreightQuantity));
        }
    }
}
