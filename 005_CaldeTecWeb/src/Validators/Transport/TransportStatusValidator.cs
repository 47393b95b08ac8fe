/*
 * Checks a transport status model: the description is required and limited to 1 to 250 characters,
 * and the status sequence must be non-empty. Messages are looked up once, when the validator is
 * built.
 */
using FluentValidation;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Localization;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Transport;
using CaldeTec.Web.Models.UETDS;

namespace CaldeTec.Web.Validators.Transport
{
	public class TransportStatusValidator : BaseAppValidator<TransportStatusModel>
	{
		public TransportStatusValidator(ILocalizationService localizationService)
		{
			RuleFor(x => x.TransportStatusDescription)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportStatus.Fields.TransportStatusDescription.Required"))
				.Length(1, 250)
				.WithMessage(localizationService.GetResource("Web.TransportStatus.Fields.TransportStatusDescription.Length"));

			// NotEmpty also fails on a value type's default value, so a numeric sequence of 0 is
			// rejected.
			RuleFor(x => x.StatusSequence)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportStatus.Fields.StatusSequence.Required"));

		}
	}
}
