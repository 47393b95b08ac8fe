/*
 * Configures how User is stored. The PasswordFormat property is left out of the table. Company,
 * profile picture, country, city, town and adding user are optional links, and deleting any of
 * them does not cascade to users. Roles, authorized transport destinations and responsible
 * warehouses go through many-to-many join tables.
 */
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Users
{
    /// <summary>
    /// Users; their roles and destinations are kept in join tables with EF's default key names
    /// (User_Id, UserRole_Id, TransportDestination_Id).
    /// </summary>
    public class UserMap : AppEntityTypeConfiguration<User>
    {
        /// <summary>
        /// Maps the user.
        /// </summary>
        public UserMap()
        {
            HasKey(x => x.Id);
            // Ignored, so PasswordFormat gets no column; whatever it holds in memory is not saved
            // or loaded.
            Ignore(x => x.PasswordFormat);
            // Optional, so CompanyId may be null. Company.CompanyUsers is the inverse collection,
            // and WillCascadeOnDelete(false) means deleting a company does not delete its users.
            HasOptional(x => x.Company).WithMany(y => y.CompanyUsers).HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);
            HasOptional(x => x.ProfilePicture).WithMany().HasForeignKey(x => x.ProfilePictureId).WillCascadeOnDelete(false);
            HasOptional(x => x.Country).WithMany().HasForeignKey(x => x.CountryId).WillCascadeOnDelete(false);
            HasOptional(x => x.City).WithMany().HasForeignKey(x => x.CityId).WillCascadeOnDelete(false);
            HasOptional(x => x.Town).WithMany().HasForeignKey(x => x.TownId).WillCascadeOnDelete(false);
            // A self-reference from user to user. Without cascade, deleting the adding user does
            // not delete the users that user added.
            HasOptional(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
            // Each HasMany(...).WithMany() names only the join table; the target types get no
            // inverse collection back to users.
            HasMany(x => x.UserRoles).WithMany().Map(m => m.ToTable("User_UserRole_Mapping"));
            HasMany(x => x.AuthorizedTransportDestinations).WithMany().Map(m => m.ToTable("User_AuthorizedTransportDestination_Mapping"));
            HasMany(x => x.UserResponsableWarehouses).WithMany().Map(m => m.ToTable("User_ResponsableWarehouse_Mapping"));
        }
    }
}
