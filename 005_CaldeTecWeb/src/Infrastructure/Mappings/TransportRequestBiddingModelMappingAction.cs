/*
 * Adds display text to a transport request bidding view model: a localized bidding type, four
 * optional cost fields formatted in the bid's own currency, and a URL for any attached document.
 * The services are resolved from the engine container on each call. Every absent value becomes an
 * empty string, so views can print these fields without null checks.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.TransportRequestBiddings;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportRequestBiddingModelMappingAction : IMappingAction<TransportRequestBidding, TransportRequestBiddingModel>
    {
        public void Process(TransportRequestBidding source, TransportRequestBiddingModel destination, ResolutionContext context)
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();
            var documentService = EngineContext.Current.Resolve<IDocumentService>();

            // A null bidding type maps to an empty string; otherwise the enum value is localized
            // for the current work context.
            destination.TransportRequestBiddingTypeName = source.TransportRequestBiddingType != null ? source.TransportRequestBiddingType.Value.GetLocalizedEnum(localizationService, workContext) : string.Empty;
            // Each of the four costs is formatted only when it has a value, always in the
            // bidding's Currency. A null StopoverCost, for example, gives an empty string.
            destination.StopoverCostFormatted = source.StopoverCost.HasValue ? priceFormatter.FormatPrice(source.StopoverCost.Value, true, source.Currency) : string.Empty;
            destination.TotalAccommodationCostFormatted = source.TotalAccommodationCost.HasValue ? priceFormatter.FormatPrice(source.TotalAccommodationCost.Value, true, source.Currency) : string.Empty;
            destination.GuaranteeRequestCostFormatted = source.GuaranteeRequestCost.HasValue ? priceFormatter.FormatPrice(source.GuaranteeRequestCost.Value, true, source.Currency) : string.Empty;
            destination.TotalBiddingAmountFormatted = source.TotalBiddingAmount.HasValue ? priceFormatter.FormatPrice(source.TotalBiddingAmount.Value, true, source.Currency) : string.Empty;

            // A bid may have no document, so the service is called only when one is linked.
            destination.DocumentUrl = source.Document != null ? documentService.GetDocumentUrl(source.Document) : string.Empty;
        }
    }
}
