/*
 * Gathers the filters for searching customer rate cards by customer, transfer type, destination
 * and parent destination, vehicle type and category, price and kilometre ranges, validity dates,
 * price type, currency, company and location. Every filter is nullable, so the model binder leaves
 * an unfilled field as null. Each dropdown filter has a matching Available list that supplies its
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Customers
{
    public class CustomerRateCardListModel : BaseAppModel
    {
        /// <summary>
        /// All twelve option lists are created empty here, so a view can loop over any of them even
        /// if the filling code leaves some untouched.
        /// </summary>
        public CustomerRateCardListModel()
        {
            AvailableCustomers = new List<SelectListItem>();
            AvailableTransferTypes = new List<SelectListItem>();
            AvailableDestinations = new List<SelectListItem>();            
            AvailableParentDestinations = new List<SelectListItem>();
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailablePriceTypes = new List<SelectListItem>();
            AvailableCurrencies = new List<SelectListItem>();
            AvailableCompanies = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }
        
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Customer")]
        public int? SearchCustomerId { get; set; }
        
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int? SearchTransferTypeId { get; set; }
        
        /// <summary>
        /// This destination filter is labelled with the IsStore resource key of transport
        /// destination types, so its caption comes from that entry rather than from a
        /// CustomerRateCard one.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsStore")]
        public int? SearchTransportDestinationId { get; set; }
        
        /// <summary>
        /// Parent destination filter, paired with AvailableParentDestinations for its choices.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.LoadingDestinationBelongsTo")]
        public int? SearchParentTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? SearchTransportVehicleCategoryId { get; set; }

        /// <summary>
        /// Price bounds are decimal, so amounts keep their fractional part without floating-point
        /// rounding. Either bound may be left null to leave that side of the range open.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferPriceMin")]
        public decimal? SearchTransferPriceMin { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferPriceMax")]
        public decimal? SearchTransferPriceMax { get; set; }

        /// <summary>
        /// Unlike the clearance search dates, the validity dates carry no DateTime UIHint, so they
        /// render with MVC's default editor for a nullable DateTime.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityStartDate")]
        public DateTime? SearchValidityStartDate { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityEndDate")]
        public DateTime? SearchValidityEndDate { get; set; }

        /// <summary>
        /// Kilometre bounds are decimal as well, so fractional distances such as 12.5 can be
        /// entered and bound.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.KmRangeFrom")]
        public decimal? SearchKmRangeFrom { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.KmRangeTo")]
        public decimal? SearchKmRangeTo { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.PriceType")]
        public int? SearchPriceTypeId { get; set; }
        
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Currency")]
        public int? SearchCurrencyId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Company")]
        public int? SearchCompanyId { get; set; }

        //Location

        [AppResourceDisplayName("Web.Common.Fields.Country")]
        public int? SearchCountryId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.City")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Town")]
        public int? SearchTownId { get; set; }

        /// <summary>
        /// UIHint("Document") makes MVC render this id with the editor template named Document. It
        /// is the only property in this model that is not a search filter or an option list.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TemplateFileId")]
        [UIHint("Document")]
        public int? TemplateFileId { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableTransferTypes { get; set; }

        public IList<SelectListItem> AvailableDestinations { get; set; }

        public IList<SelectListItem> AvailableParentDestinations { get; set; }

        public IList<SelectListItem> AvailableVehicleTypes { get; set; }

        public IList<SelectListItem> AvailableCategories { get; set; }

        public IList<SelectListItem> AvailablePriceTypes { get; set; }

        public IList<SelectListItem> AvailableCurrencies { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }

        //Location

        public IList<SelectListItem> AvailableCountries { get; set; }

        public IList<SelectListItem> AvailableCities { get; set; }

        public IList<SelectListItem> AvailableTowns { get; set; }
    }
}
