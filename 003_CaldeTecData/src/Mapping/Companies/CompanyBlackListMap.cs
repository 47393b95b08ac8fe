/*
 * Maps a block record from a company and user to a blocked company and, optionally, a blocked
 * user. The link to the blocking company keeps the default cascade for required links, so deleting
 * that company deletes its block rows; the other three links do not cascade.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyBlackList entity configuration
    /// </summary>
    public class CompanyBlackListMap : AppEntityTypeConfiguration<CompanyBlackList>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyBlackListMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Description).HasMaxLength(500);

            // Relationships
            HasRequired(x => x.BlockingCompany)
                .WithMany(y => y.CompanyBlackLists)
                .HasForeignKey(x => x.BlockingCompanyId);

            HasRequired(x => x.BlockingUser)
                .WithMany()
                .HasForeignKey(x => x.BlockingUserId)
                .WillCascadeOnDelete(false);

            // A second required key into the company table; if it cascaded too, one company delete
            // could reach these rows by two paths.
            HasRequired(x => x.BlockedCompany)
                .WithMany()
                .HasForeignKey(x => x.BlockedCompanyId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.BlockedUser)
                .WithMany()
                .HasForeignKey(x => x.BlockedUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
