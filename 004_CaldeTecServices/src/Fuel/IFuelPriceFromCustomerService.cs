using CaldeTec.Core;
using CaldeTec.Core.Domain.Fuel;

namespace CaldeTec.Services.Fuel
{
    /// <summary>
    /// Represents a FuelPriceCustomer service
    /// </summary>
    public interface IFuelPriceFromCustomerService
    {

        /// <summary>
        /// The summary on GetAllFuelPricesFromCustomers does not document companyId, pageIndex or
        /// pageSize. companyId is the second parameter, ahead of customerId.
        /// </summary>
        void InsertFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer);


        void UpdateFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer);


        /// <summary>
        /// isHardDelete defaults to false. Callers must pass true for a hard delete.
        /// </summary>
        void DeleteFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer, bool isHardDelete = false);

        /// <summary>
        /// Looks up one record by id. All filters of the paged getter are nullable except
        /// showDeleted.
        /// </summary>
        FuelPriceFromCustomer GetFuelPriceFromCustomerById(int entityId);


        /// <summary>
        /// Gets all fuel price customers
        /// </summary>
        /// <param name="fuelPrice">Fuel price</param>
        /// <param name="customerId">Customer ID</param>
        /// <param name="destinationId">Destination ID</param>
        /// <param name="showDeleted">Show deleted record flag</param>
        /// <returns>Fuel price customers</returns>
        IPagedList<FuelPriceFromCustomer> GetAllFuelPricesFromCustomers(decimal? fuelPrice = null, int? companyId = null,
            int? customerId = null, int? destinationId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

    }
}
