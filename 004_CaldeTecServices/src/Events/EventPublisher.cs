using System;
using System.Linq;
using CaldeTec.Services.Logging;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Services.Events
{
    /// <summary>
    /// Hands each published event to every IConsumer&lt;T&gt; the container holds.
    /// </summary>
    public partial class EventPublisher : IEventPublisher
    {
        #region Fields

        private readonly ISubscriptionService _subscriptionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="subscriptionService">Subscription service</param>
        public EventPublisher(ISubscriptionService subscriptionService)
        {
            this._subscriptionService = subscriptionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Publish event to every consumer; a failing consumer is logged and the others still run.
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public virtual void Publish<T>(T eventMessage)
        {
            var subscriptions = _subscriptionService.GetSubscriptions<T>();
            foreach (var consumer in subscriptions.ToList())
            {
                try
                {
                    consumer.HandleEvent(eventMessage);
                }
                catch (Exception exc)
                {
                    try
                    {
                        EngineContext.Current.Resolve<ILogger>().Error(exc.Message, exc);
                    }
                    catch (Exception)
                    {
                        //the logger itself failed; nothing more can be done
                    }
                }
            }
        }

        #endregion
    }
}
