using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Linq;

namespace CaldeTec.Services.Fuel
{
	/// <summary>
	/// Stores the fuel prices that customers give; no cache, every read goes to the repository.
	/// </summary>
	public class FuelPriceFromCustomerService : IFuelPriceFromCustomerService
	{
		#region Fields

		private readonly IRepository<FuelPriceFromCustomer> _fuelPriceFromCustomerRepository;

		#endregion

		#region Ctor

		/// <summary>
		/// Ctor
		/// </summary>
		public FuelPriceFromCustomerService(IRepository<FuelPriceFromCustomer> fuelPriceFromCustomerRepository)
		{
			_fuelPriceFromCustomerRepository = fuelPriceFromCustomerRepository;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inserts a fuel price
		/// </summary>
		public virtual void InsertFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer)
		{
			if (fuelPriceCustomer == null)
			{
				throw new ArgumentNullException("fuelPriceCustomer");
			}

			fuelPriceCustomer.CreatedOn = DateTime.Now;
			_fuelPriceFromCustomerRepository.Insert(fuelPriceCustomer);
		}

		/// <summary>
		/// Updates a fuel price
		/// </summary>
		public virtual void UpdateFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer)
		{
			if (fuelPriceCustomer == null)
			{
				throw new ArgumentNullException("fuelPriceCustomer");
			}

			fuelPriceCustomer.UpdatedOn = DateTime.Now;
			_fuelPriceFromCustomerRepository.Update(fuelPriceCustomer);
		}

		/// <summary>
		/// Deletes a fuel price: a soft delete unless isHardDelete
		/// </summary>
		public virtual void DeleteFuelPriceFromCustomer(FuelPriceFromCustomer fuelPriceCustomer, bool isHardDelete = false)
		{
			if (fuelPriceCustomer == null)
			{
				throw new ArgumentNullException("fuelPriceCustomer");
			}

			if (!isHardDelete)
			{
				fuelPriceCustomer.IsDeleted = true;
				_fuelPriceFromCustomerRepository.Update(fuelPriceCustomer);

				return;
			}

			_fuelPriceFromCustomerRepository.Delete(fuelPriceCustomer);
		}

		/// <summary>
		/// Gets a fuel price
		/// </summary>
		public virtual FuelPriceFromCustomer GetFuelPriceFromCustomerById(int entityId)
		{
			if (entityId <= 0)
			{
				return null;
			}

			return _fuelPriceFromCustomerRepository.GetById(entityId);
		}

		/// <summary>
		/// Gets the fuel prices that match the filters, latest effective date first
		/// </summary>
		public virtual IPagedList<FuelPriceFromCustomer> GetAllFuelPricesFromCustomers(decimal? fuelPrice = null, int? companyId = null,
			int? customerId = null, int? destinationId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
		{
			var query = _fuelPriceFromCustomerRepository.Table;

			if (!showDeleted)
				query = query.Where(x => !x.IsDeleted);
			if (fuelPrice.HasValue)
				query = query.Where(x => x.FuelPricePerLiterWithTax == fuelPrice.Value);
			if (companyId.HasValue)
				query = query.Where(x => x.CompanyId == companyId.Value);
			if (customerId.HasValue)
				query = query.Where(x => x.CustomerId == customerId.Value);
			if (destinationId.HasValue)
				query = query.Where(x => x.TransportDestinationId == destinationId.Value);

			return new PagedList<FuelPriceFromCustomer>(query.OrderByDescending(x => x.EffectiveFromDate).ThenByDescending(x => x.Id), pageIndex, pageSize);
		}

		#endregion
	}
}
