using System;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Membership
{
    /// <summary>
    /// Represents user Credit transactions.
    /// </summary>
    public class UserCreditTransaction : BaseEntity
    {
        #region Properties
        /// <summary>
        /// Gets or sets user credits are added to.
        /// This is Transport company.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets credit transaction creation time.
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets additional (administrator can add) free-form description of transaction.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets if credits were granted (not bought). 
        /// If this is set to NULL then credits were purchased by transport company and "Package", "PricePaid", "PriceCurrency" contains values.
        /// This is administrator can grant credits to transport company manually.
        /// </summary>
        public int? GrantedByUserId { get; set; }
        /// <summary>
        /// Gets or sets identifier of membership package thats purchased.
        /// </summary>
        public int? PackageId { get; set; }
        /// <summary>
        /// Gets or sets price transport companies paid for credits.
        /// </summary>
        public decimal? PricePaid { get; set; }
        /// <summary>
        /// Gets or sets currency in which "PricePaid" is set.
        /// </summary>
        public int? PriceCurrencyId { get; set; }
        /// <summary>
        /// Gets or sets count of credits transport company has purchased.
        /// </summary>
        public int Credits { get; set; }
        /// <summary>
        /// Gets or sets whether or not this transaction has been approved for final use.
        /// </summary>
        public bool IsApproved { get; set; }
        /// <summary>
        /// Gets or sets ID of user that has approved this transaction. It can be null if sys approved or not approved at all. 
        /// </summary>
        public int? ApprovedByUserId { get; set; }

        /// <summary>
        /// Soft delete
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or set deleted by user id 
        /// </summary>
        public int? DeletedByUserId { get; set; }
        /// <summary>
        /// Gets or sets the date and time until transaction is valid.
        /// </summary>
        public DateTime? DateValidUntil { get; set; }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// Gets or sets transport company associated with transaction.
        /// </summary>
        public virtual User User { get; set; }

        /// <summary>
        /// Gets or sets user which created transaction by adding credits to transport company.
        /// If this field is null it means that credits were purchased.
        /// </summary>
        public virtual User GrantedByUser { get; set; }

        /// <summary>
        /// Gets or sets package purchased.
        /// </summary>
        public virtual MembershipPackage Package { get; set; }

        /// <summary>
        /// Gets or sets currency in which "Price" is set.
        /// </summary>
        public virtual Currency PriceCurrency { get; set; }

        /// <summary>
        /// Gets or sets user that has approved this transaction.
        /// </summary>
        public virtual User ApprovedByUser { get; set; }

        /// <summary>
        /// Gets or sets user that has deleted this transaction.
        /// </summary>
        public virtual User DeletedByUser { get; set; }
        
        #endregion
    }
}
