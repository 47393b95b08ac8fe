/*
 * Validates CompanyApiModel: a company must be chosen, and ApiName must be non-empty and not
 * already used by another API entry of the same company.
 */
using FluentValidation;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Companies;
using System.Linq;

namespace CaldeTec.Web.Validators.Companies
{
    public class CompanyApiModelValidator : BaseAppValidator<CompanyApiModel>
    {
        public CompanyApiModelValidator(ILocalizationService localizationService, ICompanyApiService companyApiService)
        {
            RuleFor(x => x.CompanyId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CompanyApi.Fields.Company.Required"));

            RuleFor(x => x.ApiName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CompanyApi.Fields.ApiName.Required"))
                .Must((model, apiName) => companyApiService.
                    GetCompanyApis(model.CompanyId, apiName, pageIndex: 0, pageSize: int.MaxValue)
                    .FirstOrDefault(x => x.Id != model.Id && x.ApiName == apiName) == null)
                .WithMessage(localizationService.GetResource("Web.CompanyApi.Fields.ApiName.Exists"));
        }
    }
}
