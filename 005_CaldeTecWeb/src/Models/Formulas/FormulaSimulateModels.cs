/*
 * Defines the view models for formula simulation. FormulaSimulateModel groups seven sub-models,
 * one per simulated amount, and creates each in its constructor so views can read nested fields at
 * once. FuelDifferenceModel, KilometerBonusModel and PromotionBonusModel derive from
 * FormulaSimulateBaseModel, which holds the shared inputs: a vehicle, a date range and a
 * description. FuelDifferenceModel adds nothing to those inputs. The other two subclasses add
 * criteria, each as an int id, a Description string and a list of choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Formulas
{
    /// <summary>
    /// Formula simulate model
    /// </summary>
    public class FormulaSimulateModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Creates all seven sub-models up front. A new FormulaSimulateModel therefore never holds
        /// a null section, and a view can render every section's fields straight away.
        /// </summary>
        public FormulaSimulateModel()
        {
            this.WageDeductionModel = new WageDeductionModel();
            this.FuelDifferenceModel = new FuelDifferenceModel();
            this.TollFeeModel = new TollFeeModel();
            this.ServiceBonusModel = new ServiceBonusModel();
            this.WageModel = new WageModel();
            this.KilometerBonusModel = new KilometerBonusModel();
            this.PromotionBonusModel = new PromotionBonusModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id is declared here directly, next to the seven section models.
        /// </summary>
        public int Id { get; set; }

        public WageDeductionModel WageDeductionModel { get; set; }
        public FuelDifferenceModel FuelDifferenceModel { get; set; }
        public TollFeeModel TollFeeModel { get; set; }
        public ServiceBonusModel ServiceBonusModel { get; set; }
        public WageModel WageModel { get; set; }
        public KilometerBonusModel KilometerBonusModel { get; set; }
        public PromotionBonusModel PromotionBonusModel { get; set; }

        #endregion
    }
    
    
    /// <summary>
    /// Formula base simulate model
    /// </summary>
    public class FormulaSimulateBaseModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Only AvailableTransportVehicles is created here. The extra lists that
        /// KilometerBonusModel and PromotionBonusModel declare are not created by any constructor,
        /// so they stay null until code assigns them.
        /// </summary>
        public FormulaSimulateBaseModel()
        {
            AvailableTransportVehicles = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// TransportVehicleId is a non-nullable int, so an unbound vehicle reads as 0. The
        /// Description string beside it is a separate value, and changing one does not update the
        /// other.
        /// </summary>
        [AppResourceDisplayName("web.transportorders.transportvehicles")]
        public int TransportVehicleId { get; set; }

        public string TransportVehicleIdDescription { get; set; }
        
        /// <summary>
        /// DateFrom and DateTo are edited with the TransportOrderDateTime template chosen through
        /// UIHint. The model does not check that DateFrom comes before DateTo.
        /// </summary>
        [AppResourceDisplayName("Web.ContentManagement.Blog.BlogPosts.Fields.StartDate")]
        [UIHint("TransportOrderDateTime")]
        public DateTime DateFrom { get; set; }
        
        public string DateFromDescription { get; set; }

        [AppResourceDisplayName("Web.ContentManagement.Blog.BlogPosts.Fields.EndDate")]
        [UIHint("TransportOrderDateTime")]
        public DateTime DateTo { get; set; }

        public string DateToDescription { get; set; }

        /// <summary>
        /// Through UIHint, FormulaDescription is edited with the TinyMCE template, so it is entered
        /// as rich text.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.Comment")]
        [UIHint("TinyMCE")]
        public string FormulaDescription { get; set; }
        
        #region Dropdown lists

        public IList<SelectListItem> AvailableTransportVehicles { get; set; }

        #endregion
        #endregion

    }

    /// <summary>
    /// Fuel difference model
    /// </summary>
    public class FuelDifferenceModel : FormulaSimulateBaseModel
    {
        #region Properties
        #endregion

    }

    /// <summary>
    /// Kilometer bonus model
    /// </summary>
    public class KilometerBonusModel : FormulaSimulateBaseModel
    {
        #region Properties
        
        /// <summary>
        /// Adds a material product group and a city to the base inputs. Each is an int id that
        /// reads 0 when unbound, paired with a Description string.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.MaterialProductGroup")]
        public int MaterialProductGroupId { get; set; }

        public string MaterialProductGroupIdDescription { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.City")]
        public int CityId { get; set; }

        public string CityIdDescription { get; set; }

        #region Dropdown lists

        /// <summary>
        /// These two lists have no initializer and are null on a new model until a controller
        /// assigns them.
        /// </summary>
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }

        #endregion
        #endregion

    }

    
    /// <summary>
    /// Promotion bonus model
    /// </summary>
    public class PromotionBonusModel : FormulaSimulateBaseModel
    {
        #region Properties
        
        /// <summary>
        /// Adds five criteria: promotion type, vehicle type, region, destination and material
        /// group. Each is an int id plus a Description string, and the ids share their names with
        /// the fields of FormulaExecutionResponseModel.
        /// </summary>
        [AppResourceDisplayName("Web.PromotionTypes")]
        public int PromotionTypeId { get; set; }

        public string PromotionTypeIdDescription { get; set; }


        [AppResourceDisplayName("Web.Bonus.Fields.Search.TransportVehicleType")]
        public int TransportVehicleTypeId { get; set; }

        public string TransportVehicleTypeIdDescription { get; set; }


        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public int RegionId { get; set; }

        public string RegionIdDescription { get; set; }


        [AppResourceDisplayName("Web.Bonus.Fields.Search.TransportDestination")]
        public int TransportDestinationId { get; set; }

        public string TransportDestinationIdDescription { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.MaterialProductGroup")]
        public int MaterialProductGroupId { get; set; }

        public string MaterialProductGroupIdDescription { get; set; }


        #region Dropdown lists

        /// <summary>
        /// None of these five lists is created by a constructor. Each starts null and has to be
        /// assigned before a view enumerates it.
        /// </summary>
        public IList<SelectListItem> AvailablePromotionTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }


        #endregion
        #endregion

    }
}
