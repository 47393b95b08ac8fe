/*
 * Holds the filters for searching material product groups, which are a material group id, a
 * product group name and a date range, plus the options for the material group dropdown. It has
 * the same shape as the material list filter but without company, unit or number fields.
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
    
    public class MaterialProductGroupListModel : BaseAppModel
    {
        /// <summary>
        /// Starts the dropdown options as an empty list so the view never meets a null collection.
        /// </summary>
        public MaterialProductGroupListModel()
        {
            AvailableMaterialGroups = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.Name")]
        public int? SearchMaterialGroupId { get; set; }

        [AppResourceDisplayName("Web.MaterialProductGroup.Fields.SearchProductGroupName")]
        public string SearchProductGroupName { get; set; }

        [UIHint("DateNullable"), AppResourceDisplayName("Web.MaterialGroup.Fields.StartDate")]
        public DateTime? SearchDateFrom { set; get; }

        [UIHint("DateNullable"), AppResourceDisplayName("Web.MaterialGroup.Fields.EndDate")]
        public DateTime? SearchDateTo { set; get; }

        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
    }
}
