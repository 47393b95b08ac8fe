/*
 * Declares the MVC view models for destination city prices, destination-to-destination prices,
 * distances and distance providers. Each list model carries nullable Search* filter values and,
 * where it has drop-downs, SelectListItem option lists. Entity models carry reference ids paired
 * with display strings, plus audit fields and, on some, their own option lists. Every option list
 * in the file is created empty in a constructor, so views can enumerate it even when no option has
 * been added. The Validator attribute binds several models to FluentValidation validators, and
 * UIHint names the editor template used for some id fields.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportDestinations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportDestinations
{
    public partial class TransportDestinationCityPriceListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Creating the three option lists here means they are never null after construction. When
        /// the MVC default model binder rebuilds this model from a post, it also calls this
        /// constructor, so the lists come back empty rather than holding the earlier options.
        /// </summary>
        public TransportDestinationCityPriceListModel()
        {
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableCarriers = new List<SelectListItem>();
        }

        #endregion

        #region Filtering


        /// <summary>
        /// The filter ids are nullable, so an unselected drop-down binds as null rather than as
        /// zero.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.City")]
        public int? SearchCityId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Carrier")]
        public int? SearchCarrierId { get; set; }

        #endregion
        #region Available list
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableCarriers { get; set; }
        #endregion
    }

    [Validator(typeof(TransportDestinationDistanceListModelValidator))]
    public partial class TransportDestinationDistanceListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Same pattern as the city price list: the three option lists start empty and are filled
        /// before rendering.
        /// </summary>
        public TransportDestinationDistanceListModel()
        {
            AvailableBeginTransportDestinations = new List<SelectListItem>();
            AvailableEndTransportDestinations = new List<SelectListItem>();
            AvailableDistanceProviders = new List<SelectListItem>();
        }

        #endregion

        #region Filtering


        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.BeginTransportDestination")]
        public int? SearchBeginTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.EndTransportDestination")]
        public int? SearchEndTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.DistanceProvider")]
        public int? SearchDistanceProviderId { get; set; }

        /// <summary>
        /// SearchDistanceAmountFrom and SearchDistanceAmountTo form a pair of bounds, and either
        /// may be null. Only the lower bound carries a display key.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.SearchDistanceAmount")]
        public decimal? SearchDistanceAmountFrom { get; set; }
        public decimal? SearchDistanceAmountTo { get; set; }
        #endregion
        #region Available list
        public IList<SelectListItem> AvailableBeginTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableEndTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableDistanceProviders { get; set; }
        #endregion
    }

    [Validator(typeof(TransportDestinationDistanceModelValidator))]
    public partial class TransportDestinationDistanceModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// The entity model repeats the list model's three option lists, so the edit form builds
        /// its drop-downs from this instance and not from the list model.
        /// </summary>
        public TransportDestinationDistanceModel()
        {
            AvailableBeginTransportDestinations = new List<SelectListItem>();
            AvailableEndTransportDestinations = new List<SelectListItem>();
            AvailableDistanceProviders = new List<SelectListItem>();
        }
        #endregion
        #region Fields

        /// <summary>
        /// Each reference appears twice under one resource key: the nullable id a form binds, and
        /// an Info or Name string holding the text to display.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.BeginTransportDestination")]
        public int? BeginTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.BeginTransportDestination")]
        public string BeginTransportDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.EndTransportDestination")]
        public int? EndTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.EndTransportDestination")]
        public string EndTransportDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.DistanceProvider")]
        public int? DistanceProviderId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.DistanceProvider")]
        public string DistanceProviderName { get; set; }

        /// <summary>
        /// Nullable decimal, so an empty input binds as null instead of zero.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Distances.Fields.DistanceAmount")]
        public decimal? DistanceAmount { get; set; }

        /// <summary>
        /// ValidityStartDate and ValidityEndDate are non-nullable, so an unbound value becomes
        /// DateTime.MinValue rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityStartDate")]
        public DateTime ValidityStartDate { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityEndDate")]
        public DateTime ValidityEndDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable while CreatedOn and CreatedByUserId are
        /// not, so only the update side can be empty.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
         #endregion

        #region Available list
        public IList<SelectListItem> AvailableBeginTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableEndTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableDistanceProviders { get; set; }
        #endregion
    }

    public partial class TransportDestinationDistanceProviderListModel : BaseAppModel
    {
        #region Filtering

        [AppResourceDisplayName("Web.TransportDestinations.DistanceProviders.Fields.ProviderName")]
        public string SearchProviderName { get; set; }

        #endregion
    }

    [Validator(typeof(TransportDestinationDistanceProviderModelValidator))]
    public partial class TransportDestinationDistanceProviderModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// Sets IsActive to true so a new provider starts active. The MVC default model binder
        /// builds models through this constructor too, so a post that omits IsActive leaves it
        /// true. It also creates the nested ListModel, so that property is not null after
        /// construction.
        /// </summary>
        public TransportDestinationDistanceProviderModel()
        {
            IsActive = true;
            ListModel = new TransportDestinationDistanceProviderListModel();
        }

        #endregion
        #region Fields

        [AppResourceDisplayName("Web.TransportDestinations.DistanceProviders.Fields.ProviderName")]
        public string ProviderName { get; set; }

        /// <summary>
        /// AllowHtml lets this one property receive markup in a request without ASP.NET request
        /// validation rejecting the post. ProviderName and the other strings get no such exemption.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.DistanceProviders.Fields.ProviderUrl")]
        [AllowHtml]
        public string ProviderUrl { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// A nested list model holding SearchProviderName, so a provider model carries a filter
        /// instance alongside the provider fields.
        /// </summary>
        public TransportDestinationDistanceProviderListModel ListModel { get; set; }
        #endregion
    }

    public partial class TransportDestinationPriceListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Two option lists, one for loading and one for unloading destinations, both created
        /// empty.
        /// </summary>
        public TransportDestinationPriceListModel()
        {
            AvailableLoadingDestinations = new List<SelectListItem>();
            AvailableUnloadingDestinations = new List<SelectListItem>();
        }

        #endregion

        #region Filtering

        

        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.LoadingDestination")]
        public int? SearchLoadingDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.UnloadingDestination")]
        public int? SearchUnloadingDestinationId { get; set; }

        #endregion
        #region Available list
        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }
        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
        #endregion
    }

    [Validator(typeof(TransportDestinationCityPriceValidator))]
    public partial class TransportDestinationCityPriceModel : BaseAppEntityModel
    {
        #region Fields


        /// <summary>
        /// UIHint names the editor template MVC renders for this id: TransportDestinationSelect
        /// here, and City and Carrier for the next two ids.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.TransportDestination")]
        [UIHint("TransportDestinationSelect")]
        public int? TransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.TransportDestination")]
        public string TransportDestinationInfo { get; set; }
        
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.City")]
        [UIHint("City")]
        public int? CityId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.TransportDestination")]
        public string CityInfo { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Carrier")]
        [UIHint("Carrier")]
        public int? CarrierId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Carrier")]
        public string CarrierInfo { get; set; }

        /// <summary>
        /// Price holds the numeric value and PriceFormatted a text form of it. Nothing in this
        /// model keeps the two in step, so code that sets one has to set the other.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Price")]
        public decimal? Price { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Price")]
        public string PriceFormatted { get; set; }

        /// <summary>
        /// A nullable whole number, unlike the decimal DistanceAmount on
        /// TransportDestinationDistanceModel.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationCityPrice.Fields.Kilometers")]
        public int? Kilometers { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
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

        #endregion
    }

    [Validator(typeof(TransportDestinationPriceValidator))]
    public partial class TransportDestinationPriceModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// Only the vehicle category gets an option list here. The loading and unloading
        /// destination ids are edited through the template named by their UIHint.
        /// </summary>
        public TransportDestinationPriceModel()
        {
            AvailableTransportVehicleCategories = new List<SelectListItem>();
        }

        #endregion

        #region Fields


        /// <summary>
        /// LoadingDestinationId and UnloadingDestinationId use the same UIHint, so both are chosen
        /// through the same editor template.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.LoadingDestination")]
        [UIHint("TransportDestinationSelect")]
        public int? LoadingDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.LoadingDestination")]
        public string LoadingDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.UnloadingDestination")]
        [UIHint("TransportDestinationSelect")]
        public int? UnloadingDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.UnloadingDestination")]
        public string UnloadingDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.Price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// Text form of Price under the same resource key. Like the city price model, it is not
        /// derived from Price inside the model.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.Price")]
        public string PriceFormatted { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.Kilometers")]
        public int? Kilometers { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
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

        /// <summary>
        /// The vehicle category id with its display text; AvailableTransportVehicleCategories holds
        /// the options for this field.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.TransportVehicleCategory")]
        [UIHint("TransportVehicleCategory")]
        public int? TransportVehicleCategoryId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPrice.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryInfo { get; set; }

        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }
        #endregion
    }
}
