namespace CaldeTec.Services.Events
{
    /// <summary>
    /// Event publisher
    /// </summary>
    public interface IEventPublisher
    {

        /// <summary>
        /// Publish event
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        void Publish<T>(T eventMessage);
    }
}
