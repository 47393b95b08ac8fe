using CaldeTec.Core.Domain.Stores;

namespace CaldeTec.Core
{
    /// <summary>
    /// Store context
    /// </summary>
    public interface IStoreContext
    {
        /// <summary>
        /// Gets the current store
        /// </summary>
        Store CurrentStore { get; }
    }
}
