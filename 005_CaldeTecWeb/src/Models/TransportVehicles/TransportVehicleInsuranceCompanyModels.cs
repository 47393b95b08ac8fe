/*
 * Defines the search filter and the record model for vehicle insurance companies. The filter holds
 * a name and an optional date range. The record model, validated through the Validator attribute,
 * carries the name, an ordering number and audit fields. Neither class needs option lists, so
 * neither has a constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportVehicles;

namespace CaldeTec.Web.Models.TransportVehicles
{
    #region TransportVehicleInsuranceCompanyListModel

    public partial class TransportVehicleInsuranceCompanyListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.TransportVehicleInsuranceCompany.Fields.InsuranceCompanyName")]
        public string SearchInsuranceCompanyName { get; set; }

        /// <summary>
        /// These dates are nullable and use the DateNullable template, so either end of the range
        /// can be left empty and binds as null.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleInsuranceCompany.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleInsuranceCompany.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }

    #endregion

    #region TransportVehicleInsuranceCompanyModel

    [Validator(typeof(TransportVehicleInsuranceCompanyValidator))]
    public partial class TransportVehicleInsuranceCompanyModel : BaseAppEntityModel
    {
        /// <summary>
        /// The ordering number is nullable, so it need not be given.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleInsuranceCompany.Fields.InsuranceCompanyName")]
        public string InsuranceCompanyName { get; set; }

        /// <summary>
        /// The adding user's id is a non-nullable int, so it is 0 when not set.
        /// RecordUpdatedByUserId below is nullable and can stay null when no updater is recorded.
        /// </summary>
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        public int? RecordUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedByUser")]
        public string RecordUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// Defaults to true, so a blank create form starts active.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;
    }

    #endregion
}
