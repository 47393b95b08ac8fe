/*
 * Checks a loading type form model before it is saved. The description must be present and 1 to 50
 * characters long. The UETDS code must be present and must not be held by any other loading type.
 * Messages are resolved from localized resources once, when the validator is built.
 */
using FluentValidation;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Transport;
using System.Linq;

namespace CaldeTec.Web.Validators.Transport
{
	public class LoadingTypeValidator : BaseAppValidator<LoadingTypeModel>
	{
		public LoadingTypeValidator(ILocalizationService localizationService, ITransportRequestDestinationService transportRequestDestinationService)
		{
			RuleFor(x => x.Description)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.Transport.LoadingTypes.Fields.Description.Required"))
				.Length(1, 50)
				.WithMessage(localizationService.GetResource("Web.Transport.LoadingTypes.Fields.Description.Length"));

			RuleFor(x => x.UetdsCode)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.Transport.LoadingTypes.Fields.UetdsCode.Required"))
				.Must((model, uetdsCode) =>
				{
					// Page 0 with a page size of int.MaxValue asks for the whole list in one page,
					// and the list is fetched anew each time this rule runs.
					var loadingTypes = transportRequestDestinationService.GetAllLoadingTypes(pageIndex: 0, pageSize: int.MaxValue);
					// The comparison is exact and case-sensitive. The model's own id is
					// excluded, so an existing loading type saved with its unchanged code passes.
					return loadingTypes.FirstOrDefault(x => x.UetdsCode == uetdsCode && x.Id != model.Id) == null;
				}).WithMessage(localizationService.GetResource("Web.Transport.LoadingTypes.Fields.UetdsCode.Exists"));
		}
	}
}
