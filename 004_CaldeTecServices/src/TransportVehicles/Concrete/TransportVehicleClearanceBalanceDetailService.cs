/*
 * Stores clearance balance detail records through a repository, with no caching. Insert and update
 * stamp CreatedOn or UpdatedOn with the local time before writing. Delete either flags the record
 * as deleted or removes it. Get returns an unexecuted query that callers can keep composing, and
 * the paged listing builds on it, ordered by creation time.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleClearanceBalanceDetailService : ITransportVehicleClearanceBalanceDetailService
    {
        private readonly IRepository<TransportVehicleClearanceBalanceDetail> _transportVehicleClearanceBalanceDetailRepository;

        public TransportVehicleClearanceBalanceDetailService(IRepository<TransportVehicleClearanceBalanceDetail> transportVehicleClearanceBalanceDetailRepository)
        {
            this._transportVehicleClearanceBalanceDetailRepository = transportVehicleClearanceBalanceDetailRepository;
        }

        public void InsertTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail)
        {
            if (transportVehicleClearanceBalanceDetail == null)
                throw new ArgumentNullException("transportVeicleClearance");

            // DateTime.Now is local server time. The stamp is set on the caller's own object, so
            // the caller sees the value after the call.
            transportVehicleClearanceBalanceDetail.CreatedOn = DateTime.Now;

            _transportVehicleClearanceBalanceDetailRepository.Insert(transportVehicleClearanceBalanceDetail);

        }

        public void UpdateTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail)
        {
            if (transportVehicleClearanceBalanceDetail == null)
                throw new ArgumentNullException("transportVeicleClearance");

            transportVehicleClearanceBalanceDetail.UpdatedOn = DateTime.Now;

            _transportVehicleClearanceBalanceDetailRepository.Update(transportVehicleClearanceBalanceDetail);
        }

        public void DeleteTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail, bool isHardDelete = false)
        {
            if (transportVehicleClearanceBalanceDetail == null)
                throw new ArgumentNullException("transportVeicleClearance");

            // By default the record stays and only IsDeleted is set; pass isHardDelete as true to
            // remove it. The soft path calls the repository directly, so UpdatedOn is not stamped.
            if (!isHardDelete)
            {
                transportVehicleClearanceBalanceDetail.IsDeleted = true;

                _transportVehicleClearanceBalanceDetailRepository.Update(transportVehicleClearanceBalanceDetail);
            }
            else
            {
                _transportVehicleClearanceBalanceDetailRepository.Delete(transportVehicleClearanceBalanceDetail);
            }
        }

        /// <summary>
        /// Soft-deleted rows are not excluded here. A caller that wants only live rows must say so
        /// in the filter, for example x =&gt; !x.IsDeleted.
        /// </summary>
        public IQueryable<TransportVehicleClearanceBalanceDetail> Get(Expression<Func<TransportVehicleClearanceBalanceDetail, bool>> filter = null)
        {
            if (filter != null)
            {
                var filteredTransportVehicleClearanceBalanceDetail = _transportVehicleClearanceBalanceDetailRepository.Table.Where(filter);

                return filteredTransportVehicleClearanceBalanceDetail;
            }

            return _transportVehicleClearanceBalanceDetailRepository.Table;
        }


        public IPagedList<TransportVehicleClearanceBalanceDetail> GetAllTransportVehicleClearanceBalanceDetails(Expression<Func<TransportVehicleClearanceBalanceDetail, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            IQueryable<TransportVehicleClearanceBalanceDetail> query = Get(filter);

            // Oldest first, by the CreatedOn value stamped at insert.
            query = query.OrderBy(x => x.CreatedOn);

            var sortedList = new PagedList<TransportVehicleClearanceBalanceDetail>(query, pageIndex, pageSize);

            return sortedList;
        }

    }
}
