/*
 * Maps price types for Entity Framework; PriceTypeName is non-null but has no length cap set.
 */
using CaldeTec.Core.Domain.Customers;

namespace CaldeTec.Data.Mapping.Customers
{
    public class PriceTypeMap : AppEntityTypeConfiguration<PriceType>
    {
        public PriceTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.PriceTypeName).IsRequired();
        }
    }
}
