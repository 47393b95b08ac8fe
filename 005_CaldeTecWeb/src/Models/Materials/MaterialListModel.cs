/*
 * Holds the filter values and dropdown options for a material search screen: company, unit of
 * measure, material group, description, number and a date range. The search ids and dates are
 * nullable, so a field left empty binds to null instead of zero or a default date.
 */
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Materials;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Materials
{
    
    public class MaterialListModel : BaseAppModel
    {
        /// <summary>
        /// Creates all three option lists empty, so a view can loop over them even when no options
        /// were loaded.
        /// </summary>
        public MaterialListModel()
        {
            AvailableMaterialGroups = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Company.Fields.Name")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.UnitOfMeasure.Fields.Name")]
        public int? SearchUnitOfMeasureId { get; set; }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.Name")]
        public int? SearchMaterialGroupId { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialDescription")]
        public string SearchMaterialDescription { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialNumber")]
        public string SearchMaterialNumber { get; set; }       

        /// <summary>
        /// UIHint selects the DateNullable template, and both ends of the date range use it.
        /// </summary>
        [UIHint("DateNullable"), AppResourceDisplayName("Web.MaterialGroup.Fields.StartDate")]
        public DateTime? SearchDateFrom { set; get; }

        [UIHint("DateNullable"), AppResourceDisplayName("Web.MaterialGroup.Fields.EndDate")]
        public DateTime? SearchDateTo { set; get; }

        /// <summary>
        /// Each list holds SelectListItem entries for one dropdown; they are separate from the
        /// Search...Id values that carry the chosen item.
        /// </summary>
        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
