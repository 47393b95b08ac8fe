/*
 * Holds one vehicle brand for listing and editing: its name, deletion and standard flags, update
 * date, model count and an editable flag, with VehicleBrandItemValidator checking posted values.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Vehicles;
using System;
using System.Web;

namespace CaldeTec.Web.Models.Vehicles
{
    [Validator(typeof(VehicleBrandItemValidator))]
    public class VehicleBrandItemModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.Vehicles.Brands.Fields.BrandName")]
        public string BrandName { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Nullable, so a record never updated carries null here.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        /// <summary>
        /// Plain int; it stays zero unless a count is assigned.
        /// </summary>
        [AppResourceDisplayName("Web.Vehicles.Brands.Fields.NumberOfModels")]
        public int NumberOfModels { get; set; }

        /// <summary>
        /// No display-name attribute, so this flag travels with the model without a label.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
