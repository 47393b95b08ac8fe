/*
 * Maps the accounting software status entity to its table, with Id as key, a required description
 * of at most 100 characters, and audit links to users.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class AccountingSoftwareStatusMap : AppEntityTypeConfiguration<AccountingSoftwareStatus>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountingSoftwareStatusMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.StatusDescription).IsRequired().HasMaxLength(100);
            // Every status must name its creating user, and cascade delete is off, so deleting a
            // user never removes statuses.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // The last updater is optional, which makes this foreign key nullable, for example on
            // a status that has never been edited.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
