using System.Collections.Generic;
using CaldeTec.Core.Domain.Stores;

namespace CaldeTec.Services.Stores
{
    /// <summary>
    /// Store service
    /// </summary>
    public interface IStoreService
    {
        /// <summary>
        /// Inserts a  store
        /// </summary>
        void InsertStore(Store store);

        /// <summary>
        /// Updates a store
        /// </summary>
        void UpdateStore(Store store);

        /// <summary>
        /// Deletes a store
        /// </summary>
        void DeleteStore(Store store);

        /// <summary>
        /// Gets a store
        /// </summary>
        Store GetStoreById(int storeId);

        /// <summary>
        /// Gets all stores
        /// </summary>
        /// <returns>Stores</returns>
        IList<Store> GetAllStores();
    }
}
