/*
 * Validates a watch-list filter so that it names at least an owner company or a loading country,
 * and it requires a loading city whenever no owner company is given. Each rule passes as soon as
 * the owner company has a value, so the company alone is enough.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestWatchListValidator : BaseAppValidator<TransportRequestWatchListModel>
    {
        public TransportRequestWatchListValidator(ILocalizationService localizationService) : base()
        {
            RuleFor(x => x.TransportRequestOwnerCompanyId).Must((model, transportRequestOwnerCompanyId) => {
                if (model.LoadingCountryId.HasValue)
                    return true;
                return transportRequestOwnerCompanyId != null;
            }).WithMessage(localizationService.GetResource("Web.TransportRequests.WatchLists.Fields.TransportRequestOwnerCompanyId.RequiredIfNoCountry"));

            // With no company and no country, this rule and the company rule both fail, and the
            // city rule fails as well if no city is set. With only a country set, the city is
            // still required.
            RuleFor(x => x.LoadingCountryId).Must((model, loadingCountryId) => {
                if (model.TransportRequestOwnerCompanyId.HasValue)
                    return true;
                return loadingCountryId != null;
            }).WithMessage(localizationService.GetResource("Web.TransportRequests.WatchLists.Fields.LoadingCountryId.RequiredIfNoOwnerCompany"));

            RuleFor(x => x.LoadingCityId).Must((model, LoadingCityId) => {
                if (model.TransportRequestOwnerCompanyId.HasValue)
                    return true;
                return LoadingCityId != null;
            }).WithMessage(localizationService.GetResource("Web.TransportRequests.WatchLists.Fields.LoadingCityId.RequiredIfNoOwnerCompany"));
        }
    }
}
