/*
 * A single operation that builds a waybill from a TransportOrder.
 */
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.Waybills
{
    public interface IWaybillService
    {
        void CreateWaybill(TransportOrder transportOrder);
    }
}
