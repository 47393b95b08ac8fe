namespace Melritor.Observer.Abstract;

/// <summary>
/// HandleMessage receives the whole message array passed to Notify, unchanged.
/// </summary>
public interface IObserver
{
    /// <summary>
    /// Handles the specified messages.
    /// </summary>
    /// <param name="messages">The messages to be handled.</param>
    void HandleMessage(params object[] messages);
}
