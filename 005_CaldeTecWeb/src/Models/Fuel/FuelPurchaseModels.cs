/*
 * Defines the models for the fuel purchase screens. FuelPurchaseListModel holds search filters and
 * a vehicle dropdown. FuelPurchaseModel carries one fuel transaction: station details, price,
 * volume and total, the identification device, and audit fields. The Validator attribute binds it
 * to FuelPurchaseValidator. Next to its plain ids it also exposes related provider, vehicle and
 * user models, plus two dropdown lists that its constructor creates empty.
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
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Fuel;


namespace CaldeTec.Web.Models.Fuel
{
    /// <summary>
    /// Fuel Purchase list model
    /// </summary>
    public class FuelPurchaseListModel : BaseAppModel
    {
        #region Constructor

        public FuelPurchaseListModel()
        {
            // The property has no initializer, so at construction the null check always succeeds
            // and the list is always created empty.
            if (this.AvailableTransportVehicles == null) this.AvailableTransportVehicles = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each filter binds to null when its search field is left blank. SearchTransactionDate is
        /// a single nullable date, not a range.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicle")]
        public int? SearchTransportVehicleId { get; set; }
        
        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.ProviderReferenceNumber")]
        public string SearchProviderReferenceNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.ProviderStationCode")]
        public string SearchProviderStationCode { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.ProviderStationName")]
        public string SearchProviderStationName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.ProviderStationProvince")]
        public string SearchProviderStationProvince { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.TransactionDate")]
        public DateTime? SearchTransactionDate { get; set; }
        
        /// <summary>
        /// SearchCardNumber is labelled with the DeviceNumber resource key, so the form shows it as
        /// the device number search field.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.DeviceNumber")]
        public string SearchCardNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.FuelPurchases.CustomerCode")]
        public string SearchCustomerCode { get; set; }

        #region Dropdown lists

        public IList<SelectListItem> AvailableTransportVehicles { get; set; }

        #endregion

        #endregion

    }

    /// <summary>
    /// Fuel Purchase modal
    /// </summary>
    [Validator(typeof(FuelPurchaseValidator))]
    public class FuelPurchaseModel : BaseAppEntityModel
    {
        #region Constructor

        public FuelPurchaseModel()
        {
            // As in the list model, both properties start null, so each check passes and both
            // lists are created empty.
            if (this.AvailableFuelProviderCompanyList == null) { this.AvailableFuelProviderCompanyList = new List<SelectListItem>(); }
            if (this.AvailableCityList == null) { this.AvailableCityList = new List<SelectListItem>(); }
        }

        #endregion


        #region Properties

        /// <summary>
        /// FuelProviderId and TransportVehicleId are non-nullable, so an unselected value binds as
        /// 0.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelProvider")]
        public int FuelProviderId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int TransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelProviderReferenceNumber")]
        public string FuelProviderReferenceNumber { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.StationCode")]
        public string StationCode { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.StationName")]
        public string StationName { get; set; }

        /// <summary>
        /// StationProvinceId is the labelled form field. StationProvince is a separate unlabelled
        /// string, and setting one does not change the other.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchases.Fields.StationProvince")]
        public int StationProvinceId { get; set; }

        public string StationProvince { get; set; }

        /// <summary>
        /// TransactionDate uses the FuelPurchaseTransactionDateTime template through UIHint, not
        /// the TransportOrderDateTime template the price models use.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchases.Fields.TransactionDate")]
        [UIHint("FuelPurchaseTransactionDateTime")]
        public DateTime TransactionDate { get; set; }
        
        [AppResourceDisplayName("Web.FuelPurchases.Fields.VehicleIdentificationDeviceType")]
        public string VehicleIdentificationDeviceType { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.FuelName")]
        public string FuelName { get; set; }

        /// <summary>
        /// UnitPrice, Volume and TotalAmount are stored independently. With UnitPrice 1.50 and
        /// Volume 40, the model keeps whatever TotalAmount was set and does not compute 60 itself.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchases.Fields.UnitPrice")]
        public decimal UnitPrice { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.Volume")]
        public decimal Volume { get; set; }
        
        [AppResourceDisplayName("Web.FuelPurchases.Fields.TotalAmount")]
        public decimal TotalAmount { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.DeviceNumber")]
        public string DeviceNumber { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.DepartmentCode")]
        public string DepartmentCode { get; set; }

        [AppResourceDisplayName("Web.FuelPurchases.Fields.DepartmentName")]
        public string DepartmentName { get; set; }

        /// <summary>
        /// CustomerCode and the audit fields below carry no display label.
        /// </summary>
        public string CustomerCode { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }

        public int CreatedByUserId { get; set; }

        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable, so a purchase that was never edited can
        /// leave both empty.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }

        public int? LastUpdatedByUserId { get; set; }

        public string LastUpdatedByUserFullName { get; set; }

        #region Navigational properties

        /// <summary>
        /// The navigational models have no initializer and stay null unless code fills them. They
        /// sit beside FuelProviderId, TransportVehicleId and the user ids, and setting one side
        /// does not update the other.
        /// </summary>
        public FuelProviderModel FuelProviderModel { get; set; }

        public TransportVehicleModel TransportVehicleModel { get; set; }

        public UserModel CreatedByUserModel { get; set; }

        public UserModel LastUpdatedByUserModel { get; set; }

        #endregion

        #region Dropdown lists
        
        /// <summary>
        /// Both dropdown lists are created by the constructor, so views can enumerate them at once;
        /// entries come from whoever fills the model.
        /// </summary>
        public IList<SelectListItem> AvailableFuelProviderCompanyList { get; set; }

        public IList<SelectListItem> AvailableCityList { get; set; }
        #endregion

        #endregion

    }
}
