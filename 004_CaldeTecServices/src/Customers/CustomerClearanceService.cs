/*
 * Reads and writes customer clearance records through a repository. Single-record lookups are
 * cached by id, and every cached key under the clearance prefix is cleared after each insert,
 * update or hard delete. Soft delete and approval both go through UpdateCustomerClearance, so they
 * share its cache clearing. The list method builds one filtered, newest-first query from optional
 * arguments and hands it to a paged list. Detail rows, settlement runs, resets and linked
 * transport orders are read or run straight on the database context with SQL text rather than
 * through the repository.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using System;
using System.Collections.Generic;
using CaldeTec.Core.Caching;
using CaldeTec.Data;
using CaldeTec.Core.Domain.TransportOrders;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace CaldeTec.Services.Customers
{
    /// <summary>
    /// Service for Customer Clearance
    /// </summary>
    public class CustomerClearanceService : ICustomerClearanceService
    {
        #region Constants
        /// <summary>
        /// Per-record cache key: id 42 formats to TMS.CustomerClearance.id-42, which begins with
        /// CC_PATTERN_KEY, so the writes below also evict it.
        /// </summary>
        private const string CC_BY_ID_KEY = "TMS.CustomerClearance.id-{0}";
        private const string CC_PATTERN_KEY = "TMS.CustomerClearance.";
        #endregion
        #region Fields
        private readonly IRepository<CustomerClearance> _customerClearanceRepository;
        private readonly IRepository<CustomerClearanceDetails> _customerClearanceDetailsRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;
        private readonly CommonSettings _commonSettings;
        #endregion

        #region Ctor
        public CustomerClearanceService(IRepository<CustomerClearance> customerClearanceRepository,
            ICacheManager cacheManager,
            IDataProvider dataProvider,
            IDbContext dbContext,
            CommonSettings commonSettings)
        {
            _customerClearanceRepository = customerClearanceRepository;
            _cacheManager = cacheManager;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
            _commonSettings = commonSettings;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts Customer Clearance
        /// </summary>
        /// <param name="customerClearance">Customer Clearance object to insert</param>
        public void InsertCustomerClearance(CustomerClearance customerClearance)
        {
            if (customerClearance == null)
                throw new ArgumentNullException("customerClearance");

            _customerClearanceRepository.Insert(customerClearance);
            // Clears every cached clearance key after the write, so a later
            // GetCustomerClearanceById reloads from the repository instead of returning the cached
            // entry.
            _cacheManager.RemoveByPattern(CC_PATTERN_KEY);
        }
        /// <summary>
        /// Update Customer Clearance
        /// </summary>
        /// <param name="customerClearance">Customer Clearance object to update</param>
        public void UpdateCustomerClearance(CustomerClearance customerClearance)
        {
            if (customerClearance == null)
                throw new ArgumentNullException("customerClearance");

            _customerClearanceRepository.Update(customerClearance);
            _cacheManager.RemoveByPattern(CC_PATTERN_KEY);
        }
        /// <summary>
        /// Deletes Customer Clearance
        /// </summary>
        /// <param name="customerClearance">Customer Clearance object to delete</param>
        /// <param name="isHardDelete">Hard delete, will actually delete the entity</param>
        public void DeleteCustomerClearance(CustomerClearance customerClearance, bool isHardDelete = false)
        {
            if (customerClearance == null)
                throw new ArgumentNullException("customerClearance");

            // Soft delete is the default. The row stays stored with IsDeleted set and is saved
            // through UpdateCustomerClearance, which clears the cache. GetCustomerClearances then
            // hides the row unless showDeleted is true.
            if (!isHardDelete)
            { 
                customerClearance.IsDeleted = true;
                UpdateCustomerClearance(customerClearance);
            }
            else
            {
                // The hard path removes the entity without going through UpdateCustomerClearance,
                // so the cache prefix has to be cleared here directly.
                _customerClearanceRepository.Delete(customerClearance);
                _cacheManager.RemoveByPattern(CC_PATTERN_KEY);
            }
           
        }
        /// <summary>
        /// Get Customer Clearance by Id
        /// </summary>
        /// <param name="customerClearanceId">Customer Clearance Id</param>
        /// <returns>Customer Clearance</returns>
        public CustomerClearance GetCustomerClearanceById(int customerClearanceId)
        {
            // Zero and negative ids return null without touching the cache or the repository, and
            // ApproveCustomerClearances relies on that null to skip them.
            if (customerClearanceId <= 0)
                return null;

            string key = string.Format(CC_BY_ID_KEY, customerClearanceId);
            // On a cache miss the factory loads the entity from the repository, and the result
            // stays under the formatted key until a write clears the prefix.
            return _cacheManager.Get(key, () =>
            {
                return _customerClearanceRepository.GetById(customerClearanceId);
            });
        }
        /// <summary>
        /// Get Customer Clearances
        /// </summary>
        public IPagedList<CustomerClearance> GetCustomerClearances(int? companyId = null, int? customerId = null, int? warehouseId = null,
            bool showDeleted = false, bool? isApproved = null, DateTime? clearanceDateFrom = null, DateTime? clearanceDateTo = null,
            DateTime? searchApprovedDate = null, IList<int> warehouseIds = null, bool? getAutoDelete = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            // Each filter below narrows the same deferred query, so the conditions combine with
            // AND and the database is only queried when the result is enumerated.
            var query = _customerClearanceRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (companyId.HasValue)
                query = query.Where(x => x.CompanyId == companyId.Value);

            if (customerId.HasValue)
                query = query.Where(x => x.CustomerId == customerId.Value);

            if (warehouseId.HasValue)
                query = query.Where(x => x.WarehouseId == warehouseId.Value);
           
            if (warehouseIds != null && warehouseIds.Count > 0)
            {
                query = query.Where(x => warehouseIds.Contains(x.WarehouseId));
            }

            // getAutoDelete defaults to false rather than null, so a plain call returns only rows
            // with AutoDelete false; pass null to include both.
            if (getAutoDelete.HasValue)
                query = query.Where(x => x.AutoDelete == getAutoDelete.Value);

            if (isApproved.HasValue)
                query = query.Where(x => x.IsApproved == isApproved);

            if (clearanceDateFrom.HasValue)
                query = query.Where(x => x.ClearanceFromDate >= clearanceDateFrom.Value);

            if (clearanceDateTo.HasValue)
            {
                // The upper bound is moved one day later so that records ending later on the
                // chosen day still match. With clearanceDateTo at midnight of day D, a
                // ClearanceToDate of D at 15:30 is below D+1 at midnight and is kept.
                var AddedDate = clearanceDateTo.Value.AddDays(1);
                query = query.Where(x => x.ClearanceToDate <= AddedDate);
            }

            if (searchApprovedDate.HasValue)
            {
                // Keeps approvals from the given moment up to the same moment a day later, with
                // both ends inclusive, so a midnight value selects that whole day.
                var AddedDate = searchApprovedDate.Value.AddDays(1);
                query = query.Where(x => x.ApprovedDate >= searchApprovedDate && x.ApprovedDate <= AddedDate);
            }

            // Newest clearances come first; the default page size of Int32.MaxValue puts all
            // matching rows on the first page.
            return new PagedList<CustomerClearance>(query.OrderByDescending(x => x.CustomerClearanceDate), pageIndex, pageSize);
        }
        /// <summary>
        /// Approves the given customer clearances
        /// </summary>
        /// <param name="customerClearanceIds">Ids of the clearances to approve</param>
        /// <param name="currentUserId">Id of the approving user</param>
        /// <returns>Number of approved clearances</returns>
        public int ApproveCustomerClearances(int[] customerClearanceIds, int currentUserId)
        {
            var countApproved = 0;
            
            // customerClearanceIds must not be null, since its Length is read. Each id is handled
            // on its own, and earlier approvals stay saved if a later update throws.
            for (int i = 0; i < customerClearanceIds.Length; i++)
            {
                int itemId = customerClearanceIds[i];
                // Zero ids are skipped here, and negative or unknown ids come back null and are
                // skipped below. For ids 5, 0 and 7, where only 5 exists, the result is 1.
                if (itemId != 0)
                {
                    var customerClearance = GetCustomerClearanceById(itemId);
                    if (customerClearance != null)
                    {
                        customerClearance.IsApproved = true;
                        customerClearance.ApprovedDate = DateTime.Now;
                        customerClearance.ApprovedByUserId = currentUserId;
                        // Each approval is saved separately, so the cache prefix is cleared once
                        // per approved record.
                        UpdateCustomerClearance(customerClearance);
                        ++countApproved;
                    }
                }
            }
            return countApproved;
        }
        /// <summary>
        /// Explicit interface implementation, reachable only through an ICustomerClearanceService
        /// reference. The rows come from the ListCustomerClearanceDetail table-valued function,
        /// with the id bound as a typed Int32 parameter.
        /// </summary>
        IList<CustomerClearanceDetails> ICustomerClearanceService.GetCustomerClearanceDetails(int customerClearanceId)
        {
            var parameters = new List<SqlParameter>()
            {
                new SqlParameter() { ParameterName = "customerClearanceId", DbType = DbType.Int32, Value = customerClearanceId }
            };
            return _dbContext.SqlQuery<CustomerClearanceDetails>("SELECT * FROM dbo.ListCustomerClearanceDetail(@customerClearanceId)", parameters.ToArray()).ToList();
        }
        /// <summary>
        /// re-run the clearance
        /// </summary>
        /// <param name="customerClearanceId"></param>
        public void ReRun(int customerClearanceId)
        {
            // Runs SP_Calculate_Settlement for the id and discards anything it returns.
            // CalculateClearance runs the same procedure but reads its first string result.
            _dbContext.ExecuteSqlCommand($"EXEC [SP_Calculate_Settlement] {customerClearanceId}");
        }
        /// <summary>
        /// reset the clearance
        /// </summary>
        /// <param name="customerClearanceId"></param>
        public void ResetClearance(int customerClearanceId)
        {
            // Runs SP_Reset_Clearance with the id and returns nothing to the caller.
            _dbContext.ExecuteSqlCommand($"EXEC [SP_Reset_Clearance] {customerClearanceId}");
        }
        /// <summary>
        /// calculate the settlement of the clearance
        /// </summary>
        /// <param name="customerClearanceId"></param>
        public string CalculateClearance(int customerClearanceId)
        {
            // Returns the first string the procedure yields, or null when it yields no rows.
            return _dbContext.SqlQuery<string>($"EXEC [SP_Calculate_Settlement] {customerClearanceId}").FirstOrDefault();
        }

        /// <summary>
        /// Lists transport orders linked to the clearance through the
        /// CustomerClearanceTransportOrder join table, leaving out those with
        /// TransportOrderStatusId 9; an empty list means no other linked orders exist.
        /// </summary>
        public List<TransportOrder> CheckClearanceHasVehicleAssignedTransportOrders(int customerClearanceId)
        {
            return _dbContext.SqlQuery<TransportOrder>("select tr.* from CustomerClearanceTransportOrder cctr " +
                 "inner join TransportOrder tr on tr.Id = cctr.TransportOrder_Id " +
                 "where CustomerClearance_Id = @customerClearanceId and tr.TransportOrderStatusId <> 9",
                           new SqlParameter() { ParameterName = "customerClearanceId", DbType = DbType.Int32, Value = customerClearanceId }
                 ).ToList();
        }
        #endregion
    }
}
