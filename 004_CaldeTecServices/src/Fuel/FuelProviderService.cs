/*
 * Wraps a FuelProvider repository with null checks, timestamping and a choice between soft and
 * hard deletion, and passes every write straight to the repository. Inserts stamp CreatedOn and
 * updates stamp UpdatedOn with local time before the repository call. Get hands back the
 * repository's Table as a deferred query, narrowed by an optional filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Fuel;

namespace CaldeTec.Services.Fuel
{
    public class FuelProviderService : IFuelProviderService
    {
        private readonly IRepository<FuelProvider> _fuelProviderRepository;

        public FuelProviderService(IRepository<FuelProvider> fuelProviderRepository)
        {
            _fuelProviderRepository = fuelProviderRepository;
        }

        /// <summary>
        /// By default the row stays stored: IsDeleted is set and saved through Update, so Get still
        /// returns it unless the caller's filter excludes IsDeleted rows. Passing isHardDelete as
        /// true removes the row through Delete instead.
        /// </summary>
        public void DeleteFuelProvider(FuelProvider fuelProvider, bool isHardDelete = false)
        {
            if (fuelProvider == null)
                throw new ArgumentNullException(nameof(fuelProvider));

            if (!isHardDelete)
            {
                fuelProvider.IsDeleted = true;
                _fuelProviderRepository.Update(fuelProvider);
            }
            else
            {
                _fuelProviderRepository.Delete(fuelProvider);
            }
        }

        public IQueryable<FuelProvider> Get(Expression<Func<FuelProvider, bool>> filter = null)
        {
            return filter == null
                ? _fuelProviderRepository.Table
                : _fuelProviderRepository.Table.Where(filter);
        }

        public void InsertFuelProvider(FuelProvider fuelProvider)
        {
            if (fuelProvider == null)
                throw new ArgumentNullException(nameof(fuelProvider));
            fuelProvider.CreatedOn = DateTime.Now;
            _fuelProviderRepository.Insert(fuelProvider);
        }

        /// <summary>
        /// DateTime.Now is read once, so every item in the batch gets the same CreatedOn. An empty
        /// list still reaches Insert, and a null item throws before anything is inserted.
        /// </summary>
        public void InsertFuelProvider(IList<FuelProvider> fuelProvider)
        {
            if (fuelProvider == null)
                throw new ArgumentNullException(nameof(fuelProvider));

            var now = DateTime.Now;
            for (var i = 0; i < fuelProvider.Count; i++)
            {
                fuelProvider[i].CreatedOn = now;
            }

            _fuelProviderRepository.Insert(fuelProvider);
        }

        public void UpdateFuelProvider(FuelProvider fuelProvider)
        {
            if (fuelProvider == null)
                throw new ArgumentNullException(nameof(fuelProvider));

            fuelProvider.UpdatedOn = DateTime.Now;
            _fuelProviderRepository.Update(fuelProvider);
        }

    }
}
