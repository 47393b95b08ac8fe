/*
 * Carries standard-expense data between controllers and views.
 * TransportOrderStandartExpenseListModel holds optional search filters and dropdown sources for a
 * list screen. TransportOrderStandartExpenseModel holds one expense record with its foreign-key
 * ids, display names, audit fields and dropdown sources. Neither class has behaviour beyond its
 * constructor, which creates each dropdown list empty, so a list stays non-null and empty until a
 * caller fills it. Each id in the entity model is paired with a name property under the same
 * display resource key, so the two carry the same label key.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportOrders
{
    /// <summary>
    /// Filter model: every search field is nullable, so a value-type filter can stay unset instead
    /// of defaulting to 0 or DateTime.MinValue.
    /// </summary>
    public class TransportOrderStandartExpenseListModel : BaseAppModel
    {
        /// <summary>
        /// Creates the four dropdown lists empty, so a view can enumerate them even when the
        /// controller adds no items; assigning null to a property later undoes this.
        /// </summary>
        public TransportOrderStandartExpenseListModel()
        {
            AvailableParentTransportDestinations = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableExpenseTypes = new List<SelectListItem>();
        }

        public IList<SelectListItem> AvailableParentTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableExpenseTypes { get; set; }

        /// <summary>
        /// Uses the same resource key as ParentTransportDestinationId in the entity model, so the
        /// filter and the record field share one label key.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ParentTransportDestination")]
        public int? SearchParentTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ExpenseType")]
        public int? SearchExpenseTypeId { get; set; }

        /// <summary>
        /// Only the validity start has a filter here; ValidityEnd has no matching search field.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ValidityStart")]
        public DateTime? SearchValidityStartDate { get; set; }

        /// <summary>
        /// UIHint selects the editor or display template named Document. The label key comes from
        /// the customer rate card resources, not from the standard-expense ones.
        /// </summary>
        [UIHint("Document")]
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TemplateFileId")]
        public int? TemplateFileId { get; set; }
    }

    /// <summary>
    /// Entity model for one standard expense. Ids that are not nullable are value types, so any of
    /// them that is never set stays 0 rather than null.
    /// </summary>
    public class TransportOrderStandartExpenseModel : BaseAppEntityModel
    {
        /// <summary>
        /// Starts all five dropdown lists empty, so views meet no null list unless a caller assigns
        /// one.
        /// </summary>
        public TransportOrderStandartExpenseModel()
        {
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailableExpenseTypes = new List<SelectListItem>();
            AvailableLoadingDestinations = new List<SelectListItem>();
            AvailableUnloadingDestinations = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ParentTransportDestination")]
        public int ParentTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportDestination")]
        public int TransportDestinationId { get; set; }

        /// <summary>
        /// Vehicle type and category are nullable, so each may be left unselected; the expense type
        /// is required, as the destination ids are.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ExpenseType")]
        public int ExpenseTypeId { get; set; }

        /// <summary>
        /// A decimal keeps the amount exact in base-10 arithmetic; this class declares no range or
        /// sign rule for it.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ExpenseAmount")]
        public decimal ExpenseAmount { get; set; }

        /// <summary>
        /// ValidityStart and ValidityEnd are both non-nullable, and this class declares no ordering
        /// between them.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ValidityStart")]
        public DateTime ValidityStart { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ValidityEnd")]
        public DateTime ValidityEnd { get; set; }

        /// <summary>
        /// These name fields mirror the ids above under the same resource keys. They are text for
        /// display, and no code here keeps them in step with the ids.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ParentTransportDestination")]
        public string ParentTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.StandartExpense.Fields.ExpenseType")]
        public string ExpenseTypeName { get; set; }

        /// <summary>
        /// In each audit pair, the user id and the full name share one resource key. UpdatedOn is
        /// nullable so it can be empty, while CreatedOn is non-nullable.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Dropdown sources for the edit form. The loading and unloading destination lists have no
        /// id property of the same name in this class.
        /// </summary>
        public IList<SelectListItem> AvailableVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableCategories { get; set; }
        public IList<SelectListItem> AvailableExpenseTypes { get; set; }
        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }
        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
    }

}
