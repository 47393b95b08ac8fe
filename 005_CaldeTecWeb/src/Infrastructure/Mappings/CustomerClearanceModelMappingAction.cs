/*
 * Fills the display-only fields of a customer clearance view model. It formats the total clearance
 * amount as a currency string. It also joins the clearance's regions, transport orders and
 * warehouses into three comma-separated lists.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.Customers;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class CustomerClearanceModelMappingAction : IMappingAction<CustomerClearance, CustomerClearanceModel>
    {
        public void Process(CustomerClearance source, CustomerClearanceModel destination, ResolutionContext context)
        {
            // The price formatter is resolved from the engine's service container on every call,
            // not injected.
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            destination.FormattedTotalClearanceAmount = _priceFormatter.FormatPrice(source.TotalClearanceAmount, showCurrency: true);
                        
            // Each list is written only when its collection has items, so an empty collection
            // leaves that destination property as it was. For example, regions "North" and "South"
            // give "North, South".
            if (source.CustomerClearanceRegions.Count > 0)
            {
                destination.ClearanceRegionNames = string.Join(", ", source.CustomerClearanceRegions.Select(x => x.Name));
            }

            if (source.CustomerClearanceTransportOrders.Count > 0)
            {
                destination.ClearanceTransportOrderNumbers = string.Join(", ", source.CustomerClearanceTransportOrders.Select(x => x.TransportOrderNumber));
            }

            if (source.CustomerClearanceWarehouses.Count > 0)
            {
                destination.ClearanceTransportDestinationNames = string.Join(", ", source.CustomerClearanceWarehouses.Select(x => x.DestinationName));
            }
        }
    }
}
