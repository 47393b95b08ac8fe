/*
 * Maps the transaction type lookup with the same layout as the status lookup: a key, a required
 * 50-character name, a creator id and the created and updated dates.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    ///<summary>
    /// Current account transaction type Maping class
    /// </summary>
    public class CurrentAccountTransactionTypeMap : AppEntityTypeConfiguration<CurrentAccountTransactionType>
    {
        public CurrentAccountTransactionTypeMap()
        {
            //primary key
            HasKey(ct => ct.Id);

            Property(ct => ct.Name).IsRequired().HasMaxLength(50).HasColumnOrder(2);
            // The creator id is only a plain required column; no relationship to a user is set up
            // here.
            Property(ct => ct.CreatedUserId).IsRequired().HasColumnOrder(3);
            Property(ct => ct.CreatedOn).IsRequired().HasColumnOrder(4);
            Property(ct => ct.UpdatedOn).IsOptional().HasColumnOrder(5);
        }
    }
}
