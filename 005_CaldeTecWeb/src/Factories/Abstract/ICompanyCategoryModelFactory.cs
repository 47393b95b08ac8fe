/*
 * Declares one void operation that fills a company category model in place.
 */
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface ICompanyCategoryModelFactory
    {
        void PrepareCompanyCategoryModel(CompanyCategoryModel model);
    }
}
