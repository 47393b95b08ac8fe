/*
 * Declares insert, update, delete, id lookup and paged search for FuelConsumptionRate records. The
 * search can narrow by an optional rate range given as rateMin and rateMax. It can also narrow by
 * optional vehicle type, region, category, customer, vehicle and material group ids.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Fuel;

namespace CaldeTec.Services.Fuel
{
    /// <summary>
    /// Represents a FuelConsumptionRate service
    /// </summary>
    public interface IFuelConsumptionRateService
    {

        void InsertConsumptionRate(FuelConsumptionRate consumptionRateEntity);


        void UpdateConsumptionRate(FuelConsumptionRate consumptionRateEntity);


        /// <summary>
        /// isHardDelete defaults to false; pass true to request a hard delete.
        /// </summary>
        void DeleteConsumptionRate(FuelConsumptionRate consumptionRateEntity, bool isHardDelete = false);

        FuelConsumptionRate GetConsumptionRateById(int entityId);


        /// <summary>
        /// Gets all consumption rate
        /// </summary>
        IPagedList<FuelConsumptionRate> GetAllConsumptionRates(decimal? rateMin = null, decimal? rateMax = null,
            int? vehicleTypeId = null, int? regionId = null, int? categoryId = null,
            int? customerId = null, int? vehicleId = null, int? materialPGroupId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

    }
}
