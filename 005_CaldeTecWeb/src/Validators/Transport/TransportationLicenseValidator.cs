/*
 * Checks a transportation license model: the license name and the license code are each required
 * and must be 2 to 250 characters long.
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
	public class TransportationLicenseValidator : BaseAppValidator<TransportationLicenseModel>
	{
		public TransportationLicenseValidator(ILocalizationService localizationService)
		{
			// NotEmpty reports a missing value, and Length then rejects a one-character value such
			// as "A", which NotEmpty lets through.
			RuleFor(x => x.LicenseName)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportationLicense.Fields.LicenseName.Required"))
				.Length(2, 250)
				.WithMessage(localizationService.GetResource("Web.TransportationLicense.Fields.LicenseName.Length"));

			RuleFor(x => x.LicenseCode)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportationLicense.Fields.LicenseCode.Required"))
				.Length(2, 250)
				.WithMessage(localizationService.GetResource("Web.TransportationLicense.Fields.LicenseCode.Length"));
		}
	}
}
