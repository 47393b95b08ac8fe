/*
 * Holds one unit of measure with its name, code, weight and volume flags, and active and deleted
 * flags, validated by UnitOfMeasureValidator. It has no constructor, so every flag starts false.
 */
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Directory;

namespace CaldeTec.Web.Models.Directory
{
    [Validator(typeof(UnitOfMeasureValidator))]
    public class UnitOfMeasureModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.UnitOfMeasures.Fields.MeasureName")]
        public string MeasureName { get; set; }

        [AppResourceDisplayName("Web.UnitOfMeasures.Fields.MeasureCode")]
        public string MeasureCode { get; set; }

        /// <summary>
        /// IsWeight and IsVolume are independent bools, and nothing here keeps them from both being
        /// true or both being false.
        /// </summary>
        [AppResourceDisplayName("Web.UnitOfMeasures.Fields.IsWeight")]
        public bool IsWeight { get; set; }

        [AppResourceDisplayName("Web.UnitOfMeasures.Fields.IsVolume")]
        public bool IsVolume { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// IsDeleted travels beside IsActive, so a unit can be inactive without being deleted.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
    }
}
