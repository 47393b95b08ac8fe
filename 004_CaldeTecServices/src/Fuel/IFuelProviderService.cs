/*
 * Declares writes for FuelProvider records, one at a time or as a list, and a filtered IQueryable
 * read in place of id lookups or paging.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Fuel
{
    /// <summary>
    /// Represents a FuelProvider service
    /// </summary>
    public interface IFuelProviderService
    {

        void InsertFuelProvider(FuelProvider fuelProvider);


        /// <summary>
        /// This overload takes a whole list, for batch inserts.
        /// </summary>
        void InsertFuelProvider(IList<FuelProvider> fuelProvider);


        void UpdateFuelProvider(FuelProvider fuelProvider);


        void DeleteFuelProvider(FuelProvider fuelProvider, bool isHardDelete = false);

        IQueryable<FuelProvider> Get(System.Linq.Expressions.Expression<System.Func<FuelProvider, bool>> filter = null);
    }
}
