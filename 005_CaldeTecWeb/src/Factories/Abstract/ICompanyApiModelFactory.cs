/*
 * Declares one operation that fills a company API list model and a single model together.
 */
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface ICompanyApiModelFactory
    {
        void PrepareCompanyApiModels(CompanyApiListModel companyApiListModel, CompanyApiModel companyApiModel);
    }
}
