/*
 * Declares create, update, delete and lookup operations for transport order history entries,
 * searchable by order, status, change-date range and user.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using System;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    public interface ITransportOrderHistoryService
    {
        void InsertTransportOrderHistory(TransportOrderHistory transportOrderHistory);

        void UpdateTransportOrderHistory(TransportOrderHistory transportOrderHistory);

        void DeleteTransportOrderHistory(TransportOrderHistory transportOrderHistory);

        TransportOrderHistory GetTransportOrderHistoryById(int transportOrderHistoryId);

        /// <summary>
        /// The change-date bounds are separate nullable From and To values, and every filter
        /// defaults to null.
        /// </summary>
        IPagedList<TransportOrderHistory> GetAllTransportOrderHistory(int? transportOrderId = null, int? transportOrderStatusId = null,
            DateTime? transportOrderStatusChangeDateFrom = null, DateTime? transportOrderStatusChangeDateTo = null,
            int? userId = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
