/*
 * Prepares region and region list models through two void methods that take only the model.
 */
using CaldeTec.Web.Models.Regions;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IRegionModelFactory
    {
        void PrepareRegionModel(RegionModel model);
        void PrepareRegionListModel(RegionListModel model);
    }
}
