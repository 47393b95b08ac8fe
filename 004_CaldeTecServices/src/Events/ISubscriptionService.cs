using System.Collections.Generic;

namespace CaldeTec.Services.Events
{
    /// <summary>
    /// Subscription service
    /// </summary>
    public interface ISubscriptionService
    {
        /// <summary>
        /// Gets subscriptions
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <returns>Subscriptions</returns>
        IList<IConsumer<T>> GetSubscriptions<T>();
    }
}
