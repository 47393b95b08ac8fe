using System;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Membership
{
    /// <summary>
    /// Membership package.
    /// </summary>
    public class MembershipPackage : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Gets or sets package name.
        /// </summary>
        public string PackageName { get; set; }
        /// <summary>
        /// Gets or sets package description.
        /// </summary>
        public string PackageDescription { get; set; }
        /// <summary>
        /// Gets or sets package price.
        /// </summary>
        public decimal PackagePrice { get; set; }

        /// <summary>
        /// Gets or sets identifier of currency in which "Package Price" is set.
        /// </summary>
        public int PriceCurrencyId { get; set; }

        /// <summary>
        /// Gets or sets credit count conained by package.
        /// </summary>
        public int CreditsCount { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether membership package is active.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether membership package is recommended one.
        /// </summary>
        public bool IsRecommended { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether membership package is special package which CANNOT be bought but only granted by admin.
        /// </summary>
        public bool IsSpecialPackage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether membership package is deleted (kept, but hidden from the lists).
        /// </summary>
        public bool IsDeleted { get; set; }
        #region Record management
        /// <summary>
        /// Gets or sets the date and time of creation.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Gets or sets the identifier of user which created this entity.
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Gets or sets the date and time of last update.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Gets or sets the identifier of user which last updated this entity.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// Gets or sets currency in which "Price" is set.
        /// </summary>
        public virtual Currency PriceCurrency { get; set; }

        /// <summary>
        /// Gets or sets user which created Membership Package.
        /// Usually this will be System User.
        /// </summary>
        public virtual User CreatedByUser { get; set; }

        /// <summary>
        /// Gets or sets user which last updated Membership Package.
        /// </summary>
        public virtual User LastUpdatedByUser { get; set; }
        #endregion
    }
}
