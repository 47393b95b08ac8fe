/*
 * Sets the VAT amount of a customer invoice view model as a currency-formatted string, using a
 * price formatter resolved from the engine container each time this action runs.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class CustomerInvoiceModelMappingAction : IMappingAction<CustomerInvoice, CustomerInvoiceModel>
    {
        public void Process(CustomerInvoice source, CustomerInvoiceModel destination, ResolutionContext context)
        {
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            destination.FormattedVATAmount = _priceFormatter.FormatPrice(source.VATAmount, showCurrency: true);
        }
    }
}
