/*
 * Checks a transport type model: the name and the UETDS code are both required, and neither may
 * match the same field of another transport type. Each uniqueness rule fetches the transport type
 * list on its own and scans it in memory, so one validation makes two service calls. Excluding the
 * model's own id lets an edited record keep its current values.
 */
using FluentValidation;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Transport;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Transport;
using CaldeTec.Web.Models.UETDS;
using System.Linq;

namespace CaldeTec.Web.Validators.Transport
{
	public class TransportTypeModelValidator : BaseAppValidator<TransportTypeModel>
	{
		public TransportTypeModelValidator(ILocalizationService localizationService, ITransportTypeService transportTypeService)
		{
			RuleFor(x => x.TransportTypeName)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportTypes.Fields.TransportTypeName.Required"))
				.Must((model, transportTypeName) =>
				{
					var availableTransportTypes = transportTypeService.GetTransportTypes(null, null, true, null);
					// The string match is exact and case-sensitive, so "Truck" and "truck" count
					// as different names.
					return availableTransportTypes.FirstOrDefault(x => x.Id != model.Id && x.TransportTypeName == transportTypeName) == null;
				}).WithMessage(localizationService.GetResource("Web.TransportTypes.Fields.TransportTypeName.Exists"));

			RuleFor(x => x.UetdsCode)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.TransportTypes.Fields.UetdsCode.Required"))
				.Must((model, uetdsCode) =>
				{
					var availableTransportTypes = transportTypeService.GetTransportTypes(null, null, true, null);
					return availableTransportTypes.FirstOrDefault(x => x.Id != model.Id && x.UetdsCode == uetdsCode) == null;
				}).WithMessage(localizationService.GetResource("Web.TransportTypes.Fields.UetdsCode.Exists"));

		}
	}
}
