/*
 * Prepares customer fuel price models; the single-model method also takes the
 * FuelPriceFromCustomer domain entity, while the list method takes only its model.
 */
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IFuelPriceCustomerModelFactory
    {
        void PrepareFuelPriceFromCustomerListModel(FuelPriceFromCustomerListModel model);
        void PrepareFuelPriceFromCustomerModel(FuelPriceFromCustomerModel model, FuelPriceFromCustomer fuelPriceFromCustomer);
    }
}
