/*
 * View models for the vehicle ownership status screens: a list filter with one search text for the
 * ownership type, and an edit model for a single status with its order, monthly-payment flag,
 * deletion flag and audit fields. The edit model names VehicleOwnershipStatusValidator in its
 * Validator attribute, which is how FluentValidation finds the rules for it. The labels of all the
 * fields come from resource keys.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportVehicles;

namespace CaldeTec.Web.Models.TransportVehicles
{
    #region VehicleOwnershipStatusesListModel

    public partial class VehicleOwnershipStatusesListModel : BaseAppModel
    {
        /// <summary>
        /// Free search text. The list filter uses the same label key as the edit form's ownership
        /// type field.
        /// </summary>
        [AppResourceDisplayName("Web.VehicleOwnership.Fields.VehicleOwnershipType")]
        public string SearchVehicleOwnershipType { get; set; }
    }

    #endregion

    #region VehicleOwnershipStatusesModel

    /// <summary>
    /// A vehicle ownership status (own, rented ...) and whether it is paid monthly.
    /// </summary>
    [Validator(typeof(VehicleOwnershipStatusValidator))]
    public partial class VehicleOwnershipStatusesModel : BaseAppEntityModel
    {
        /// <summary>
        /// Nullable, so the form can be posted without an order number.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }

        [AppResourceDisplayName("Web.VehicleOwnership.Fields.VehicleOwnershipType")]
        public string VehicleOwnershipType { get; set; }

        [AppResourceDisplayName("Web.VehicleOwnership.Fields.IsIncludedMonthlyPayment")]
        public bool IsIncludedMonthlyPayment { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
    }

    #endregion
}
