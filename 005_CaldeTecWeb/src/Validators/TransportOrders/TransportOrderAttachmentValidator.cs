/*
 * Checks an attachment form: the document, route and attachment-type ids may be left null, but any
 * id supplied must be positive, and a description, if present, must be 1 to 100 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderAttachmentValidator : BaseAppValidator<TransportOrderAttachmentModel>
    {
        public TransportOrderAttachmentValidator(ILocalizationService localizationService) : base()
        {
            // The When clause covers the Must before it, so a null id skips the check while 0 or
            // -5 fails with the message.
            RuleFor(x => x.DocumentId)
                .Must((model, documentId) => documentId > 0)
                .When(x => x.DocumentId != null)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Attachments.Fields.DocumentId.Required"));

            // FluentValidation's length check passes a null string, so only an empty string or one
            // over 100 characters, such as 101, fails.
            RuleFor(x => x.Description)
                .Length(1, 100)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Attachments.Fields.Description.Length"));

            RuleFor(x => x.TransportOrderVehicleRouteId)
                .Must((model, transportOrderVehicleRouteId) => transportOrderVehicleRouteId > 0)
                .When(x => x.TransportOrderVehicleRouteId != null)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Attachments.Fields.TransportOrderVehicleRouteId.Required"));

            RuleFor(x => x.TransportOrderAttachmentTypeId)
                .Must((model, transportAttachmentTypeId) => transportAttachmentTypeId > 0)
                .When(x => x.TransportOrderAttachmentTypeId != null)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Attachments.Fields.TransportOrderAttachmentTypeId.Required"));
        }
    }
}
