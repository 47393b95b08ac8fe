/*
 * View model for a transport status record, checked by TransportStatusValidator through the
 * FluentValidation attribute, with each field labelled by a resource key. It carries flags that
 * mark the status as default, loading, unloading or completed, together with a sequence number and
 * active, standard and editable flags.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Transport;

namespace CaldeTec.Web.Models.Transport
{
    [Validator(typeof(TransportStatusValidator))]
    public class TransportStatusModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportStatus.Fields.TransportStatusDescription")]
        public string TransportStatusDescription { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsLoadingStatus")]
        public bool IsLoadingStatus { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsUnloadingStatus")]
        public bool IsUnloadingStatus { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsCompletedStatus")]
        public bool IsCompletedStatus { get; set; }

        /// <summary>
        /// Ordering value for the status. Nothing in the model checks its range or that it is
        /// unique.
        /// </summary>
        [AppResourceDisplayName("Web.TransportStatus.Fields.StatusSequence")]
        public int StatusSequence { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsForLoading")]
        public bool IsForLoading { get; set; }

        [AppResourceDisplayName("Web.TransportStatus.Fields.IsForUnloading")]
        public bool IsForUnloading { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        /// <summary>
        /// Has no display-name attribute, unlike the other fields, so it gets no resource label.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
