/*
 * Defines the models for the fuel unit price screens. FuelUnitPriceListModel holds search filters,
 * all nullable so that a blank filter binds to null. FuelUnitPriceModel is the edit model, bound
 * to FuelUnitPriceModelValidator through the Validator attribute, and it pairs each id with a
 * readable name. Both constructors create the destination and fuel provider dropdown lists empty,
 * for a controller to fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Validators.Fuel;

namespace CaldeTec.Web.Models.Fuel
{
    /// <summary>
    /// Fuel unit price list model
    /// </summary>
    public class FuelUnitPriceListModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Creates both dropdown lists, so they are never null on a new list model.
        /// </summary>
        public FuelUnitPriceListModel()
        {
            this.AvailableTransportDestinations = new List<SelectListItem>();
            this.AvailableFuelProviders = new List<SelectListItem>();
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Id is a plain int among otherwise nullable filters, so it reads 0 when the search form
        /// does not post it.
        /// </summary>
        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.SortOrder")]
        public int Id { get; set; }

        /// <summary>
        /// A blank destination, provider, price or date field binds to null here, not to 0 or
        /// DateTime.MinValue. PriceDate is a single date, not a range.
        /// </summary>
        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelProvider")]
        public int? FuelProviderId { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.UnitPrice")]
        public decimal? UnitPrice { get; set; }

        [AppResourceDisplayName("Web.ContentManagement.Blog.BlogPosts.Fields.StartDate")]
        public DateTime? PriceDate { get; set; }

        #region Dropdown lists

        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableFuelProviders { get; set; }
        #endregion

        #endregion

    }


    /// <summary>
    /// Fuel unit price model
    /// </summary>
    [Validator(typeof(FuelUnitPriceModelValidator))]
    public class FuelUnitPriceModel : BaseAppEntityModel
    {
        #region Constructors

        public FuelUnitPriceModel()
        {
            this.AvailableTransportDestinations = new List<SelectListItem>();
            this.AvailableFuelProviders = new List<SelectListItem>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// In the edit model the ids are non-nullable, so an unselected destination or provider
        /// binds as 0. Each id has a Name string under the same resource label.
        /// </summary>
        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public int TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelProvider")]
        public int FuelProviderId { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelProvider")]
        public string FuelProviderName { get; set; }

        /// <summary>
        /// UnitPrice is a decimal, so base-10 prices such as 1.35 are held exactly, which a double
        /// could not do.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchases.Fields.UnitPrice")]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// PriceDate is edited with the TransportOrderDateTime template chosen through UIHint.
        /// </summary>
        [AppResourceDisplayName("Web.ContentManagement.Blog.BlogPosts.Fields.StartDate")]
        [UIHint("TransportOrderDateTime")]
        public DateTime PriceDate { get; set; }

        /// <summary>
        /// Audit fields. The nullable UpdatedDate and LastUpdatedByUserId stay null for a record
        /// that was never edited, and only the two full-name strings carry display labels.
        /// </summary>
        public bool IsDeleted { get; set; }

        public DateTime CreatedDate { get; set; }

        public int CreatedByUserId { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderCreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.LastUpdatedByUserId")]
        public string LastUpdatedByUserFullName { get; set; }

        #region Dropdown list

        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableFuelProviders { get; set; }
        #endregion

        #endregion

    }
}
