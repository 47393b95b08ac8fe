using System;

namespace CaldeTec.Core.Domain.Fuel
{
    /// <summary>
    /// Fuel provider (petrol company) of purchases and unit prices.
    /// </summary>
    public class FuelProvider : BaseEntity
    {
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }
}
