/*
 * Keeps FuelConsumptionRate rows through one repository, stamping creation and update times on the
 * way in and offering a filtered, paged listing. Deletion is soft by default: the row stays and is
 * flagged IsDeleted. The listing hides flagged rows unless showDeleted is set, but the lookup by
 * id still returns them. The service holds no state beyond the repository, so every call reads or
 * writes it directly.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Linq;

namespace CaldeTec.Services.Fuel
{
	/// <summary>
	/// Stores fuel consumption rates; no cache, every read goes to the repository.
	/// </summary>
	public class FuelConsumptionRateService : IFuelConsumptionRateService
	{
		#region Fields

		private readonly IRepository<FuelConsumptionRate> _fuelConsumptionRateRepository;

		#endregion

		#region Ctor

		/// <summary>
		/// Ctor
		/// </summary>
		public FuelConsumptionRateService(IRepository<FuelConsumptionRate> fuelConsumptionRateRepository)
		{
			_fuelConsumptionRateRepository = fuelConsumptionRateRepository;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inserts a consumption rate
		/// </summary>
		public virtual void InsertConsumptionRate(FuelConsumptionRate consumptionRateEntity)
		{
			if (consumptionRateEntity == null)
			{
				throw new ArgumentNullException("consumptionRateEntity");
			}

			// Set here from local server time, so any CreatedOn the caller supplied is overwritten
			// before the insert.
			consumptionRateEntity.CreatedOn = DateTime.Now;
			_fuelConsumptionRateRepository.Insert(consumptionRateEntity);
		}

		/// <summary>
		/// Updates a consumption rate
		/// </summary>
		public virtual void UpdateConsumptionRate(FuelConsumptionRate consumptionRateEntity)
		{
			if (consumptionRateEntity == null)
			{
				throw new ArgumentNullException("consumptionRateEntity");
			}

			// UpdatedOn is the only field this method sets; CreatedOn is left as the caller passed
			// it.
			consumptionRateEntity.UpdatedOn = DateTime.Now;
			_fuelConsumptionRateRepository.Update(consumptionRateEntity);
		}

		/// <summary>
		/// Deletes a consumption rate: a soft delete unless isHardDelete
		/// </summary>
		public virtual void DeleteConsumptionRate(FuelConsumptionRate consumptionRateEntity, bool isHardDelete = false)
		{
			if (consumptionRateEntity == null)
			{
				throw new ArgumentNullException("consumptionRateEntity");
			}

			// On the soft path the flag is saved with a plain Update, so UpdatedOn keeps its old
			// value and the row stays readable through GetConsumptionRateById.
			if (!isHardDelete)
			{
				consumptionRateEntity.IsDeleted = true;
				_fuelConsumptionRateRepository.Update(consumptionRateEntity);

				return;
			}

			_fuelConsumptionRateRepository.Delete(consumptionRateEntity);
		}

		/// <summary>
		/// Gets a consumption rate
		/// </summary>
		public virtual FuelConsumptionRate GetConsumptionRateById(int entityId)
		{
			// Zero and negative ids get null without touching the repository.
			if (entityId <= 0)
			{
				return null;
			}

			return _fuelConsumptionRateRepository.GetById(entityId);
		}

		/// <summary>
		/// Gets the consumption rates that match the filters, newest first
		/// </summary>
		public virtual IPagedList<FuelConsumptionRate> GetAllConsumptionRates(decimal? rateMin = null, decimal? rateMax = null,
			int? vehicleTypeId = null, int? regionId = null, int? categoryId = null,
			int? customerId = null, int? vehicleId = null, int? materialPGroupId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
		{
			// Each filter that has a value narrows the query with another Where, so the filters
			// combine with AND; a null filter is simply not applied.
			var query = _fuelConsumptionRateRepository.Table;

			if (!showDeleted)
				query = query.Where(x => !x.IsDeleted);
			// Both bounds are inclusive: rateMin 10 and rateMax 20 keep rates of exactly 10 and 20
			// and drop 9.99.
			if (rateMin.HasValue)
				query = query.Where(x => x.ConsumptionRate >= rateMin.Value);
			if (rateMax.HasValue)
				query = query.Where(x => x.ConsumptionRate <= rateMax.Value);
			if (vehicleTypeId.HasValue)
				query = query.Where(x => x.TransportVehicleTypeId == vehicleTypeId.Value);
			if (regionId.HasValue)
				query = query.Where(x => x.RegionId == regionId.Value);
			if (categoryId.HasValue)
				query = query.Where(x => x.TransportVehicleCategoryId == categoryId.Value);
			if (customerId.HasValue)
				query = query.Where(x => x.CustomerId == customerId.Value);
			if (vehicleId.HasValue)
				query = query.Where(x => x.TransportVehicleId == vehicleId.Value);
			if (materialPGroupId.HasValue)
				query = query.Where(x => x.MaterialProductGroupId == materialPGroupId.Value);

			// Ordering by Id descending gives paging a fixed order; with the defaults, page 0 of
			// size int.MaxValue asks for every matching row at once.
			return new PagedList<FuelConsumptionRate>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);
		}

		#endregion
	}
}
