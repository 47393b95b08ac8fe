/*
 * Models for material product groups. The edit model holds its material group, load type and unit
 * of measure lookups, UETDS values and audit fields. The search model holds text and date-range
 * filters. A small type maps JSON objects with keys id and adi onto an id and a name. The edit
 * model is validated by MaterialProductGroupValidator and starts its three option lists empty.
 */
using Newtonsoft.Json;
using FluentValidation.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Materials;

namespace CaldeTec.Web.Models.Materials
{
    [Validator(typeof(MaterialProductGroupValidator))]
    public class MaterialProductGroupModel : BaseAppEntityModel
    {
        /// <summary>
        /// Creates the three option lists empty so the form can render its dropdowns before they
        /// are filled.
        /// </summary>
        public MaterialProductGroupModel()
        {
            AvailableMaterialGroups = new List<SelectListItem>();
            AvailableUETDSLoadTypes = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }
        /// <summary>
        /// MaterialGroupId is non-nullable, unlike the nullable OrderNumber above, so it holds 0
        /// until a value is bound. MaterialGroupDescription is its display text under the same
        /// label.
        /// </summary>
        [AppResourceDisplayName("Web.MaterialGroups.Fields.MaterialGroupDescription")]
        public int MaterialGroupId { get; set; }
        [AppResourceDisplayName("Web.MaterialGroups.Fields.MaterialGroupDescription")]
        public string MaterialGroupDescription { get; set; }
        [AppResourceDisplayName("Web.MaterialGroups.Fields.ProductGroupName")]
        public string ProductGroupName { get; set; }
        /// <summary>
        /// Starts at 1 on every new instance; if binding posts no value for it, it keeps 1.
        /// </summary>
        public int UETDSTransportType { get; set; } = 1;
        [AppResourceDisplayName("Web.MaterialGroups.Fields.UETDSLoadType")]
        public int UETDSLoadTypeId { get; set; }
        [AppResourceDisplayName("Web.MaterialGroups.Fields.UETDSLoadType")]
        public string UETDSLoadType { get; set; }
        /// <summary>
        /// Starts at 2 on every new instance and, like UETDSTransportType, keeps that value when no
        /// form field for it is posted.
        /// </summary>
        public int UETDSUNCarryType { get; set; } = 2;
        [AppResourceDisplayName("Web.MaterialGroups.Fields.UETDSQuantityPerPallet")]
        public decimal UETDSQuantityPerPallet { get; set; }
        [AppResourceDisplayName("Web.MaterialGroups.Fields.UnitOfMeasure")]
        public int UnitOfMeasureId { get; set; }
        [AppResourceDisplayName("Web.MaterialGroups.Fields.UnitOfMeasure")]
        public string UnitOfMeasure { get; set; }
        public string UETDSUNNumber { get; set; }
        

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Audit fields: the creation time and creator id are non-nullable, while UpdatedOn and
        /// LastUpdatedByUserId are nullable and can stay null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
        public IList<SelectListItem> AvailableUETDSLoadTypes { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }

    }

    public partial class MaterialGroupListModel : BaseAppModel
    {
        /// <summary>
        /// Search filters: free text for the description and group code, plus a nullable date range
        /// that uses the DateNullable editor template.
        /// </summary>
        [AppResourceDisplayName("Web.MaterialGroup.Fields.Name")]
        public string SearchDescription { get; set; }
        [AppResourceDisplayName("Web.MaterialGroup.Fields.Group.Code")]
        public string SearchMaterialGroupCode { get; set; }
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.MaterialGroup.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.MaterialGroup.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }

    /// <summary>
    /// A plain class, not derived from BaseAppModel. JsonProperty maps the JSON key id to Id and
    /// adi to Name when Json.NET reads or writes it.
    /// </summary>
    public class UETDSLoadTypeModel
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("adi")]
        public string Name { get; set; }
    }

}
