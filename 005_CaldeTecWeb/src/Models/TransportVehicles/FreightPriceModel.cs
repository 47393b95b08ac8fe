/*
 * View model for one freight price entry, checked by FreightPriceValidator through the
 * FluentValidation attribute. Vehicle type, destination and currency each appear as a nullable id
 * paired with a display name, and both share one resource label. Three option lists supply the
 * choices for editing. The model also carries the effective date and price, audit data on who
 * added and last updated the record and when, and a deletion flag.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportVehicles;

using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportVehicles
{
    [Validator(typeof(FreightPriceValidator))]
    public class FreightPriceModel : BaseAppEntityModel
    {
        /// <summary>
        /// Sets the three option lists to empty so the edit view can bind them without null checks.
        /// </summary>
        public FreightPriceModel()
        {
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableCurrencies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.Currency")]
        public int? CurrencyId { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.Currency")]
        public string CurrencyName { get; set; }

        /// <summary>
        /// EffectiveDate is non-nullable, so an unset value reads as DateTime.MinValue, whereas the
        /// nullable Price stays null.
        /// </summary>
        [AppResourceDisplayName("Web.FreightPrice.Fields.EffectiveDate")]
        public DateTime EffectiveDate { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.Price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// The audit ids are plain ints, so an unset user reads as 0. The full-name fields beside
        /// them are for display.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Only the update date is nullable, so a record with no update can leave it empty.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        public IList<SelectListItem> AvailableVehicleTypes { get; set; }

        public IList<SelectListItem> AvailableTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableCurrencies { get; set; }
    }
}
