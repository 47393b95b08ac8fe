/*
 * Search form model for listing UETDS transport notifications. Its filters are a date range, order
 * number and date, plate number, driver identity number, result code, company and status, each
 * with a resource label. Two option lists supply the company and status drop-downs. The nullable
 * filters let a blank form field bind to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationListModel : BaseAppModel
    {
        /// <summary>
        /// The lists have no initializers, so both are null at this point and each new model gets
        /// fresh empty lists. The model binder or a caller can still replace them afterwards.
        /// </summary>
        public UETDSTransportNotificationListModel()
        {
            if (AvailableCompanyList is null)
            {
                AvailableCompanyList = new List<SelectListItem>();
            }
            if (AvailableUETDSTransportNotificationStatusList is null)
            {
                AvailableUETDSTransportNotificationStatusList = new List<SelectListItem>();
            }
        }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        /// <summary>
        /// This date is non-nullable, so an unset value reads as DateTime.MinValue. It uses the
        /// same DateNullable editor template as the search dates.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportOrderDate")]
        public DateTime TransportOrderDate { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.PlateNumber")]
        public string PlateNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.DriverIdentityNumber")]
        public string DriverIdentityNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSNotificationResultCode")]
        public int? UETDSNotificationResultCode { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.Company")]
        public int? CompanyId { get; set; }
        public List<SelectListItem> AvailableCompanyList { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSTransportNotificationStatus")]
        public int? UETDSTransportNotificationStatusId { get; set; }
        public List<SelectListItem> AvailableUETDSTransportNotificationStatusList { get; set; }
    }
}
