/*
 * Prepares fuel unit price list and single models through two void methods that take only the
 * model.
 */
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IFuelUnitPriceModelFactory
    {
        void PrepareFuelUnitPriceListModel(FuelUnitPriceListModel model);
        void PrepareFuelUnitPriceModel(FuelUnitPriceModel model);
    }
}
