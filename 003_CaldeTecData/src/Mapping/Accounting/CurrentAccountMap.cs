/*
 * Maps the current account entity. It sets required and optional text columns with length caps,
 * and links to a status and to users without cascading deletes. It also sets a many-to-many link
 * to bank accounts through its own join table.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    /// <summary>
    /// Current account Maping class
    /// </summary>
    public class CurrentAccountMap : AppEntityTypeConfiguration<CurrentAccount>
    {
        public CurrentAccountMap()
        {
            //primary key
            HasKey(curAcc => curAcc.Id);

            Property(curAcc => curAcc.Name).IsRequired().HasMaxLength(200);
            Property(curAcc => curAcc.Description).IsOptional().HasMaxLength(500);
            Property(curAcc => curAcc.NationalId).IsRequired().HasMaxLength(20);
            Property(curAcc => curAcc.Address1).IsRequired().HasMaxLength(500);
            Property(curAcc => curAcc.MobilePhone).IsOptional().HasMaxLength(20);
            Property(curAcc => curAcc.Email).IsOptional().HasMaxLength(100);
            Property(curAcc => curAcc.TaxOffice).IsOptional();
            Property(curAcc => curAcc.TaxNumber).IsOptional().HasMaxLength(20);

            //relationships
            HasRequired(curAcc => curAcc.Status).WithMany().HasForeignKey(curAcc => curAcc.StatusId).WillCascadeOnDelete(false);
            // The creator link is required but the last updater link is optional, so an account
            // row may have no last updater.
            HasRequired(curAcc => curAcc.CreatedUser).WithMany().HasForeignKey(curAcc => curAcc.CreatedUserId).WillCascadeOnDelete(false);
            HasOptional(curAcc => curAcc.LastUpdatedByUser).WithMany().HasForeignKey(curAcc => curAcc.LastUpdatedByUserId).WillCascadeOnDelete(false);
            // WithMany() with no argument means bank accounts hold no back-reference to current
            // accounts. The join table name is fixed here, while its key column names follow the
            // defaults.
            HasMany(x => x.CurrentAccountBankAccounts).WithMany().Map(m =>
            {
                m.ToTable("CurrentAccountBankAccount");
            });
        }
    }
}
