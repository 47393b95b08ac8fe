/*
 * Prepares freight price list and single models; both methods take only the model and return void.
 */
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IFreightPriceModelFactory
    {
        void PrepareFreightPriceListModel(FreightPriceListModel model);
        void PrepareFreightPriceModel(FreightPriceModel model);
    }
}
