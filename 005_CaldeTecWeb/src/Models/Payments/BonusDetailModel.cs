/*
 * Holds one bonus detail row for editing and display. It carries the chosen ids for bonus type,
 * vehicle type, optional vehicle category, destination and transfer type, along with their display
 * names. It also holds an optional upper bound limit, audit fields, dropdown option lists and
 * nested models for the parent bonus, bonus type, vehicle type, creating user and bonus amounts.
 * The Validator attribute ties the class to BonusDetailModelValidator, which FluentValidation's
 * attribute-based validator factory looks up when the model is validated. The constructor leaves
 * every collection non-null, so a new instance can be filled or read without null checks.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Payments;

namespace CaldeTec.Web.Models.Payments
{
    [Validator(typeof(BonusDetailModelValidator))]
    public class BonusDetailModel : BaseAppEntityModel
    {
        /// <summary>
        /// Each of the five collections starts as an empty list. The properties are still null when
        /// the constructor body runs, so each check passes and a list is created.
        /// </summary>
        public BonusDetailModel()
        {
            if (BonusAmounts == null)
                BonusAmounts = new List<BonusAmountModel>();

            if (AvailableBonusTypeList == null)
                AvailableBonusTypeList = new List<SelectListItem>();

            if (AvailableTransportVehicleTypeList == null)
                AvailableTransportVehicleTypeList = new List<SelectListItem>();

            if (AvailableTransferTypes == null)
                AvailableTransferTypes = new List<SelectListItem>();

            if (AvailableTransportVehicleCategoryList == null)
                AvailableTransportVehicleCategoryList = new List<SelectListItem>();
        }

        public int BonusId { get; set; }

        [AppResourceDisplayName("Web.BonusDetail.Fields.Bonus")]
        public string BonusName { get; set; }

        /// <summary>
        /// BonusTypeId and BonusTypeName share one display key. So do the destination, vehicle type
        /// and vehicle category id/name pairs below.
        /// </summary>
        [AppResourceDisplayName("Web.Bonus.Fields.Search.BonusType")]
        public int BonusTypeId { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.Search.BonusType")]
        public string BonusTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public int TransportVehicleTypeId { get; set; }

        /// <summary>
        /// Only this id is nullable, so a detail can have no vehicle category. The other ids are
        /// plain int and read 0 when never set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.CategoryName")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.TransportDestination")]
        public int TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.TransportDestination")]
        public string TRansportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.CategoryName")]
        public string TransportVehicleCategoryName { get; set; }

        /// <summary>
        /// Nullable, so the limit can be absent, unlike the int ids. Nothing in this class compares
        /// it with BonusAmounts.
        /// </summary>
        [AppResourceDisplayName("Web.Bonus.BonusBounds.UpperBoundValue")]
        public int? UpperBoundLimit { get; set; }

        [AppResourceDisplayName("Web.BonusDetail.Fields.Description")]
        public string Description { get; set; }

        public bool IsDeleted { get; set; }

        public int CreatedUserId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int TransferTypeId { get; set; }

        public string TransferTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderCreatedByUser")]
        public string CreatedUserFullName { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        public List<SelectListItem> AvailableBonusTypeList { get; set; }

        public List<SelectListItem> AvailableTransportVehicleTypeList { get; set; }

        public List<SelectListItem> AvailableTransportVehicleCategoryList { get; set; }

        public List<SelectListItem> AvailableTransferTypes { get; set; }

        /// <summary>
        /// BonusModel.BonusDetails holds models of this type. When Bonus is set, a detail and its
        /// parent can point at each other in a cycle.
        /// </summary>
        public BonusModel Bonus { get; set; }

        public BonusTypeModel BonusType { get; set; }

        public TransportVehicleTypeModel TransportVehicleType { get; set; }

        public UserModel CreatedUser { get; set; }

        public IList<BonusAmountModel> BonusAmounts { get; set; }
    }
}
