/*
 * Holds one transport request status for display and editing: a description, a display order, and
 * flags for default, published, cancelled, active and standard states. Labels come from resource
 * keys, and field rules live in TransportRequestStatusValidator.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;


namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestStatusValidator))]
    public class TransportRequestStatusModel : BaseAppEntityModel
    {
        /// <summary>
        /// Sets nothing, so a new instance has every flag false, DisplayOrder 0 and a null
        /// description.
        /// </summary>
        public TransportRequestStatusModel()
        {

        }

        [AppResourceDisplayName("Web.TransportRequest.Status.Fields.StatusDescription")]
        public string StatusDescription { get; set; }


        [AppResourceDisplayName("Web.TransportRequest.Status.Fields.IsDefaultStatus")]
        public bool IsDefaultStatus { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsPublished")]
        public bool IsPublished { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsCancelled")]
        public bool IsCancelled { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        /// <summary>
        /// Carries no display attribute and is not labelled on forms, unlike the other flags.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
