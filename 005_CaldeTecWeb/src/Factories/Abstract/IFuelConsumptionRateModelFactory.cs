/*
 * Prepares fuel consumption rate and rate list models, each through a void method that takes only
 * the model.
 */
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IFuelConsumptionRateModelFactory
    {
        void PrepareConsumptionRateModel(FuelConsumptionRateModel model);
        void PrepareConsumptionRateListModel(FuelConsumptionRateListModel model);
    }
}
