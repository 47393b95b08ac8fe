/*
 * Declares waybill maintenance plus two query steps. Get with a filter expression returns a
 * composable IQueryable, and the paging overload turns such a query into an IPagedList.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportOrderWaybills
{
    public interface ITransportOrderWaybillService
    {
        void InsertTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill);

        void UpdateTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill);

        void DeleteTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill, bool isHardDelete = false);

        IQueryable<TransportOrderWaybill> Get(Expression<System.Func<TransportOrderWaybill, bool>> filter = null);

        /// <summary>
        /// pageIndex defaults to 0 and pageSize defaults to int.MaxValue.
        /// </summary>
        IPagedList<TransportOrderWaybill> Get(IQueryable<TransportOrderWaybill> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
