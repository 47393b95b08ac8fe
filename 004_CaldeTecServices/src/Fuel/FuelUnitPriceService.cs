/*
 * Manages fuel unit price records directly through a repository, with no caching. Insert and
 * update stamp CreatedDate or UpdatedDate, and delete either flags the row as deleted or removes
 * it. Reads return either a filterable query or a paged list.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Fuel;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Fuel
{
	public class FuelUnitPriceService : IFuelUnitPriceService
	{
		#region Fields

		private readonly IRepository<FuelUnitPrice> _fuelUnitPriceRepository;

		#endregion

		#region Ctor

		public FuelUnitPriceService(IRepository<FuelUnitPrice> fuelUnitPriceRepository)
		{
			_fuelUnitPriceRepository = fuelUnitPriceRepository;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Soft delete calls the repository's Update directly rather than UpdateFuelUnitPrice, so
		/// UpdatedDate is not stamped.
		/// </summary>
		public virtual void DeleteFuelUnitPrice(FuelUnitPrice fuelUnitPrice, bool isHardDelete = false)
		{
			if (fuelUnitPrice == null)
			{
				throw new ArgumentNullException("fuelUnitPrice");
			}

			if (!isHardDelete)
			{
				fuelUnitPrice.IsDeleted = true;
				_fuelUnitPriceRepository.Update(fuelUnitPrice);

				return;
			}

			_fuelUnitPriceRepository.Delete(fuelUnitPrice);
		}

		/// <summary>
		/// Returns a deferred query that includes deleted rows, since no IsDeleted filter is
		/// applied here; a null filter returns the whole table.
		/// </summary>
		public IQueryable<FuelUnitPrice> Get(Expression<Func<FuelUnitPrice, bool>> filter = null)
		{
			if (filter != null)
			{
				return _fuelUnitPriceRepository.Table.Where(filter);
			}

			return _fuelUnitPriceRepository.Table;
		}

		public virtual void InsertFuelUnitPrice(FuelUnitPrice fuelUnitPrice)
		{
			if (fuelUnitPrice == null)
			{
				throw new ArgumentNullException("fuelUnitPrice");
			}

			// Timestamps use local time via DateTime.Now, as in the other services.
			fuelUnitPrice.CreatedDate = DateTime.Now;
			_fuelUnitPriceRepository.Insert(fuelUnitPrice);
		}

		public virtual void UpdateFuelUnitPrice(FuelUnitPrice fuelUnitPrice)
		{
			if (fuelUnitPrice == null)
			{
				throw new ArgumentNullException("fuelUnitPrice");
			}

			fuelUnitPrice.UpdatedDate = DateTime.Now;
			_fuelUnitPriceRepository.Update(fuelUnitPrice);
		}

		/// <summary>
		/// Optional filters combine with AND, and results are sorted by Id descending, so the
		/// highest Id comes first; the default paging returns every match in one page.
		/// </summary>
		public virtual IPagedList<FuelUnitPrice> GetAllFuelUnitPrices(int? transportDestinationId = null, int? fuelProviderId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
		{
			IQueryable<FuelUnitPrice> query = _fuelUnitPriceRepository.Table;

			if (!showDeleted)
			{
				query = query.Where(x => !x.IsDeleted);
			}

			if (transportDestinationId.HasValue)
			{
				query = query.Where(x => x.TransportDestinationId == transportDestinationId.Value);
			}

			if (fuelProviderId.HasValue)
			{
				query = query.Where(x => x.FuelProviderId == fuelProviderId.Value);
			}

			var values = new PagedList<FuelUnitPrice>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);

			return values;
		}

		#endregion Methods
	}
}
