/*
 * Ensures that an invitation names the company being invited, and reports a localized error
 * otherwise.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestInviteeValidator : BaseAppValidator<TransportRequestInviteeModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestInviteeValidator(ILocalizationService localizationService)
        {
            // NotEmpty rejects both a missing id and the type's default value, such as 0 for a
            // numeric id.
            RuleFor(x => x.InvitedCompanyId)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequest.Invitees.Fields.InvitedCompanyId.Required"));
        }
    }
}
