/*
 * Handles FuelPurchase persistence through one repository, in the same pattern as providers.
 * Inserts and updates are null-checked and stamp CreatedOn or UpdatedOn with local time. Deletion
 * is soft, through IsDeleted, unless a hard delete is asked for, and Get returns a filterable
 * deferred query. Two lookups return deferred queries of the stored reference numbers or
 * transaction dates for one vehicle from a start time on, for callers checking which purchases are
 * already recorded.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Fuel
{
    public class FuelPurchaseService : IFuelPurchaseService
    {
        private readonly IRepository<FuelPurchase> _fuelPurchaseRepository;

        public FuelPurchaseService(IRepository<FuelPurchase> fuelPurchaseRepository)
        {
            _fuelPurchaseRepository = fuelPurchaseRepository;
        }

        public void DeleteFuelPurchase(FuelPurchase fuelPurchase, bool isHardDelete = false)
        {
            if (fuelPurchase == null)
                throw new ArgumentNullException(nameof(fuelPurchase));

            if (!isHardDelete)
            {
                fuelPurchase.IsDeleted = true;
                _fuelPurchaseRepository.Update(fuelPurchase);
            }
            else
            {
                _fuelPurchaseRepository.Delete(fuelPurchase);
            }
        }

        public IQueryable<FuelPurchase> Get(Expression<Func<FuelPurchase, bool>> filter = null)
        {
            return filter == null
                ? _fuelPurchaseRepository.Table
                : _fuelPurchaseRepository.Table.Where(filter);
        }

        public void InsertFuelPurchase(FuelPurchase fuelPurchase)
        {
            if (fuelPurchase == null)
                throw new ArgumentNullException(nameof(fuelPurchase));
            fuelPurchase.CreatedOn = DateTime.Now;
            _fuelPurchaseRepository.Insert(fuelPurchase);
        }

        /// <summary>
        /// One timestamp covers the whole batch, so every item gets the same CreatedOn, and a null
        /// item throws before Insert runs.
        /// </summary>
        public void InsertFuelPurchase(IList<FuelPurchase> fuelPurchase)
        {
            if (fuelPurchase == null)
                throw new ArgumentNullException(nameof(fuelPurchase));

            var now = DateTime.Now;
            for (var i = 0; i < fuelPurchase.Count; i++)
            {
                fuelPurchase[i].CreatedOn = now;
            }

            _fuelPurchaseRepository.Insert(fuelPurchase);
        }

        public void UpdateFuelPurchase(FuelPurchase fuelPurchase)
        {
            if (fuelPurchase == null)
                throw new ArgumentNullException(nameof(fuelPurchase));

            fuelPurchase.UpdatedOn = DateTime.Now;
            _fuelPurchaseRepository.Update(fuelPurchase);
        }
        /// <summary>
        /// The vehicle is matched by id and the start bound is strict. With startTime at 08:00, a
        /// purchase at exactly 08:00 is left out here, but GetExistingTransactionDates includes it
        /// because it uses &gt;=.
        /// </summary>
        public IQueryable<string> GetExistingReferenceNumbers(int vehicleId, DateTime startTime)
        {
            var fuelPurchase = _fuelPurchaseRepository.Table
                .Where(x =>
                    x.TransactionDate > startTime &&
                    x.TransportVehicleId == vehicleId
                )
                .Select(x => x.FuelProviderReferenceNumber)
                .AsQueryable();

            return fuelPurchase;
        }

        public IQueryable<DateTime> GetExistingTransactionDates(string vehiclePlate, DateTime startTime, int? fuelProviderId)
        {
            // The vehicle is matched by plate through the TransportVehicle navigation. When
            // fuelProviderId is null, the provider test compares FuelProviderId with itself, so no
            // particular provider is required.
            var transactions = _fuelPurchaseRepository.Table
                .Where(x => x.TransactionDate >= startTime
                            && x.TransportVehicle.VehiclePlateNumber == vehiclePlate
                            && x.FuelProviderId == (fuelProviderId ?? x.FuelProviderId)
                )
                .Select(x => x.TransactionDate)
                .AsQueryable();

            return transactions;
        }
    }
}
