/*
 * Model for one customer rate card row: a price for a customer, transfer type, destination,
 * vehicle type and category, material, validity dates, km range, price type, currency, company and
 * place, with audit fields. Each selectable id is nullable and paired with a name string for
 * display, and the range pairs also have one combined text field. The constructor creates twelve
 * option lists; the three material lists are left null until assigned.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Customers;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
#endregion
namespace CaldeTec.Web.Models.Customers
{
    [Validator(typeof(CustomerRateCardValidator))]
    public class CustomerRateCardModel : BaseAppEntityModel
    {
        /// <summary>
        /// Each list is created empty so a view can enumerate it before options are added;
        /// AvailableMaterials, AvailableMaterialGroups and AvailableMaterialProductGroups are not
        /// created here and stay null on a new instance.
        /// </summary>
        public CustomerRateCardModel()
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
        /// <summary>
        /// Customer id and name share one label; the id is what the form posts, and the name is
        /// shown in lists.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Customer")]
        public int? CustomerId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Customer")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int? TransferTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public string TransferTypeName { get; set; }

        /// <summary>
        /// Paired with TransportDestinationName further down, which shares this label.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }

        /// <summary>
        /// Material, material group and material product group each come as an id and name pair.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Material")]
        public int? MaterialId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Material")]
        public string MaterialName { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialGroup")]
        public int? MaterialGroupId { get; set; }

        /// <summary>
        /// Like the other name fields this one is a string, so it carries the text name of the
        /// material group.
        /// </summary>
        [AppResourceDisplayName("Web.Materials.Fields.MaterialGroup")]
        public string MaterialGroupName { get; set; }

        [AppResourceDisplayName("web.transportrequestdestinationmaterial.fields.materialproductgroup")]
        public int? MaterialProductGroupId { get; set; }

        [AppResourceDisplayName("web.transportrequestdestinationmaterial.fields.materialproductgroup")]
        public string MaterialProductGroupName { get; set; }

        /// <summary>
        /// Parent destination id and name both take the TransportVehicles loading-destination
        /// label, not a CustomerRateCard key.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.LoadingDestinationBelongsTo")]
        public int? ParentTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.LoadingDestinationBelongsTo")]
        public string ParentTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryName { get; set; }

        /// <summary>
        /// Nullable, so an empty price field binds to null rather than 0.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferPrice")]
        public decimal? TransferPrice { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityStartDate")]
        public DateTime? ValidityStartDate { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityEndDate")]
        public DateTime? ValidityEndDate { get; set; }

        /// <summary>
        /// A single string kept beside the two nullable dates; nothing here derives it from them,
        /// so it is only as current as whoever last set it.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityDateRange")]
        public string ValidityDateRange { get; set; }

        /// <summary>
        /// Both km bounds are nullable decimals, so either can be left empty, and fractional values
        /// such as 12.5 bind.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.KmRangeFrom")]
        public decimal? KmRangeFrom { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.KmRangeTo")]
        public decimal? KmRangeTo { get; set; }

        /// <summary>
        /// Like ValidityDateRange, a separate string that is not computed from KmRangeFrom and
        /// KmRangeTo.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.KmRange")]
        public string KmRangeInfo { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.PriceType")]
        public int? PriceTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.PriceType")]
        public string PriceTypeName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Currency")]
        public int? CurrencyId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Currency")]
        public string CurrencyName { get; set; }

        /// <summary>
        /// Company and the country, city and town fields follow the same id and name pattern, each
        /// id nullable.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Company")]
        public int? CompanyId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Company")]
        public string CompanyName { get; set; }

        /// <summary>
        /// The country id takes its label from the Address key, while CountryName uses the Country
        /// key.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.Address")]
        public int? CountryId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Town")]
        public string TownName { get; set; }

        /// <summary>
        /// Both user ids here are non-nullable ints, unlike UpdatedOn, so a card with no update
        /// still holds a number for the updater, 0 when never assigned.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// CreatedOn is a non-nullable DateTime, so an unset value is DateTime.MinValue; UpdatedOn
        /// is nullable and can stay null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Options for the customer dropdown; the next eleven lists follow the same pattern, one
        /// per selectable field.
        /// </summary>
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableTransferTypes { get; set; }
        public IList<SelectListItem> AvailableDestinations { get; set; }
        public IList<SelectListItem> AvailableParentDestinations { get; set; }
        public IList<SelectListItem> AvailableVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableCategories { get; set; }
        public IList<SelectListItem> AvailablePriceTypes { get; set; }
        public IList<SelectListItem> AvailableCurrencies { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
        /// <summary>
        /// Not created by the constructor, so this list and the two material group lists below are
        /// null until a caller assigns them, and they must be set before a view enumerates them.
        /// </summary>
        public IList<SelectListItem> AvailableMaterials { get; set; }
        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
    }
}
