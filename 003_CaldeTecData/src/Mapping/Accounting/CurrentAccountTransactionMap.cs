/*
 * Maps current account transactions. Each row belongs to one account and one transaction type, may
 * point to a transport order, and records the user who created it. Columns are placed in a fixed
 * order, and no link cascades on delete.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;
using System;

namespace CaldeTec.Data.Mapping.Accounting
{
    ///  <summary>
    /// Current account transaction Maping class
    /// </summary>
    public class CurrentAccountTransactionMap : AppEntityTypeConfiguration<CurrentAccountTransaction>
    {
        public CurrentAccountTransactionMap()
        {
            //primary key
            HasKey(cat => cat.Id);

            Property(cat => cat.CurrentAccountId).IsRequired().HasColumnOrder(2);
            Property(cat => cat.TypeId).IsRequired().HasColumnOrder(3);
            // IsOptional here matches HasOptional for the order below, so this foreign key column
            // allows null.
            Property(cat => cat.TransportOrderId).IsOptional().HasColumnOrder(4);
            Property(cat => cat.Description).IsOptional().HasMaxLength(300).HasColumnOrder(5);
            // Amount gets no precision setting, so its column uses the default mapping for its
            // type.
            Property(cat => cat.Amount).IsRequired().HasColumnOrder(6);
            Property(cat => cat.CreatedUserId).IsRequired().HasColumnOrder(7);
            Property(cat => cat.CreatedOn).IsRequired().HasColumnOrder(8);
            Property(cat => cat.UpdatedOn).IsOptional().HasColumnOrder(9);

            //relationships
            HasRequired(cat => cat.CurrentAccount).WithMany().HasForeignKey(cat => cat.CurrentAccountId).WillCascadeOnDelete(false);
            HasRequired(cat => cat.Type).WithMany().HasForeignKey(cat => cat.TypeId).WillCascadeOnDelete(false);
            HasOptional(cat => cat.TransportOrder).WithMany().HasForeignKey(cat => cat.TransportOrderId).WillCascadeOnDelete(false);
            HasRequired(cat => cat.CreatedUser).WithMany().HasForeignKey(cat => cat.CreatedUserId).WillCascadeOnDelete(false);
        }
    }
}
