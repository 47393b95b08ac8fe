/*
 * Prepares promotion list and single models through two void methods that take only the model.
 */
using CaldeTec.Web.Models.Promotions;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IPromotionModelFactory
    {
        void PreparePromotionListModel(PromotionListModel model);
        void PreparePromotionModel(PromotionModel model);
    }
}
