/*
 * Holds both directions of transport request mapping. The model-to-entity action joins the
 * selected license ids into a comma-separated string. The entity-to-model action localizes the
 * request, bidding and payment types, picks a targeting category name and splits the stored
 * license string back into an array. Both sides use the same comma format, which lets the ids
 * round-trip.
 */
using System;
using System.Linq;
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Common;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportRequestMappingAction : IMappingAction<TransportRequestModel, TransportRequest>
    {
        public void Process(TransportRequestModel source, TransportRequest destination, ResolutionContext context)
        {
            // RequiredLicenseIds is left untouched when the array is null or empty, or when its
            // first entry is null or not positive, as with [0] or [null, 5]. Only the first
            // element is tested.
            if (source.RequiredLicenseIdsArray == null || source.RequiredLicenseIdsArray.Length <= 0 || source.RequiredLicenseIdsArray[0] == null || source.RequiredLicenseIdsArray[0] <= 0) return;
            // For example, [3, 7] becomes "3,7".
            destination.RequiredLicenseIds = string.Join(",", source.RequiredLicenseIdsArray);
        }
    }

    public class TransportRequestModelMappingAction : IMappingAction<TransportRequest, TransportRequestModel>
    {
        public void Process(TransportRequest source, TransportRequestModel destination, ResolutionContext context)
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();

            destination.TransportRequestTypeName = source.TransportRequestType.GetLocalizedEnum(localizationService, workContext);
            destination.TransportRequestBiddingTypeName = source.TransportRequestBiddingType != null ? source.TransportRequestBiddingType.Value.GetLocalizedEnum(localizationService, workContext) : string.Empty;
            destination.TransportRequestPaymentTypeName = source.TransportRequestPaymentType != null ? source.TransportRequestPaymentType.Value.GetLocalizedEnum(localizationService, workContext) : string.Empty;

            // A request without a targeting category shows the localized "Web.Common.All" text.
            destination.TargetingCategoryName = source.TargetingCategory != null ? source.TargetingCategory.CategoryName : localizationService.GetResource("Web.Common.All");

            // A blank string leaves the array as the model had it. "3,,7" splits to [3, 7] because
            // empty entries are removed, while a non-numeric entry makes Convert.ToInt32 throw.
            if (!string.IsNullOrWhiteSpace(source.RequiredLicenseIds))
            {
                destination.RequiredLicenseIdsArray =
                    source.RequiredLicenseIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x =>
                        (int?)Convert.ToInt32(x)).ToArray();
            }
        }
    }
}
