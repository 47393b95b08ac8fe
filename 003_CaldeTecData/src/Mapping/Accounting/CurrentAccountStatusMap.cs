/*
 * Maps the current account status lookup: a key, a required name of up to 50 characters, a creator
 * id and the created and updated dates.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    /// <summary>
    /// Current account statu Maping class
    /// </summary>
    public class CurrentAccountStatusMap : AppEntityTypeConfiguration<CurrentAccountStatus>
    {
        public CurrentAccountStatusMap()
        {
            //primary key
            HasKey(cs => cs.Id);

            // Column order sets where each column falls when the table is created; these columns
            // take positions 2 to 5.
            Property(cs => cs.Name).IsRequired().HasMaxLength(50).HasColumnOrder(2);
            Property(cs => cs.CreatedUserId).IsRequired().HasColumnOrder(3);
            Property(cs => cs.CreatedOn).IsRequired().HasColumnOrder(4);
            Property(cs => cs.UpdatedOn).IsOptional().HasColumnOrder(5);
         
        }
    }
}
