/*
 * Validates the search filter of a transport request list: for planned loading date, total volume
 * and total weight the upper bound must not be below the lower bound, and a country must be
 * chosen. Each range check reads both ends from the same model instance through the two-argument
 * Must overload, which passes the whole model alongside the property value.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestListValidator : BaseAppValidator<TransportRequestListModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestListValidator(ILocalizationService localizationService)
        {
            // With no From date the range is open and any To value passes; with From set, a To
            // equal to From is accepted and an earlier To fails.
            RuleFor(x => x.SearchPlannedLoadingDateTimeTo)
                .Must((transportRequestList, plannedLoadingDateTimeTo) =>
                {
                    if (transportRequestList.SearchPlannedLoadingDateTimeFrom.HasValue)
                    {
                        return plannedLoadingDateTimeTo >= transportRequestList.SearchPlannedLoadingDateTimeFrom;
                    }

                    return true;
                })
                .WithMessage(localizationService.GetResource("Web.TransportRequest.List.Fields.PlannedLoadingDateTimeTo.GreaterThanEqualFrom"));

            // Volume follows the same rule: From 10 with To 8 fails with the localized message,
            // and From 10 with To 10 passes.
            RuleFor(x => x.SearchTotalTransportVolumeTo)
                .Must((transportRequestList, totalTransportVolumeTo) =>
                {
                    if (transportRequestList.SearchTotalTransportVolumeFrom.HasValue)
                    {
                        return totalTransportVolumeTo >= transportRequestList.SearchTotalTransportVolumeFrom;
                    }

                    return true;
                })
                .WithMessage(localizationService.GetResource("Web.TransportRequest.List.Fields.SearchTotalTransportVolumeTo.GreaterThanEqualFrom"));

            // Weight repeats the pattern, so the three range rules stay independent and each one
            // reports its own message.
            RuleFor(x => x.SearchTotalTransportWeightTo)
                .Must((transportRequestList, totalTransportWeightTo) =>
                {
                    if (transportRequestList.SearchTotalTransportWeightFrom.HasValue)
                    {
                        return totalTransportWeightTo >= transportRequestList.SearchTotalTransportWeightFrom;
                    }

                    return true;
                })
                .WithMessage(localizationService.GetResource("Web.TransportRequest.List.Fields.SearchTotalTransportWeightTo.GreaterThanEqualFrom"));

            RuleFor(x => x.SearchCountryId)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.CountryId.Required"));
        }
    }
}
