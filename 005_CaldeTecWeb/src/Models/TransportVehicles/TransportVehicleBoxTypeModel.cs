/*
 * View model for a box type tied to a transport vehicle type, checked by
 * TransportVehicleBoxTypeValidator through the FluentValidation attribute. The vehicle type is
 * held as a nullable id and a display name under the same label, alongside active, standard and
 * deleted flags.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportVehicles;

using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportVehicles
{
    [Validator(typeof(TransportVehicleBoxTypeValidator))]
    public class TransportVehicleBoxTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportVehicle.BoxTypes.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicle.BoxTypes.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicle.BoxTypes.Fields.BoxType")]
        public string BoxType { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Has no display label, so unlike the other fields it is not labelled from resources.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
