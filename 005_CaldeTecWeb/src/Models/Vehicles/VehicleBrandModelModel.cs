/*
 * Holds one vehicle model under a brand, with its name, maximum loading capacity, deletion and
 * standard flags, update date and an editable flag, checked by VehicleBrandModelValidator.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Vehicles;
using System;
using System.Web;

namespace CaldeTec.Web.Models.Vehicles
{
    [Validator(typeof(VehicleBrandModelValidator))]
    public class VehicleBrandModelModel : BaseAppEntityModel
    {

        /// <summary>
        /// Links the model to its brand; as a plain int it is zero when not bound.
        /// </summary>
        public int VehicleBrandId { get; set; }

        [AppResourceDisplayName("Web.Vehicles.Brands.Models.Fields.ModelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Not nullable, so an unbound capacity falls back to zero rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.Vehicles.Brands.Models.Fields.MaxLoadingCapacity")]
        public int MaxLoadingCapacity { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        /// <summary>
        /// Carries no display-name attribute, so it is not shown as a labelled field.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
