/*
 * Validates transport request form models with FluentValidation, using localized error messages
 * and transport settings that set the earliest allowed loading time. Rules inside the
 * "CreateProject" and "CreateSpotRequest" rule sets run only when a caller asks for those sets.
 * Rules outside any set form the default set, which runs when no set is named. The spot-request
 * set repeats the default loading-time, expiry-before-loading and vehicle checks, so they still
 * apply when only that set is run. All rules are registered once, in the constructor.
 */
using FluentValidation;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Services.Localization;
using System;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestValidator : BaseAppValidator<TransportRequestModel>
    {
        public TransportRequestValidator(ILocalizationService localizationService, TransportSettings transportSettings) : base()
        {
            RuleSet("CreateProject", () =>
            {
                RuleFor(x => x.TransportRequestName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestName.Required"));

                RuleFor(x => x.ProjectStartDate).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.ProjectStartDate.Required"));

                // A missing expiry date passes, and a set date must be strictly later than the
                // project start, so equal dates fail.
                RuleFor(x => x.TransportRequestExpireDate).Must((transportRequest, transportRequestExpireDate) => {
                    if (transportRequestExpireDate != null)
                        return transportRequestExpireDate > transportRequest.ProjectStartDate;
                    return true;
                }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestExpireDate.GreaterThanProjectStart"));
            });

            RuleSet("CreateSpotRequest", () =>
            {
                // The earliest accepted loading time is now plus the configured days and hours,
                // minus one hour, and a time exactly at that limit passes. When backward dates are
                // disabled, a zero or negative day count is ignored, but when they are enabled
                // negative days are added too. For example, at Monday 10:00 with 2 days and 3
                // hours the limit is Wednesday 12:00, and with backward dates enabled, -1 day and
                // 0 hours give Sunday 09:00. The hours term is applied in both branches, so an
                // hours setting below 1 puts the limit before now.
                RuleFor(x => x.PlannedLoadingDateTime).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedLoadingDateTime.Required")).Must((model, plannedLoadingDateTime) =>
                {
                    // DateTime.Now is read on every validation, so the limit moves with the local
                    // clock.
                    var current = DateTime.Now;
                    if (!transportSettings.IsBackwardPlannedLoadingDateEnabled)
                    {
                        if (transportSettings.PlannedLoadingDateDaysAdded > 0)
                            current = current.AddDays(transportSettings.PlannedLoadingDateDaysAdded);
                        current = current.AddHours(transportSettings.PlannedLoadingDateHoursAdded - 1);
                    }
                    else
                    {
                        current = current.AddDays(transportSettings.PlannedLoadingDateDaysAdded).AddHours(transportSettings.PlannedLoadingDateHoursAdded - 1);
                    }
                    return plannedLoadingDateTime >= current;
                }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedLoadingDateTime.Check"));

                // In this set an expiry date, when given, must be strictly before the planned
                // loading time.
                RuleFor(x => x.TransportRequestExpireDate).Must((transportRequest, transportRequestExpireDate) => {
                    if (transportRequestExpireDate != null)
                        return transportRequestExpireDate < transportRequest.PlannedLoadingDateTime;
                    return true;
                }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestExpireDate.LowerThanPlannedLoadingDate"));

                // A missing payment type passes here, and the required payment type rule further
                // down reports it instead.
                RuleFor(x => x.TransportRequestPaymentDetail).Must((model, paymentDetail) => {
                    if (model.TransportRequestPaymentTypeId.HasValue)
                    {
                        // Payment types above AdvancePaymentAfterDocument (20) require a payment
                        // detail; for lower types or no type the detail is not checked.
                        if (model.TransportRequestPaymentTypeId.Value > (int)TransportRequestPaymentType.AdvancePaymentAfterDocument)
                            return !String.IsNullOrWhiteSpace(paymentDetail);
                    }
                    return true;
                }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestPaymentDetail.Required"));

                RuleFor(x => x.TransportVehicleTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleTypeId.Required"));

                RuleFor(x => x.TransportVehicleBoxTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxTypeId.Required"));

                // Zero and negative tonnage are rejected.
                RuleFor(x => x.GuarenteeOfTonnagePerVehicle).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.GuarenteeOfTonnagePerVehicle.GreaterThanZero"));

                RuleFor(x => x.TransportRequestBiddingTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestBiddingTypeId.Required"));

                RuleFor(x => x.TransportRequestPaymentTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestPaymentTypeId.Required"));

                RuleFor(x => x.TransportRequestPaymentDetail2).Must((model, transportRequestPaymentDetail2) => {
                    // PercentAdvanceThenAfterDocument (30) also needs the second payment detail, in
                    // addition to the first one required for types above 20.
                    if (model.TransportRequestPaymentTypeId == (int)TransportRequestPaymentType.PercentAdvanceThenAfterDocument)
                        return !String.IsNullOrWhiteSpace(transportRequestPaymentDetail2);
                    // A null payment type compares unequal and passes, and any other type skips
                    // the second detail.
                    return true;
                }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestPaymentDetail2.Required.For.PercentAdvanceThenAfterDocument"));
                
            });

            // DateTime.Today is read once, when the constructor runs, unlike the loading-time
            // checks, which read the clock on each validation. The expiry date must be later than
            // midnight at the start of that day. Together with the expiry-before-loading rule
            // below, a set expiry date must fall between that midnight and the planned loading
            // time.
            RuleFor(x => x.TransportRequestExpireDate).GreaterThan(DateTime.Today).When((x => x.TransportRequestExpireDate.HasValue)).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestExpireDate.GreaterThanToday"));

            // This is the same earliest-loading-time calculation as in the spot-request set, and
            // the two copies must be changed together.
            RuleFor(x => x.PlannedLoadingDateTime).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedLoadingDateTime.Required")).Must((model, plannedLoadingDateTime) =>
            {
                var current = DateTime.Now;
                if (!transportSettings.IsBackwardPlannedLoadingDateEnabled)
                {
                    if (transportSettings.PlannedLoadingDateDaysAdded > 0)
                        current = current.AddDays(transportSettings.PlannedLoadingDateDaysAdded);
                    current = current.AddHours(transportSettings.PlannedLoadingDateHoursAdded - 1);
                }
                else
                {
                    current = current.AddDays(transportSettings.PlannedLoadingDateDaysAdded).AddHours(transportSettings.PlannedLoadingDateHoursAdded - 1);
                }
                return plannedLoadingDateTime >= current;
            }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedLoadingDateTime.Check"));

            // Unloading is compared with the same model's loading time and must be strictly later,
            // so equal times fail.
            RuleFor(x => x.PlannedUnloadingDateTime).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedUnloadingDateTime.Required")).GreaterThan(r => r.PlannedLoadingDateTime).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.PlannedUnloadingDateTime.GreaterThanPlannedLoadingDate"));
            
            RuleFor(x => x.TransportRequestExpireDate).Must((transportRequest, transportRequestExpireDate) => {
                if (transportRequestExpireDate != null)
                    return transportRequestExpireDate < transportRequest.PlannedLoadingDateTime;
                return true;
            }).WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportRequestExpireDate.LowerThanPlannedLoadingDate"));

            // NotEmpty also rejects a default value such as 0, not only null.
            RuleFor(x => x.TransportVehicleTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleTypeId.Required"));

            RuleFor(x => x.TransportVehicleBoxTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxTypeId.Required"));


        }
    }
}
