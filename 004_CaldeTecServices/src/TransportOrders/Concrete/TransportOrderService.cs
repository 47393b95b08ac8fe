/*
 * Provides create, read, update and delete operations, filtered searches and numbering for
 * transport orders, working on the TransportOrder repository, the cache, the event publisher and a
 * few stored procedures. Single-order lookups by id, number or request id are cached under keys
 * that share the TO_PATTERN_KEY prefix. Every write method clears that whole prefix, so a change
 * never leaves a stale cached lookup behind. The search methods build a LINQ query step by step,
 * adding one Where per supplied filter, so all filters combine with AND. Some vehicle-related
 * helpers search through Get and write back through UpdateTransportOrder, so their changes also
 * clear the cache and raise update events.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Data;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;

namespace CaldeTec.Services.TransportOrders.Concrete
{
		public class TransportOrderService : ITransportOrderService
		{
		#region Cache Keys

		/// <summary>
		/// Each lookup key begins with TO_PATTERN_KEY, so RemoveByPattern(TO_PATTERN_KEY) drops id,
		/// number and request-id entries together; a new key must keep this prefix to be cleared on
		/// writes.
		/// </summary>
		private const string TO_BY_ID_KEY = "TMS.TransportOrder.id-{0}";
		private const string TO_BY_NUMBER_KEY = "TMS.TransportOrder.no-{0}";
		private const string TO_BY_TRID_KEY = "TMS.TransportOrder.TransportRequestId-{0}";
		private const string TO_PATTERN_KEY = "TMS.TransportOrder.";

		#endregion

		#region fields

		private readonly IRepository<TransportOrder> _transportOrderRepository;
			private readonly ICacheManager _cacheManager;
			private readonly IEventPublisher _eventPublisher;
			private readonly ISettingService _settingService;
			private readonly IDbContext _dbContext;
			private readonly TransportSettings _transportSettings;


			/// <summary>
			/// Serializes the read, increment and save of the settings counter in the number
			/// generators below; being an instance field, it only orders calls made on the same
			/// service object.
			/// </summary>
			private readonly object _sync = new object();

			#endregion

			#region Constructors

			public TransportOrderService(IRepository<TransportOrder> transportOrderRepository,
			ICacheManager cacheManager,
			IEventPublisher eventPublisher,
			ISettingService settingService, TransportSettings transportSettings, IDbContext dbContext)
			{
				this._transportOrderRepository = transportOrderRepository;
				this._cacheManager = cacheManager;
				this._eventPublisher = eventPublisher;
				this._settingService = settingService;
				this._dbContext = dbContext;
				this._transportSettings = transportSettings;

			}

		#endregion

		#region TransportOrders

		/// <summary>
		/// Saves a new order, clears all cached order lookups so a later by-number or by-request
		/// search can find it, then publishes the insert event.
		/// </summary>
		public void InsertTransportOrder(TransportOrder transportOrder)
			{
				if(transportOrder == null)
					throw new ArgumentNullException("transportOrder");
				_transportOrderRepository.Insert(transportOrder);

				_cacheManager.RemoveByPattern(TO_PATTERN_KEY);

				_eventPublisher.EntityInserted(transportOrder);
			}

			/// <summary>
			/// Updates a transportOrder
			/// </summary>
			/// <param name="transportOrder">transportOrder</param>
			public void UpdateTransportOrder(TransportOrder transportOrder)
			{
				if(transportOrder == null)
					throw new ArgumentNullException("transportOrder");
				// The update timestamp is set here with local time before saving, so callers do
				// not need to set it.
				transportOrder.RecordUpdateDate = DateTime.Now;
				_transportOrderRepository.Update(transportOrder);

				_cacheManager.RemoveByPattern(TO_PATTERN_KEY);

				_eventPublisher.EntityUpdated(transportOrder);
			}

			/// <summary>
			/// Delete a transportOrder
			/// </summary>
			/// <param name="transportOrder">TransportOrder</param>
			public void DeleteTransportOrder(TransportOrder transportOrder, bool isHardDelete = false)
			{
				if(transportOrder == null)
					throw new ArgumentNullException("transportOrder");

				if (isHardDelete)
				{
					_transportOrderRepository.Delete(transportOrder);

					_eventPublisher.EntityDeleted(transportOrder);
				}
				else
				{
					transportOrder.IsDeleted = true;
					_transportOrderRepository.Update(transportOrder);
				}

				_cacheManager.RemoveByPattern(TO_PATTERN_KEY);
			}

			/// <summary>
			/// Gets a transportOrder
			/// </summary>
			/// <param name="transportOrderId">transportOrder identifier</param>
			/// <returns>TransportOrder</returns>
			public TransportOrder GetTransportOrderById(int transportOrderId)
			{
				// Zero or negative ids return null without touching the cache or database.
				if(transportOrderId <= 0)
					return null;

				string key = string.Format(TO_BY_ID_KEY, transportOrderId);
				// A found order is cached under its id; later calls with the same id return the
				// cached object until a write clears the prefix.
				return _cacheManager.Get(key, () => _transportOrderRepository.GetById(transportOrderId));
			}

			public TransportOrder GetTransportOrderByNumber(string transportOrderNumber)
			{
				// Null, empty or whitespace numbers return null. The match is exact, unlike the
				// Contains search in GetAllTransportOrders.
				if (string.IsNullOrWhiteSpace(transportOrderNumber))
					return null;

				string key = string.Format(TO_BY_NUMBER_KEY, transportOrderNumber);
				return _cacheManager.Get(key, () => _transportOrderRepository.Table.FirstOrDefault(x => x.TransportOrderNumber == transportOrderNumber));
			}

			public TransportOrder GetTransportOrderByTransportRequestId(int transportRequestId)
			{
				if (transportRequestId <= 0)
					return null;

				string key = string.Format(TO_BY_TRID_KEY, transportRequestId);
				return _cacheManager.Get(key, () => _transportOrderRepository.Table.FirstOrDefault(x => x.TransportRequestId == transportRequestId));
			}

			public string GetCurrentTransportOrderNumber()
			{
				// The stored procedure supplies the sequence value; if it returns no row,
				// FirstOrDefault yields 0.
				var firstOrDefault = _dbContext.SqlQuery<int>("EXEC GetNewtransportOrderNumber").FirstOrDefault();

				// Builds "TE" plus two-digit year, two-digit month and the value padded to six
				// digits; for value 42 the tail is "000042". A value above 999999 is printed in
				// full, not cut, so the number gets longer.
				var number = $"TE{DateTime.Today:yy}{DateTime.Today:MM}{firstOrDefault:000000}";
				return number;
			}
		/// <summary>
		/// Same layout as GetCurrentTransportOrderNumber, but the counter comes from
		/// TransportSettings and is incremented and saved through the setting service inside the
		/// lock.
		/// </summary>
		public string GetCurrentTransportOrderNumberOLD()
		{
			var number = "";
			lock (_sync)
			{
				var currentNumber = _transportSettings.TransportOrderNumber;

				number = $"TE{DateTime.Today:yy}{DateTime.Today:MM}{currentNumber:000000}";
				_transportSettings.TransportOrderNumber = currentNumber + 1;
				_settingService.SaveSetting(_transportSettings);
			}

			return number;
		}
		/// <summary>
		/// Uses the "IN" prefix but reads and increments the same TransportOrderNumber setting as
		/// the method above, so both number series advance one shared counter.
		/// </summary>
		public string GetAllowedSaleOrderIntegrationNumber()
		{
			var number = "";
			lock (_sync)
			{
				var currentNumber = _transportSettings.TransportOrderNumber;

				number = $"IN{DateTime.Today:yy}{DateTime.Today:MM}{currentNumber:000000}";
				_transportSettings.TransportOrderNumber = currentNumber + 1;
				_settingService.SaveSetting(_transportSettings);
			}

			return number;
		}
		/// <summary>
		/// Gets all transportOrders
		/// </summary>
		public IPagedList<TransportOrder> GetAllTransportOrders(
				int? transportRequestId = null,
				int? transportRequestBiddingId = null,
				int? transportOrderStatusId = null,
				int? carrierCompanyId = null,
				int? contractorCompanyId = null,
				int[] authorizedLoadingDestinationIds = null,
				string contractorNote = null,
				string transportOrderNumber = null,
				string description = null,
				int? loadingDestinationId = null,
				int? unloadingDestinationId = null,
				int? transportDestinationId = null,
				int? missTransportOrderStatusId = null,
				DateTime? transportOrderDateFrom = null,
				DateTime? transportOrderDateTo = null,
				bool? isOwned = null,
				int? transportOrderOpenedByUserId = null,
				int? transportOrderCreatedByUserId = null,
				string templateNameFullSearch = null,
				bool showDeleted =false,
				string transportOrderVehiclePlateNumber = null,
				string transportOrderWaybillNumber = null,
				int? waybillTypeId = null,
				int? transportVehicleId = null,
				int pageIndex = 0, 
				int pageSize = int.MaxValue, 
				string ServiceCode = null,
				int? companyId = null)
			{
			// Every optional filter below narrows this query only when supplied; nothing runs
			// against the database until PagedList consumes the final ordered query.
			var query = _transportOrderRepository.Table;

			// The company's orders, on either side: as carrier or as contractor.
			if (companyId.HasValue)
				query = query.Where(x => x.CarrierCompanyId == companyId.Value || x.ContractorCompanyId == companyId.Value);

			// Soft-deleted orders are hidden unless showDeleted is true.
			if (!showDeleted)
				query = query.Where(x => !x.IsDeleted);


			// Keeps orders whose request has at least one non-deleted destination at route
			// sequence 0 whose destination id is in the authorized list; an empty or null list
			// applies no restriction at all.
			if (authorizedLoadingDestinationIds != null && authorizedLoadingDestinationIds.Count() > 0)
				query =
					query.Where(
						x =>
							x.TransportRequest.TransportRequestDestinations.Where(a =>
								a.TransportationRouteSequence == 0 && a.IsDeleted == false).Select(t => t.TransportDestinationId)
								.Intersect(authorizedLoadingDestinationIds.ToArray()).Any());

			// Id filters of this kind are skipped for 0 or negative values, whereas companyId and
			// the destination, vehicle and waybill-type filters further down apply any value they
			// are given, including 0.
			if (transportRequestId.HasValue && transportRequestId.Value > 0)
				query = query.Where(x => x.TransportRequestId == transportRequestId.Value);

			if (transportRequestBiddingId.HasValue && transportRequestBiddingId.Value > 0)
				query = query.Where(x => x.TransportRequestBiddingId == transportRequestBiddingId);

			if (transportOrderStatusId.HasValue && transportOrderStatusId.Value > 0)
				query = query.Where(x => x.TransportOrderStatusId == transportOrderStatusId.Value);

			if (carrierCompanyId.HasValue && carrierCompanyId.Value > 0)
				query = query.Where(x => x.CarrierCompanyId == carrierCompanyId.Value);

			if (contractorCompanyId.HasValue && contractorCompanyId.Value > 0)
				query = query.Where(x => x.ContractorCompanyId == contractorCompanyId.Value);

			// Text filters use Contains, so they match substrings; a value of only whitespace is
			// ignored.
			if (!string.IsNullOrWhiteSpace(contractorNote))
				query = query.Where(x => x.ContractorNote.Contains(contractorNote));

			if (!string.IsNullOrWhiteSpace(transportOrderNumber))
				query = query.Where(x => x.TransportOrderNumber.Contains(transportOrderNumber));

			if (!string.IsNullOrWhiteSpace(description))
				query = query.Where(x => x.Description.Contains(description));

			if (transportOrderDateFrom.HasValue)
				query = query.Where(x => x.TransportOrderDate >= transportOrderDateFrom.Value);

			if (transportOrderDateTo.HasValue)
				query = query.Where(x => x.TransportOrderDate <= transportOrderDateTo.Value);

			if (transportOrderOpenedByUserId.HasValue && transportOrderOpenedByUserId.Value > 0)
				query = query.Where(x => x.TransportOrderOpenedByUserId == transportOrderOpenedByUserId.Value);

			if (transportOrderCreatedByUserId.HasValue && transportOrderCreatedByUserId.Value > 0)
				query = query.Where(x => x.TransportOrderCreatedByUserId == transportOrderCreatedByUserId.Value);

			// Template name is matched exactly against the upper-cased input, so stored names must
			// be upper case to be found.
			if (!string.IsNullOrWhiteSpace(templateNameFullSearch))
				query = query.Where(x => x.TemplateName == templateNameFullSearch.ToUpper());

			if (isOwned.HasValue)
				query = query.Where(x => x.IsOwned == isOwned.Value);

			// Excludes one status rather than selecting it.
			if (missTransportOrderStatusId.HasValue)
				query = query.Where(x => x.TransportOrderStatusId != missTransportOrderStatusId.Value);

			if (transportDestinationId.HasValue)
				query = query.Where(x => x.TransportRequest.TransportRequestDestinations.Any(m => !m.IsDeleted && m.TransportDestinationId == transportDestinationId.Value));

			// Loading and unloading filters also check the destination type flag, so a request
			// that only unloads at the given destination does not match the loading filter.
			if (loadingDestinationId.HasValue)
				query = query.Where(x => x.TransportRequest.TransportRequestDestinations.Any(m => !m.IsDeleted &&
																																													m.TransportRequestDestinationType.IsLoadingDestination
																																													&& m.TransportDestinationId == loadingDestinationId.Value));

			if (unloadingDestinationId.HasValue)
				query = query.Where(x => x.TransportRequest.TransportRequestDestinations.Any(m => !m.IsDeleted &&
																																													m.TransportRequestDestinationType.IsUnloadingDestination
																																													&& m.TransportDestinationId == unloadingDestinationId.Value));

			if (!string.IsNullOrWhiteSpace(transportOrderVehiclePlateNumber))
				query = query.Where(x => x.TransportOrderVehicles.Any(y =>!y.IsDeleted && y.TransportVehicle.VehiclePlateNumber.Contains(transportOrderVehiclePlateNumber)));

			if (!string.IsNullOrWhiteSpace(transportOrderWaybillNumber))
				query = query.Where(x => x.TransportOrderWaybills.Any(y => !y.IsDeleted && y.WaybillNumber.Contains(transportOrderWaybillNumber)));

			if (waybillTypeId.HasValue)
				query = query.Where(x => x.TransportOrderWaybills.Any(y => !y.IsDeleted && y.WaybillTypeId == waybillTypeId.Value));

			if (transportVehicleId.HasValue)
				query = query.Where(x => x.TransportOrderVehicles.Any(y => !y.IsDeleted && y.TransportVehicleId == transportVehicleId));

			if (!string.IsNullOrWhiteSpace(ServiceCode))
				query = query.Where(x => x.ServiceCode.Contains(ServiceCode));


			// Results are newest first by order date; with the default pageSize of int.MaxValue
			// the first page holds every match.
			return new PagedList<TransportOrder>(query.OrderByDescending(x=>x.TransportOrderDate), pageIndex, pageSize);
		}


		/// <summary>
		/// Gets all TransportOrderTemplates
		/// </summary>
		public IPagedList<String> GetAllTransportOrderTemplates(
				int? companyId = 0,
				int pageIndex = 0,
				int pageSize = int.MaxValue)
		{
			// A companyId of 0 (the default) returns null, not an empty list, so callers must
			// check for null.
			if (companyId == 0)
				return null;

			// Gives the distinct, non-empty template names of the contractor's orders, sorted
			// alphabetically, one entry per name however many orders use it.
			return new PagedList<string>(_transportOrderRepository.Table.Where(x=>x.ContractorCompanyId==companyId && !string.IsNullOrEmpty(x.TemplateName)).GroupBy(q => q.TemplateName).Select(qug => qug.Key).OrderBy(x=>x), pageIndex, pageSize);
		}

		/// <summary>
		/// Gets all Responsable TransportOrderTemplates
		/// </summary>
		public IPagedList<string> GetResponsableTransportOrderTemplates(
				int? companyId = 0,
				int[] warehouseIds = null,
				int pageIndex = 0,
				int pageSize = int.MaxValue)
		{
			if (companyId == 0)
				return null;

			// Both a non-zero company and at least one warehouse id are required; otherwise null
			// is returned.
			if (warehouseIds == null || warehouseIds.Length == 0)
				return null;

			// An order's template counts only if a destination at route sequence 0 of its request
			// is one of the given warehouses; names are then made distinct and sorted as in
			// GetAllTransportOrderTemplates.
			return new PagedList<string>(_transportOrderRepository.Table.Where(x => x.ContractorCompanyId == companyId && !string.IsNullOrEmpty(x.TemplateName)).Where(x => x.TransportRequest.TransportRequestDestinations.Where(a =>
								a.TransportationRouteSequence == 0).Select(t => t.TransportDestinationId)
								.Intersect(warehouseIds.ToArray()).Any()).GroupBy(q => q.TemplateName).Select(qug => qug.Key).OrderBy(x=>x), pageIndex, pageSize);
		}

		public decimal GetTransportOrderTotalTonnage(int transportOrderId)
		{
			// Goes through the cached lookup, so a non-positive or unknown id gives -1, which
			// callers can tell apart from a real total of 0.
			var transportOrder = GetTransportOrderById(transportOrderId);
			if (transportOrder == null)
				return -1;

			// Adds OrderWeight of non-deleted materials over non-deleted destinations whose
			// destination is a loading point; for materials 10 and 5 at one such point and 3 at
			// another the result is 18. With no such materials it is 0.
			return transportOrder.TransportRequest.TransportRequestDestinations.Where(y=> !y.IsDeleted && y.TransportDestination.IsLoadingDestination)
				.Select(z => z.TransportRequestDestinationMaterials.Where(k => !k.IsDeleted)).Select(j => j.Sum(m => m.OrderWeight))
				.Sum();
		}
		public IList<TransportOrder> GetActiveTransportOrdersByTransportVehicleId(int transportVehicleId)
		{
		// Active means not deleted and with a status flagged as vehicle-assigned or moving; the
		// list is loaded into memory at once.
		return _transportOrderRepository.Table.Where(x =>
					x.IsDeleted == false && x.TransportOrderVehicles.Any(y=>y.TransportVehicleId== transportVehicleId) && (x.TransportOrderStatus.IsVehicleAssigned || x.TransportOrderStatus.IsMoving)).ToList();
		}

		/// <summary>
		/// Returns the query without running it, so callers can add more Where, ordering or paging
		/// before it goes to the database.
		/// </summary>
		public IQueryable<TransportOrder> Get(Expression<Func<TransportOrder, bool>> filter = null)
		{
			return filter != null ?
					_transportOrderRepository.Table.Where(filter) : _transportOrderRepository.Table;
		}

		public IDictionary<int, int> GetTransportOrderCountsByStatus(
			int? contractorCompanyId = null,
			int[] authorizedLoadingDestinationIds = null,
			DateTime? transportOrderDateFrom = null,
			DateTime? transportOrderDateTo = null,
			string transportOrderNumber = null,
			string transportOrderVehiclePlateNumber = null,
			string transportOrderWaybillNumber = null,
			int? waybillTypeId = null, 
			string ServiceCode = null)
		{
			// Takes a subset of the GetAllTransportOrders filters, with the same matching rules,
			// so counts can line up with a filtered list.
			var query = _transportOrderRepository.Table;

			query = query.Where(x => !x.IsDeleted);

			if (contractorCompanyId.HasValue)
				query = query.Where(x => x.ContractorCompanyId == contractorCompanyId.Value);

			if (authorizedLoadingDestinationIds != null && authorizedLoadingDestinationIds.Count() > 0)
				query =
					query.Where(
						x =>
							x.TransportRequest.TransportRequestDestinations.Where(a =>
								a.TransportationRouteSequence == 0 && a.IsDeleted == false).Select(t => t.TransportDestinationId)
								.Intersect(authorizedLoadingDestinationIds.ToArray()).Any());

			if (transportOrderDateFrom.HasValue)
				query = query.Where(x => x.TransportOrderDate >= transportOrderDateFrom.Value);

			if (transportOrderDateTo.HasValue)
				query = query.Where(x => x.TransportOrderDate <= transportOrderDateTo.Value);

			if (!string.IsNullOrWhiteSpace(transportOrderNumber))
				query = query.Where(x => x.TransportOrderNumber.Contains(transportOrderNumber));

			if (!string.IsNullOrWhiteSpace(transportOrderVehiclePlateNumber))
				query = query.Where(x => x.TransportOrderVehicles.Any(y => !y.IsDeleted && y.TransportVehicle.VehiclePlateNumber.Contains(transportOrderVehiclePlateNumber)));

			if (!string.IsNullOrWhiteSpace(transportOrderWaybillNumber))
				query = query.Where(x => x.TransportOrderWaybills.Any(y => !y.IsDeleted && y.WaybillNumber.Contains(transportOrderWaybillNumber)));

			if (waybillTypeId.HasValue)
				query = query.Where(x => x.TransportOrderWaybills.Any(y => !y.IsDeleted && y.WaybillTypeId == waybillTypeId.Value));

			if (!string.IsNullOrWhiteSpace(ServiceCode))
				query = query.Where(x => x.ServiceCode.Contains(ServiceCode));

			// Keys are status ids and values are order counts; a status with no matching orders
			// has no entry rather than a zero.
			return query.GroupBy(x => x.TransportOrderStatusId).Select(x => new { name = x.Key, count = x.Count() }).ToDictionary(x => x.name, x => x.count);
		}

		public void UpdateOldTransportOrders(int customerRateCardId)
		{
			try
			{
				// The rate card id is an int, so the formatted command holds only digits for it;
				// any database error reaches the caller unchanged.
				_dbContext.ExecuteSqlCommand(string.Format("EXEC [UpdateTransportOrdersByCustomerRateCardId] @customerRateCardId = {0}", customerRateCardId));
			}
			catch (Exception e)
			{
				throw;
			}
		}


		public void UpdateOldTransportOrdersForDeletedCustomRateCard(int customerRateCardId)
		{
			try
			{
				_dbContext.ExecuteSqlCommand(string.Format("EXEC [UpdateTransportOrdersForDeletedCustomerRateCard] @customerRateCardId = {0}", customerRateCardId));
			}
			catch (Exception e)
			{
				throw;
			}
		}


		/// <summary>
		/// Null strings are sent as empty strings and the time taken as its TimeSpan text; any
		/// exception from the command is caught and dropped, so the caller never sees a logging
		/// failure.
		/// </summary>
		public void InsertPageExecutionLog(string Action, string ActionType, string Controller,string Message , TimeSpan timeTaken, int UserId)
		{
			try
			{
				_dbContext.ExecuteSqlCommand(
				"exec PRC_InsertPageExecutionLog" +
				"	@Action = {0}," +
				"	@ActionType = {1}, @Controller = {2}, @Message = {3}, @ExecutionTime = {4}, @CreatedByUserId = {5}", false, null,
				Action ?? string.Empty, ActionType ?? string.Empty, Controller ?? string.Empty, Message ?? string.Empty, timeTaken.ToString(), UserId);
			}
			catch (Exception e)
			{

			}
		}

		public int CheckTransportOrderUsedForCalculation(int transportOrderId)
		{
			try
			{
				// Returns the first integer of the procedure's result, or 0 when it returns no
				// row.
				return _dbContext.SqlQuery<int>(
				string.Format("EXEC [PRC_CheckTransportOrderUsedForCalculationById] @TransportOrderId = {0}", transportOrderId)).FirstOrDefault();
			}
			catch (Exception e)
			{
				// Any failure is passed on to the caller rather than read as 0.
				throw;
			}
		}


		/// <summary>
		/// Uses the order's first non-deleted vehicle; an order with no such vehicle leaves
		/// everything unchanged.
		/// </summary>
		public void UpdateVehicleAssignedSameLeaveKmTransportOrders(TransportOrder _transportOrder)
		{
			if (_transportOrder.TransportOrderVehicles.FirstOrDefault(w => w.IsDeleted == false) != null)
			{
				var _vehicleId = _transportOrder.TransportOrderVehicles.FirstOrDefault(w => w.IsDeleted == false).TransportVehicleId;

				// Finds the other orders still in Boarded status on the same vehicle, leaving out
				// the given order through its Id.
				var boardedTransportOrderList = Get(a => a.TransportOrderVehicles.Any(x => x.IsDeleted == false && x.TransportVehicleId == _vehicleId) &&
																			a.TransportOrderStatusId == (int)TransportOrderStatusEnum.Boarded && a.IsDeleted == false && a.Id != _transportOrder.Id).ToList();
				if (boardedTransportOrderList != null && boardedTransportOrderList.Count > 0)
				{
					foreach (var order in boardedTransportOrderList)
					{
						// Copies this order's return kilometres into each boarded order's leave
						// kilometres, using the first non-deleted waybill on both sides; First
						// throws if either order has none. Each save goes through
						// UpdateTransportOrder, so it is timestamped, clears the cache and raises
						// an event.
						order.TransportOrderWaybills.First(a => a.IsDeleted == false).VehicleLeaveKM =
						_transportOrder.TransportOrderWaybills.First(a => a.IsDeleted == false).VehicleReturnKM;
						UpdateTransportOrder(order);
					}

				}
			}
		}

		public List<TransportOrder> CheckVehicleAssignedButNotClosedTransportOrders(TransportVehicle transportVehicle)
		{
			// The cut-off is the current local time minus two days, so an order dated exactly two
			// days ago to the second is not yet included.
			DateTime _eksiIkiGun = DateTime.Now.AddDays(-2);

			// Gives the vehicle's non-deleted orders still in Boarded status and dated before the
			// cut-off.
			var notClosedTransportOrderList = Get(a => a.TransportOrderVehicles.Any(x => x.IsDeleted == false && x.TransportVehicleId == transportVehicle.Id) &&
																		a.TransportOrderStatusId == (int)TransportOrderStatusEnum.Boarded && a.IsDeleted == false && a.TransportOrderDate < _eksiIkiGun).ToList();
			return notClosedTransportOrderList;
		}

		/// <summary>
		/// Counts Boarded orders on the same first non-deleted vehicle with an earlier order date
		/// than the given order, leaving the order itself out. Orders with the same date are not
		/// counted, and an order with no active vehicle gives 0.
		/// </summary>
		public int CheckOldTransportOrdersCountFromSmallThanThisOrderDate(TransportOrder _transportOrder)
		{
			var _oldOrdersCount = 0;
			if (_transportOrder.TransportOrderVehicles.FirstOrDefault(w => w.IsDeleted == false) != null)
			{
				var _vehicleId = _transportOrder.TransportOrderVehicles.FirstOrDefault(w => w.IsDeleted == false).TransportVehicleId;

				// The list is fully loaded only to take its Count, so the result equals the number
				// of rows the query returns.
				var oldTransportOrderList = Get(a => a.TransportOrderVehicles.Any(x => x.IsDeleted == false && x.TransportVehicleId == _vehicleId) &&
																			a.TransportOrderStatusId == (int)TransportOrderStatusEnum.Boarded && a.IsDeleted == false && a.TransportOrderDate < _transportOrder.TransportOrderDate && a.Id != _transportOrder.Id).ToList();

				if (oldTransportOrderList != null && oldTransportOrderList.Count > 0)
				{

					_oldOrdersCount = oldTransportOrderList.Count;

				}
			}
			return _oldOrdersCount;
		}

		#endregion
	}
}
