/*
 * Declares writes for FuelPurchase records, singly or as a list, and a composable filtered query.
 * It also declares two probes that return the reference numbers or transaction dates already on
 * record for a vehicle and a start time.
 */
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Fuel
{

    /// <summary>
    /// Represents a FuelPurchase service
    /// </summary>
    public interface IFuelPurchaseService
    {

        void InsertFuelPurchase(FuelPurchase fuelPurchase);

        void InsertFuelPurchase(IList<FuelPurchase> fuelPurchase);

        void UpdateFuelPurchase(FuelPurchase fuelPurchase);

        void DeleteFuelPurchase(FuelPurchase fuelPurchase, bool isHardDelete = false);

        IQueryable<FuelPurchase> Get(System.Linq.Expressions.Expression<System.Func<FuelPurchase, bool>> filter = null);

        IQueryable<string> GetExistingReferenceNumbers(int vehicleId, System.DateTime startTime);

        /// <summary>
        /// This probe is keyed by plate text rather than by vehicle id, and takes an optional fuel
        /// provider id.
        /// </summary>
        IQueryable<DateTime> GetExistingTransactionDates(string vehiclePlate, System.DateTime startTime, int? fuelProviderId);

    }
}
