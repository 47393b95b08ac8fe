/*
 * Maps bonus types with a required name of up to 100 characters, an optional description of up to
 * 500, an IsDeleted flag, creation and update timestamps and a required link to the creating user.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Payments
{
    public class BonusTypeMap : AppEntityTypeConfiguration<BonusType>
    {
        public BonusTypeMap()
        {
            HasKey(bt => bt.Id);

            Property(bt => bt.Name).IsRequired().HasMaxLength(100);
            Property(bt => bt.Description).IsOptional().HasMaxLength(500);
            Property(bt => bt.IsDeleted).IsRequired();
            Property(bt => bt.CreatedUserId).IsRequired();
            Property(bt => bt.CreatedOn).IsRequired();
            Property(bt => bt.UpdatedOn).IsOptional();
            // Cascade is off, so removing a user who created bonus types fails at the foreign key
            // instead of deleting those types.
            HasRequired(bt => bt.CreatedUser).WithMany().HasForeignKey(bt => bt.CreatedUserId).WillCascadeOnDelete(false);
        }
    }
}
