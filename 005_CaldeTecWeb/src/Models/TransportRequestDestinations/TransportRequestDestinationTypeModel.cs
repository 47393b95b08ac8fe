/*
 * Describes a kind of transport request destination, checked by
 * TransportRequestDestinationTypeValidator. It holds the type's label, whether it counts as a
 * loading and/or unloading point, and the IsActive and IsStandart flags. IsEditable has no display
 * attribute, and like every flag here it defaults to false.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.TransportRequestDestinations
{
    [Validator(typeof(Validators.TransportRequestDestinations.TransportRequestDestinationTypeValidator))]
    public class TransportRequestDestinationTypeModel : BaseAppEntityModel
    { 
        [AppResourceDisplayName("Web.TransportRequestDestination.Type.Fields.DestinationType")]
        public string DestinationType { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestination.Type.Fields.IsLoadingDestination")]
        public bool IsLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestination.Type.Fields.IsUnloadingDestination")]
        public bool IsUnloadingDestination { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        public bool IsEditable { get; set; }
    }
}
