using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Services.Stores;

namespace CaldeTec.Web.Framework
{
    /// <summary>
    /// Store context of a web request: the store whose URL the request's host matches, else the first store
    /// </summary>
    public partial class WebStoreContext : IStoreContext
    {
        #region Fields

        private readonly IStoreService _storeService;

        private Store _cachedStore;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public WebStoreContext(IStoreService storeService)
        {
            _storeService = storeService;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current store
        /// </summary>
        public virtual Store CurrentStore
        {
            get
            {
                if (_cachedStore != null)
                    return _cachedStore;

                var stores = _storeService.GetAllStores();
                var host = System.Web.HttpContext.Current?.Request.Url.Host;
                _cachedStore = stores.FirstOrDefault(s => host != null && s.Url != null && s.Url.IndexOf("//" + host, System.StringComparison.OrdinalIgnoreCase) >= 0)
                    ?? stores.FirstOrDefault();
                return _cachedStore;
            }
        }

        #endregion
    }
}
