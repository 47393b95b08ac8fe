/*
 * Carries a material's editable fields, lookup names and audit data between MVC controllers and
 * views, with labels resolved from resource keys. Validation rules come from MaterialValidator,
 * attached through the FluentValidation attribute on the class. Each lookup is held as an id plus
 * a display name sharing one label key, and the Available lists supply dropdown choices for those
 * ids.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Materials;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Materials
{
    [Validator(typeof(MaterialValidator))]
    public class MaterialModel : BaseAppEntityModel
    {
        /// <summary>
        /// New models start active, because the initializer runs before the constructor body, even
        /// when binding supplies no value.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Creates the three option lists empty, so a view can enumerate them even when a
        /// controller fills none.
        /// </summary>
        public MaterialModel()
        {
            AvailableMaterialGroups = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }

        /// <summary>
        /// CompanyId is a plain int, so an unbound value is 0 rather than null, unlike the optional
        /// group and unit ids.
        /// </summary>
        [AppResourceDisplayName("Web.Company.Fields.Name")]
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Company.Fields.Name")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialGroup")]
        public int? MaterialGroupId { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialGroup")]
        public string MaterialGroupName { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialDescription")]
        public string MaterialDescription { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialNumber")]
        public string MaterialNumber { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialWeight")]
        public decimal? MaterialWeight { get; set; }

        [AppResourceDisplayName("Web.UnitOfMeasure.Fields.Name")]
        public int? UnitOfMeasureId { get; set; }

        [AppResourceDisplayName("Web.UnitOfMeasure.Fields.Name")]
        public string UnitOfMeasureName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// Non-nullable, so an unset added date is DateTime.MinValue, while the update date stays
        /// null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// Dropdown options for the matching id properties above, filled by whoever prepares the
        /// view.
        /// </summary>
        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
