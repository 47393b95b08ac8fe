/*
 * Represents a bonus for create, edit and display. It holds a name, description, order number and
 * validity dates. It also holds the chosen destination, bonus type, vehicle type, optional vehicle
 * category and transfer type, plus audit fields and the bonus's BonusDetails. The Validator
 * attribute binds it to BonusModelValidator for FluentValidation. The five option lists feed the
 * dropdowns for those ids, and the constructor makes them and BonusDetails non-null, so a fresh
 * model can be filled or rendered directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Payments;

namespace CaldeTec.Web.Models.Payments
{
    [Validator(typeof(BonusModelValidator))]
    public class BonusModel : BaseAppEntityModel
    {
        /// <summary>
        /// BonusDetails and the five option lists all start as empty lists, whether created behind
        /// the null check or assigned directly.
        /// </summary>
        public BonusModel()
        {
            if (BonusDetails == null)
                BonusDetails = new List<BonusDetailModel>();

            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableBonusTypes = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableTransferTypes = new List<SelectListItem>();
            AvailableTransportVehicleCategories = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.SortOrder")]
        public int OrderNumber { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.TransportDestination")]
        public int TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.BonusDetail.Fields.BonusType")]
        public int BonusTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int TransportVehicleTypeId { get; set; }

        /// <summary>
        /// Only the category id is nullable. The other ids here are int, so an unset one reads 0
        /// rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.CategoryName")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int TransferTypeId { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.Name")]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedUserId { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Both validity dates are nullable, so a bonus may have an open start or end. Nothing here
        /// checks that StartDate comes before EndDate.
        /// </summary>
        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.StartDate")]
        public DateTime? StartDate { get; set; }

        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.EndDate")]
        public DateTime? EndDate { get; set; }

        public IList<SelectListItem> AvailableTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableBonusTypes { get; set; }

        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }

        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }

        public IList<SelectListItem> AvailableTransferTypes { get; set; }

        public TransportDestinationModel TransportDestination { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedUserFullName { get; set; }

        public UserModel CreatedUser { get; set; }

        /// <summary>
        /// Each entry's Bonus property is of this type, so a bonus and its details can refer to
        /// each other.
        /// </summary>
        public IList<BonusDetailModel> BonusDetails { get; set; }
    }
}
