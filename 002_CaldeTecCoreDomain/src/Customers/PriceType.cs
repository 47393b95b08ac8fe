/*
 * Lookup entity holding a price type name, used by CustomerRateCard.PriceType.
 */
namespace CaldeTec.Core.Domain.Customers
{
    public class PriceType : BaseEntity
    {
        public string PriceTypeName { get; set; }
       
    }
}
