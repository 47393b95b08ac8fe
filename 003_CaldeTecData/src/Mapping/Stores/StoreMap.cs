using CaldeTec.Core.Domain.Stores;

namespace CaldeTec.Data.Mapping.Stores
{
    /// <summary>
    /// The store (site) the admin program runs as.
    /// </summary>
    public class StoreMap : AppEntityTypeConfiguration<Store>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public StoreMap()
        {
            HasKey(x => x.Id);
        }
    }
}
