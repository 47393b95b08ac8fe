/*
 * Two view models for bonus amounts. BonusAmountModel holds one bonus portion's bounds, amount,
 * expiry and audit fields, is checked by BonusAmountModelValidator through the FluentValidation
 * attribute, and adds read-only short-date strings for display. BonusAmountUpdateModelBase holds a
 * single amount id, a list of amount ids and an all-flag.
 */
namespace CaldeTec.Web.Models.Payments
{
    using FluentValidation.Attributes;
    using CaldeTec.Web.Framework;
    using CaldeTec.Web.Framework.Mvc;
    using CaldeTec.Web.Models.UserManagement;
    using CaldeTec.Web.Validators.Payments;
    using System;
    using System.ComponentModel.DataAnnotations;

    [Validator(typeof(BonusAmountModelValidator))]
    public class BonusAmountModel : BaseAppEntityModel
    {
        public int BonusDetailId { get; set; }

        [AppResourceDisplayName("Web.BonusAmount.LowerBound")]
        public int? PortionLowerBound { get; set; }

        [AppResourceDisplayName("Web.BonusAmount.UpperBound")]
        public int? PortionUpperBound { get; set; }

        /// <summary>
        /// The "n" format adds group separators and two decimals, also in edit inputs, so 1234.5
        /// shows as "1,234.50" under en-US.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:n}", ApplyFormatInEditMode = true)]
        [AppResourceDisplayName("Web.BonusAmount.PortionAmount")]
        public decimal PortionAmount { get; set; }

        [UIHint("datatime")]
        [AppResourceDisplayName("Web.BonusAmount.ExpireDate")]
        public DateTime? ExpireDate { get; set; }
        /// <summary>
        /// Yields null when no expiry is set, otherwise the current culture's short date, so views
        /// need no null check.
        /// </summary>
        public string ExpireDateString { get { return this.ExpireDate == null ? null : this.ExpireDate.Value.ToShortDateString(); } }

        public bool IsDeleted { get; set; }

        public int CreatedUserId { get; set; }
        [AppResourceDisplayName("Web.CurrentAccount.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        public string CreatedOnString { get { return this.CreatedOn.ToShortDateString(); } }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        public string UpdatedOnString { get { return this.UpdatedOn == null ? null : this.UpdatedOn.Value.ToShortDateString(); } }

        public BonusDetailModel BonusDetail { get; set; }

        public UserModel CreatedUser { get; set; }
    }

    public class BonusAmountUpdateModelBase : BaseAppModel
    {
        public BonusAmountUpdateModelBase()
        {
            // No initializer runs before this, so every new instance starts with an empty list
            // that ids can be added to directly.
            if (this.CurrentAmountIdList == null)
                this.CurrentAmountIdList = new System.Collections.Generic.List<int>();
        }

        public int CurrentAmountId { get; set; }
        public System.Collections.Generic.List<int> CurrentAmountIdList { get; set; }
        public bool IsUpdatedAll { get; set; }
    }
}
