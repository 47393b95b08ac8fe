/*
 * Adds a currency-formatted total clearance amount to the clearance balance model, using a price
 * formatter resolved from the engine container on each call.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Transport vehicle clearance balance model mapping action
    /// </summary>
    public class TransportVehicleClearanceBalanceModelMappingAction : IMappingAction<TransportVehicleClearanceBalance, TransportVehicleClearanceBalanceModel>
    {
        public void Process(TransportVehicleClearanceBalance source, TransportVehicleClearanceBalanceModel destination, ResolutionContext context)
        {
            IPriceFormatter priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // The balance's own Currency is passed as the target, so the amount is shown in the
            // balance's currency rather than a default one.
            destination.TotalClearanceAmountFormatted
                = priceFormatter.FormatPrice(source.TotalClearanceAmount, showCurrency: true, targetCurrency: source.Currency);
        }
    }
}
