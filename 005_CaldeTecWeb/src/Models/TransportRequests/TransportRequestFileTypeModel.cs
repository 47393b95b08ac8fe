/*
 * Holds one transport request file type for editing and listing, validated by
 * TransportRequestFileTypeValidator through the FluentValidation attribute. Each audit user id is
 * paired with a full-name string that shares its resource key, so the view can show names while
 * forms keep ids.
 */
using System;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;

namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestFileTypeValidator))]
    public class TransportRequestFileTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportRequests.Files.Types.Fields.FileTypeDescription")]
        public string FileTypeDescription { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Types.Fields.IsOfferTemplate")]
        public bool IsOfferTemplate { get; set; }

        /// <summary>
        /// The creation fields are non-nullable value types, while the update date and updater id
        /// below are nullable, so a type can exist with no update recorded.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
    }
}
