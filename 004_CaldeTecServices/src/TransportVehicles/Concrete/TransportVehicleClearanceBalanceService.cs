/*
 * Stores clearance balances through a repository without caching, with the same timestamping and
 * soft-or-hard delete as the detail service. Balances can be read one by id, several by an id
 * array in that array's order, or through a composable filtered query. The paged listing orders
 * that query by creation time. Approval marks a balance approved, dates it and saves it through
 * the update method, so an approval also gets an UpdatedOn stamp.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleClearanceBalanceService : ITransportVehicleClearanceBalanceService
    {
        private readonly IRepository<TransportVehicleClearanceBalance> _transportVehicleClearanceBalanceRepository;

        public TransportVehicleClearanceBalanceService(IRepository<TransportVehicleClearanceBalance> transportVehicleClearanceBalanceRepository)
        {
            this._transportVehicleClearanceBalanceRepository = transportVehicleClearanceBalanceRepository;
        }

        public void InsertTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance)
        {
            if (transportVehicleClearanceBalance == null)
                throw new ArgumentNullException("transportVeicleClearance");

            // Set on the passed object before the insert, so the caller's instance carries the
            // value too.
            transportVehicleClearanceBalance.CreatedOn = DateTime.Now;

            _transportVehicleClearanceBalanceRepository.Insert(transportVehicleClearanceBalance);

        }

        public void UpdateTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance)
        {
            if (transportVehicleClearanceBalance == null)
                throw new ArgumentNullException("transportVeicleClearance");

            transportVehicleClearanceBalance.UpdatedOn = DateTime.Now;

            _transportVehicleClearanceBalanceRepository.Update(transportVehicleClearanceBalance);
        }

         public void DeleteTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance, bool isHardDelete = false)
        {
            if (transportVehicleClearanceBalance == null)
                throw new ArgumentNullException("transportVeicleClearance");

            // Soft delete sets IsDeleted and saves through repository Update directly. This skips
            // the UpdatedOn stamp that UpdateTransportVehicleClearanceBalance would add.
            if (!isHardDelete)
            {
                transportVehicleClearanceBalance.IsDeleted = true;

                _transportVehicleClearanceBalanceRepository.Update(transportVehicleClearanceBalance);
            }
            else
            {
                _transportVehicleClearanceBalanceRepository.Delete(transportVehicleClearanceBalance);
            }
        }

        public TransportVehicleClearanceBalance GetTransportVehicleClearanceById(int transportVehicleClearanceBalanceId)
        {
            // Ids of zero or below return null without a repository call.
            if (transportVehicleClearanceBalanceId <= 0)
                return null;

            var transportVehicleClearanceBalance = _transportVehicleClearanceBalanceRepository.GetById(transportVehicleClearanceBalanceId);

            return transportVehicleClearanceBalance;
        }

        public IList<TransportVehicleClearanceBalance> GetTransportVehicleClearanceBalancesByIds(int[] transportVehicleClearanceBalanceIds)
        {
            // A null or empty array gives an empty list, never null.
            if (transportVehicleClearanceBalanceIds == null || transportVehicleClearanceBalanceIds.Length == 0)
                return new List<TransportVehicleClearanceBalance>();

            // The query is only defined here. Each FirstOrDefault below runs it again with the
            // extra id condition added.
            var query = from tc in _transportVehicleClearanceBalanceRepository.Table
                        where transportVehicleClearanceBalanceIds.Contains(tc.Id)
                        select tc;

            var sortedTransportVehicleClearanceBalance = new List<TransportVehicleClearanceBalance>();
            // Walking the input array keeps the caller's order. For example, ids [5, 2, 5] give
            // balances 5, 2, 5 if both exist. Ids with no matching row are left out.
            foreach (int id in transportVehicleClearanceBalanceIds)
            {
                var account = query.FirstOrDefault(a => a.Id == id);
                if (account != null)
                    sortedTransportVehicleClearanceBalance.Add(account);
            }
            return sortedTransportVehicleClearanceBalance;
        }


        /// <summary>
        /// Deleted rows are included unless the filter excludes them.
        /// </summary>
        public IQueryable<TransportVehicleClearanceBalance> Get(Expression<Func<TransportVehicleClearanceBalance, bool>> filter = null)
        {
            if (filter != null)
            {
                var filteredTransportVehicleClearances = _transportVehicleClearanceBalanceRepository.Table.Where(filter);

                return filteredTransportVehicleClearances;
            }

            return _transportVehicleClearanceBalanceRepository.Table;
        }


        public IPagedList<TransportVehicleClearanceBalance> GetAllTransportVehicleClearanceBalances(Expression<Func<TransportVehicleClearanceBalance, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            IQueryable<TransportVehicleClearanceBalance> query = Get(filter);

            // Sorted oldest first by CreatedOn before paging.
            query = query.OrderBy(x => x.CreatedOn);

            var sortedList = new PagedList<TransportVehicleClearanceBalance>(query, pageIndex, pageSize);

            return sortedList;
        }

        public void ApproveTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance)
        {
            if (transportVehicleClearanceBalance == null)
                throw new ArgumentNullException("transportVehicleClearanceBalance");

            // ApprovedDate and the UpdatedOn set inside the update call come from separate
            // DateTime.Now reads, so the two can differ slightly.
            transportVehicleClearanceBalance.IsApproved = true;
            transportVehicleClearanceBalance.ApprovedDate = DateTime.Now;

            UpdateTransportVehicleClearanceBalance(transportVehicleClearanceBalance);

        }





    }
}
