/*
 * Defines FluentValidation rules for a UETDSExpedition. The first plate, the first driver identity
 * number, and the start and finish dates and times must each be present. Each failure carries a
 * message built from ErrorMessageTemplete and an ErrorField label.
 */
using FluentValidation;
using TelneRen.Concrete.Constants.Errors;

namespace TelneRen.Concrete.Validators
{
    public class UETDSExpeditionValidator : AbstractValidator<UETDSExpedition>
    {
        public UETDSExpeditionValidator()
        {
            // Only the first plate and the first driver are required here.
            RuleFor(x => x.Plate1).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.Plate1));
            RuleFor(x => x.Driver1IdentityNumber).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.Driver1IdentityNumber));

            // Start and finish values are only checked for presence, and nothing here compares the
            // finish with the start.
            RuleFor(x => x.StartedDate).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.StartedDate));
            RuleFor(x => x.StartedTime).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.StartedTime));

            RuleFor(x => x.FinishedDate).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.FinishedDate));
            RuleFor(x => x.FinishedTime).NotEmpty().WithMessage(string.Format(ErrorMessageTemplete.FieldCannotBeNullOrEmpty, ErrorField.FinishedTime));
        }
    }
}
