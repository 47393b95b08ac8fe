/*
 * Carries a material group between a form and the code that edits or lists it: order, company,
 * code, description, an active flag, and audit fields for who added the record and when it was
 * added, deleted or updated. The Validator attribute ties it to MaterialGroupValidator, which
 * FluentValidation's MVC integration runs when the model is bound.
 */
using System;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Materials;

namespace CaldeTec.Web.Models.Materials
{
    [Validator(typeof(MaterialGroupValidator))]
    public class MaterialGroupModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.MaterialGroup.Fields.OrderNumber")]
        public int? OrderNumber { set; get; }        

        public int? CompanyId { set; get; }

        [AppResourceDisplayName("Web.MaterialGroups.Fields.MaterialGroupDescription")]
        public string MaterialGroupDescription { get; set; }

        [AppResourceDisplayName("Web.MaterialGroups.Fields.MaterialGroupCode")]
        public string MaterialGroupCode { get; set; }        

        /// <summary>
        /// Defaults to true, so a newly built model for a new group starts active until a form
        /// posts false.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;
        /// <summary>
        /// Holds the adding user's id with no display label; the name shown for that user comes
        /// from AddedByUserFullName.
        /// </summary>
        public int AddedByUserId { set; get; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { set; get; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { set; get; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { set; get; }
    }
}
