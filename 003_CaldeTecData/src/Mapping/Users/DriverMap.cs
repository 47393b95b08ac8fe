using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Users
{
    /// <summary>
    /// A driver's details, one row per driving user (User.UserDriverInfo).
    /// </summary>
    public class DriverMap : AppEntityTypeConfiguration<Driver>
    {
        /// <summary>
        /// Maps the driver.
        /// </summary>
        public DriverMap()
        {
            HasKey(x => x.Id);
            Ignore(x => x.Gender);
            HasRequired(x => x.User).WithMany(y => y.UserDriverInfo).HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
