/*
 * Declares one void operation that loads data into a bonus detail model.
 */
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface IBonusDetailModelFactory
    {
        void LoadBonusDetailModel(BonusDetailModel model);
    }
}
