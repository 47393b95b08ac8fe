using CaldeTec.Core.Infrastructure;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Events
{
    /// <summary>
    /// Represents a service to working with event subscribers
    /// </summary>
    public partial class SubscriptionService : ISubscriptionService
    {
        #region Methods

        /// <summary>
        /// Get all event subscribers
        /// </summary>
        /// <typeparam name="T">Type of event</typeparam>
        /// <returns>Event subscribers</returns>
        public virtual IList<IConsumer<T>> GetSubscriptions<T>()
        {
            // Subscribers are resolved from the container on every call, so consumers registered
            // later are picked up and the list is never cached here.
            return EngineContext.Current.ResolveAll<IConsumer<T>>();
        }

        #endregion
    }
}
