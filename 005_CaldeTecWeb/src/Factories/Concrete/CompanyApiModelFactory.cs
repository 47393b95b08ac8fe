/*
 * Builds the company drop-down lists for two view models: a list model that filters by company and
 * a single-record model that picks one company. Companies are loaded once and shared by both
 * lists. Each company becomes an option, and the one whose id matches the model's current id is
 * marked selected. A localized option with an empty value is then put at the top of each list and
 * is selected when no id is set. Either model may be null, and its list is then not built.
 */
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Companies;
using System.Web.Mvc;
using System.Linq;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CompanyApiModelFactory : ICompanyApiModelFactory
    {
        private readonly ICompanyService _companyService;
        private readonly ILocalizationService _localizationService;

        public CompanyApiModelFactory(
                ICompanyService companyService,
                ILocalizationService localizationService
            ) {
            _companyService = companyService;
            _localizationService = localizationService;
        }

        public void PrepareCompanyApiModels(CompanyApiListModel companyApiListModel
                , CompanyApiModel companyApiModel)
        {
            // ToList reads the companies once, so both lists below use the same results without a
            // second query.
            var availableCompanies = _companyService.GetAllCompanies().ToList();
            if (companyApiListModel != null)
            {
                companyApiListModel.AvailableCompanies = availableCompanies
                        .Select(x => new SelectListItem()
                        {
                            Selected = companyApiListModel.SearchCompanyId == x.Id,
                            Text = x.CompanyName,
                            Value = x.Id.ToString()
                        }).ToList();

                // The empty-value option goes at index 0 so it shows first. With SearchCompanyId
                // null, "All" is selected and no company is; with SearchCompanyId 5, only company
                // 5 is selected.
                companyApiListModel.AvailableCompanies.Insert(0, new SelectListItem()
                {
                    Selected = !companyApiListModel.SearchCompanyId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });
            }

            if (companyApiModel != null)
            {
                companyApiModel.AvailableCompanies = availableCompanies
                        .Select(x => new SelectListItem()
                        {
                            Selected = companyApiModel.CompanyId == x.Id,
                            Text = x.CompanyName,
                            Value = x.Id.ToString()
                        }).ToList();

                // Same pattern as the list model, but the top option uses the "Choose" prompt, and
                // CompanyId decides which option is selected.
                companyApiModel.AvailableCompanies.Insert(0, new SelectListItem()
                {
                    Selected = !companyApiModel.CompanyId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });
            }
        }
    }
}
