/*
 * Sets the expense view model's amount as a currency-formatted string, using a price formatter
 * resolved from the engine container on each call rather than an injected dependency.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportVehicleExpenseModelMappingAction : IMappingAction<TransportVehicleExpense, TransportVehicleExpenseModel>
    {
        public void Process(TransportVehicleExpense source, TransportVehicleExpenseModel destination, ResolutionContext context)
        {
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            destination.ExpenseAmountFormatted = _priceFormatter.FormatPrice(source.ExpenseAmount, showCurrency: true);
        }
    }
}
