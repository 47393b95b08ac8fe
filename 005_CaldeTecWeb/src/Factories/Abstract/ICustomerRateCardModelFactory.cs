/*
 * Prepares customer rate card models; the single-model method also takes the CustomerRateCard
 * domain entity, and the list method takes only its model.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICustomerRateCardModelFactory
    {
        void PrepareCustomerRateCardListModel(CustomerRateCardListModel model);
        void PrepareCustomerRateCardModel(CustomerRateCardModel model, CustomerRateCard customerRateCard);
    }
}
