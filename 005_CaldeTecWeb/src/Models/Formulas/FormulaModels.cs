/*
 * Defines the view models behind the formula screens. FormulaExecutionResponseModel carries a
 * computed value together with the criteria it was computed for. FormulaListModel holds search
 * filters, FormulaMathOperatorModel describes one operator, and FormulaModel is the formula edit
 * model. The list and edit models carry SelectListItem collections that their constructors create
 * empty, ready for a controller to fill before a view renders dropdowns. The Validator attribute
 * binds the operator and formula models to FluentValidation validators, so MVC model binding runs
 * those rules on posted data. Field labels come from the resource keys passed to
 * AppResourceDisplayName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Validators.Formulas;

namespace CaldeTec.Web.Models.Formulas
{
    /// <summary>
    /// Formula execution response model
    /// </summary>
    public class FormulaExecutionResponseModel
    {
        /// <summary>
        /// Value holds the computed amount, and the other fields repeat its inputs. The type stands
        /// outside the BaseAppModel hierarchy. Its field names match the criteria names on the
        /// simulate models, such as TransportVehicleId, DateFrom, CityId and PromotionTypeId.
        /// </summary>
        public decimal Value { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        /// <summary>
        /// Every id here is a non-nullable int, so a criterion that was not supplied reads as 0,
        /// not null. This type alone cannot tell an unset id apart from an id of 0.
        /// </summary>
        public int TransportVehicleId { get; set; }
        public int TransportVehicleTypeId { get; set; }
        public int TransportVehicleCategoryId { get; set; }
        public int TransportDestinationId { get; set; }
        public int MaterialProductGroupId { get; set; }
        public int RegionId { get; set; }
        public int CityId { get; set; }
        public int PromotionTypeId { get; set; }

    }

    /// <summary>
    /// Formula list model
    /// </summary>
    public class FormulaListModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Creates the three dropdown lists empty, so code can Add items to them and views can
        /// enumerate them without first checking for null.
        /// </summary>
        public FormulaListModel()
        {
            this.AvailableTransportDestinations = new List<SelectListItem>();
            this.AvailableRegions = new List<SelectListItem>();
            this.AvailableTransportVehicleTypes = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Formulas.Fields.FormulaName")]
        public string SearchFormulaName { get; set; }

        /// <summary>
        /// The id filters are nullable. Null means nothing was chosen in the search form, which
        /// keeps "no choice" apart from a real id.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public int? SearchRegionId { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }
        
        /// <summary>
        /// Unlike the id filters, this is a plain bool. Binding always gives true or false, and a
        /// missing or unchecked field reads as false.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.Fields.IsDefault")]
        public bool SearchIsDefault { get; set; }

        #region Dropdown lists
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }

        #endregion
        #endregion
    }
    
    /// <summary>
    /// Formula math operator model
    /// </summary>
    [Validator(typeof(FormulaMathOperatorModelValidator))]
    public class FormulaMathOperatorModel : BaseAppEntityModel
    {
        #region Properties

        /// <summary>
        /// Name, code and icon class are plain strings, and the model itself declares no length or
        /// format rule on them.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.MathOperators.Fields.MathOperatorName")]
        public string MathOperatorName { get; set; }

        [AppResourceDisplayName("Web.Formulas.MathOperators.Fields.MathOperatorCode")]
        public string MathOperatorCode { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.MathOperators.Fields.MathOperatorIconClass")]
        public string MathOperatorIconClass { get; set; }

        /// <summary>
        /// DisplayOrder is a non-nullable int, so it is 0 when the form does not post it.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Audit fields come in pairs: a user id and a full-name string, both under the same
        /// resource label. UpdatedOn and LastUpdatedByUserId are nullable, so a record that was
        /// never edited can leave them empty.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        #endregion
    }

    /// <summary>
    /// Formula modal
    /// </summary>
    [Validator(typeof(FormulaModelValidator))]
    public class FormulaModel : BaseAppEntityModel
    {
        #region Constructor

        /// <summary>
        /// Creates every collection empty, including the parameter id list and the parameter and
        /// operator model lists. An edit view can therefore iterate them on a new model without
        /// null checks.
        /// </summary>
        public FormulaModel()
        {
            this.FormulaParameterIds = new List<int>();
            this.AvailableTransportDestinations = new List<SelectListItem>();
            this.AvailableRegions = new List<SelectListItem>();
            this.AvailableTransportVehicleTypes = new List<SelectListItem>();
            this.FormulaParameterModels = new List<FormulaParameterModel>();
            this.FormulaMathOperatorModels = new List<FormulaMathOperatorModel>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Formulas.Fields.FormulaName")]
        public string FormulaName { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.FormulaDescription")]
        public string FormulaDescription { get; set; }

        /// <summary>
        /// FormulaScheme and FormulaCalculation are held as plain strings. The model neither parses
        /// nor checks their content.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.Fields.FormulaScheme")]
        public string FormulaScheme { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.FormulaCalculation")]
        public string FormulaCalculation { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Each nullable id sits beside a readable string that shares its resource label
        /// (TransportDestinationInfo, RegionName, TransportVehicleTypeName). Setting the id does
        /// not update the string, or the reverse.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Fields.TransportDestination")]
        public string TransportDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public int? RegionId { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public string RegionName { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// IsInDetail is the only field in the Properties region without a resource label.
        /// </summary>
        public bool IsInDetail { get; set; }

        #endregion

        #region Dropdown lists
        /// <summary>
        /// FormulaParameterIds holds bare parameter ids, while FormulaParameterModels and
        /// FormulaMathOperatorModels hold full models. Nothing in this class keeps the id list and
        /// the model list in step.
        /// </summary>
        public IList<int> FormulaParameterIds { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<FormulaParameterModel> FormulaParameterModels { get; set; }
        public IList<FormulaMathOperatorModel> FormulaMathOperatorModels { get; set; }

        #endregion
    }
}
