/*
 * Adds the customer invoice item's unit price to its view model, formatted with the currency shown
 * by a price formatter resolved from the engine container on each call.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class CustomerInvoiceItemModelMappingAction : IMappingAction<CustomerInvoiceItem, CustomerInvoiceItemModel>
    {
        public void Process(CustomerInvoiceItem source, CustomerInvoiceItemModel destination, ResolutionContext context)
        {
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            destination.FormattedUnitPrice = _priceFormatter.FormatPrice(source.UnitPrice, showCurrency: true);
        }
    }
}
