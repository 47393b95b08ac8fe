/*
 * Declares storage and lookup of CompanyApi records: insert, update, delete with an optional
 * hard-delete flag, lookup by id, and a paged search by company, API name, customer code and
 * deleted state.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Services.Companies
{
    public interface ICompanyApiService
    {
        void InsertCompanyApi(CompanyApi companyApi);
        void UpdateCompanyApi(CompanyApi companyApi);
        void DeleteCompanyApi(CompanyApi companyApi, bool isHardDelete = false);

        CompanyApi GetCompanyApiById(int companyApiId);

        IPagedList<CompanyApi> GetCompanyApis(int? companyId = null,
        string apiName = null,
        string apiCustomerCode = null,
        bool showDeleted = false,
        int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
