/*
 * Prepares material and material list models through two void methods that take only the model.
 */
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IMaterialModelFactory
    {
        void PrepareMaterialModel(MaterialModel model);
        void PrepareMaterialListModel(MaterialListModel model);
    }
}
