/*
 * Prepares material product group and group list models through two void methods that take only
 * the model.
 */
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IMaterialProductGroupModelFactory
    {
        void PrepareMaterialProductGroupModel(MaterialProductGroupModel model);
        void PrepareMaterialProductGroupListModel(MaterialProductGroupListModel model);
    }
}
