/*
 * Prepares a transport vehicle expense model through one void method that takes only the model.
 */
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportVehicleExpenseModelFactory
    {
        void PrepareTransportVehicleExpenseModel(TransportVehicleExpenseModel model);
    }
}
