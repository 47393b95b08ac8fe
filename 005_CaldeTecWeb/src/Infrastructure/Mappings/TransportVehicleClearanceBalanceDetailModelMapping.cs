/*
 * Adds a currency-formatted text of the clearance balance detail's calculated value to its model,
 * using a price formatter resolved from the engine container each time the action runs.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Common;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Transport vehicle clearance balance detail model mapping action
    /// </summary>
    public class TransportVehicleClearanceBalanceDetailModelMapping : IMappingAction<TransportVehicleClearanceBalanceDetail, TransportVehicleClearanceBalanceDetailModel>
    {
        public void Process(TransportVehicleClearanceBalanceDetail source, TransportVehicleClearanceBalanceDetailModel destination, ResolutionContext context)
        {
            IPriceFormatter priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // Only showCurrency is set here, so the currency shown is whatever the formatter picks
            // by default.
            destination.CalculatedValueFormatted = priceFormatter.FormatPrice(source.CalculatedValue, showCurrency: true);
        }
    }
}
