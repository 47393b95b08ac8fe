/*
 * Carries one promotion type: its name, a deleted flag, and audit fields for the creation and the
 * last update. PromotionTypeValidator is attached through the FluentValidation Validator
 * attribute. The update time and the updater id are nullable, so they can stay empty for a type
 * that has no update.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Promotions;
using System;

namespace CaldeTec.Web.Models.Promotions
{
    [Validator(typeof(PromotionTypeValidator))]
    public class PromotionTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.PromotionType.Fields.Search.Name")]
        public string Name { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.PromotionType.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        public int CreadtedByUserId { get; set; }

        [AppResourceDisplayName("Web.PromotionType.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public string CreatedByUserFullName { get; set; }
        public string LastUpdatedByUserFullName { get; set; }
    }
}
