/*
 * Declares storage for FuelUnitPrice records and two ways to read them. One is a composable
 * IQueryable built from a filter expression; the other is a paged list filtered by destination and
 * fuel provider ids.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Linq;

namespace CaldeTec.Services.Fuel
{
    /// <summary>
    /// Represents a FuelUnitPrice service
    /// </summary>
    public interface IFuelUnitPriceService
    {

        void InsertFuelUnitPrice(FuelUnitPrice fuelUnitPrice);

        void UpdateFuelUnitPrice(FuelUnitPrice fuelUnitPrice);

        /// <summary>
        /// Pass true for isHardDelete to request a hard delete; it defaults to false.
        /// </summary>
        void DeleteFuelUnitPrice(FuelUnitPrice fuelUnitPrice, bool isHardDelete = false);

        IQueryable<FuelUnitPrice> Get(System.Linq.Expressions.Expression<System.Func<FuelUnitPrice, bool>> filter = null);

        IPagedList<FuelUnitPrice> GetAllFuelUnitPrices(int? transportDestinationId = null,
                   int? fuelProviderId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
