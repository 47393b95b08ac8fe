/*
 * Declares void operations that fill company view models in place. The single-company model and
 * the info model are built from a Company entity, while the finder, list and
 * transportation-licenses models receive only the model.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICompanyModelFactory
    {
        void PrepareCompanyModel(CompanyModel model, Company company);

        void PrepareCompanyTransportationLicensesListModel(CompanyTransportationLicensesListModel model);

        void PrepareCompanyFinderListModel(CompanyFinderListModel model);

        void PrepareCompanyListModel(CompanyListModel model);

        void PrepareCompanyInfoModel(CompanyInfoModel model, Company company);
    }
}
