/*
 * Prepares a standard transport order expense model, taking both the model and its domain expense
 * entity.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportOrderStandartExpenseModelFactory
    {
        void PrepareTransportOrderStandartExpenseModel(TransportOrderStandartExpenseModel model, TransportOrderStandartExpense transportOrderStandartExpense);
    }
}
