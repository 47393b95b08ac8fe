/*
 * Groups transport-wide settings as a plain ISettings class with no logic. It holds counters, date
 * offsets, limits, company-name and visibility switches, mail triggers, sale-order server
 * connection values and defaults for new records.
 */
using CaldeTec.Core.Configuration;
using System;

namespace CaldeTec.Core.Domain.Transport
{
    public class TransportSettings : ISettings
    {
        public int TransportRequestNumber { get; set; }
        public int TransportOrderNumber { get; set; }
        public int AllowedSaleOrderIntegrationNumber { get; set; }
        public int DeliveryNumber { get; set; }
        public int VehicleAssignTimeoutHours { get; set; }
        public int CreditsPerOrder { get; set; }
        public int InvoicePaymentDueDays { get; set; }
        public int MaxTransportOrderVehicleCount { get; set; }
        public bool IsBackwardPlannedLoadingDateEnabled { get; set; }
        /// <summary>
        /// The day and hour parts are kept as separate ints rather than one TimeSpan, unlike
        /// DefaultUnloadingTime below.
        /// </summary>
        public int PlannedLoadingDateDaysAdded { get; set; }
        public int PlannedLoadingDateHoursAdded { get; set; }
        public int TransportOrderDateDaysAdded { get; set; }
        public int TransportOrderDateHoursAdded { get; set; }
        public bool HideContractorCompanyNames { get; set; }
        public bool UsersCanChooseToHideCompanyName { get; set; }
        public bool UsersCanChooseRequiredLicenses { get; set; }
        public int MaxBidReviseCount { get; set; }
        public bool HideBiddingCompanyNames { get; set; }
        public bool SendMailOnNewTransportRequests { get; set; }
        public bool SendMailOnNewTransportOrders { get; set; }
        public bool SendMailOnCancelledTransportRequests { get; set; }
        public bool SendMailOnCancelledTransportOrders { get; set; }
        public bool HideCompanyRequests { get; set; }
        public bool HideCompanyBiddings { get; set; }
        public bool HideCompanyOrdersOpened { get; set; }
        public bool HideCompanyCredits { get; set; }
        /// <summary>
        /// Three plain strings for reaching the company sale-order server; nothing in this class
        /// validates or formats them.
        /// </summary>
        public string CompanySaleOrderServerIp { get; set; }
        public string CompanySaleOrderServerUserName { get; set; }
        public string CompanySaleOrderServerPassword { get; set; }
        public int DefaultUnitOfMeasureId { get; set; }
        /// <summary>
        /// This is the only TimeSpan here, and it is TimeSpan.Zero until set.
        /// </summary>
        public TimeSpan DefaultUnloadingTime { get; set; }
        /// <summary>
        /// These defaults are nullable, so null means no default material group, material or
        /// transport type is set. DefaultUnitOfMeasureId, by contrast, is a plain int that is 0
        /// until set.
        /// </summary>
        public int? DefaultMaterialGroupId { get; set; }
        public int? DefaultMaterialId { get; set; }
        public int? DefaultTransportTypeId { get; set; }
        public bool UnloadingTransportDestinationRequiredOnLoadingMaterial { get; set; }
        public int TransportVehicleClearanceMaxCalculationTryCount { get; set; }
        public int ShellSettingsRequestDateDaysAdded { get; set; }
    }
}
