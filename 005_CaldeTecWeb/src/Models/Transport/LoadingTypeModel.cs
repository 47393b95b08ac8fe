/*
 * View model for a loading type, checked by LoadingTypeValidator through the FluentValidation
 * Validator attribute, with field labels taken from resource keys. It holds a parent id, a unit of
 * measure and an input control type, each as an id paired with a display name. It also carries a
 * tree of child models and the option lists for the edit form's drop-downs. InputControlType is a
 * typed view over InputControlTypeId, so reading or writing either name works on the same stored
 * value.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Transport;

using System.Collections.Generic;
using System.Web.Mvc;

using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Common;

namespace CaldeTec.Web.Models.Transport
{
    [Validator(typeof(LoadingTypeValidator))]
    public class LoadingTypeModel : BaseAppEntityModel
    {
        /// <summary>
        /// Creates empty lists so views can add to or loop over them without null checks.
        /// AvailableSubs is not set here and stays null until something assigns it.
        /// </summary>
        public LoadingTypeModel()
        {
            SubLoadingTypeModels = new List<LoadingTypeModel>();
            AvailableParents = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
            AvailableInputTypes = new List<SelectListItem>();
        }

        /// <summary>
        /// ParentId is a non-nullable int, so it reads as 0 when no value has been set.
        /// </summary>
        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.Parent")]
        public int ParentId { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.UnitOfMeasure")]
        public int? UnitOfMeasureId { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.UnitOfMeasure")]
        public string UnitOfMeasureName { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.SortOrder")]
        public int SortOrder { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.InputType")]
        public int? InputControlTypeId { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.InputType")]
        public string InputControlTypeName { get; set; }

        /// <summary>
        /// Casts the stored int to the enum on read and back to an int on write, and null maps to
        /// null in both directions. For example, setting a member whose value is 3 stores 3, and
        /// reading then returns the member with value 3. The cast does not check that the int is a
        /// defined member.
        /// </summary>
        public InputControlType? InputControlType
        {
            get
            {
                if (!InputControlTypeId.HasValue)
                {
                    return null;
                }

                return (InputControlType)InputControlTypeId.GetValueOrDefault();
            }
            set
            {
                InputControlTypeId = value != null ? (int?)value.GetValueOrDefault() : null; ;
            }
        }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.PropertyName")]
        public string PropertyName { get; set; }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.UetdsCode")]
        public string UetdsCode { get; set; }

        public IList<LoadingTypeModel> SubLoadingTypeModels { get; set; }
        public IList<SelectListItem> AvailableParents { get; set; }
        public IList<SelectListItem> AvailableSubs { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
        public IList<SelectListItem> AvailableInputTypes { get; set; }
    }
}
