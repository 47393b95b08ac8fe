/*
 * View model for a transport type, checked by TransportTypeModelValidator through the
 * FluentValidation attribute. It carries the type name, a UETDS code, and flags for default,
 * deleted, description field and hazardous, each labelled through a resource key. It contains no
 * logic, only auto-properties.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Transport;

namespace CaldeTec.Web.Models.Transport
{
    [Validator(typeof(TransportTypeModelValidator))]
    public class TransportTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportTypes.Fields.TransportTypeName")]
        public string TransportTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportTypes.Fields.UetdsCode")]
        public string UetdsCode { get; set; }

        [AppResourceDisplayName("Web.TransportTypes.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.TransportTypes.Fields.IsDescriptionField")]
        public bool IsDescriptionField { get; set; }

        [AppResourceDisplayName("Web.TransportTypes.Fields.IsHazardous")]
        public bool IsHazardous { get; set; }
    }
}
