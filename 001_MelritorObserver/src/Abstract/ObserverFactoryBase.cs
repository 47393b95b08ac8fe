namespace Melritor.Observer.Abstract;

/// <summary>
/// Gives one shared T per closed generic type; all callers get the same object.
/// </summary>
public abstract class ObserverFactoryBase<T> where T : class, IObserver, new()
{
    /// <summary>
    /// The internal observer variable.
    /// </summary>
    private static T _observer = default(T)!;

    protected static object _lockObject = new object();

    /// <summary>
    /// Gets an instance of the observer.
    /// </summary>
    /// <returns>An instance of the observer.</returns>
    public T GetInstance()
    {
        lock (_lockObject)
        {
            if (_observer == null!)
            {
                lock (_lockObject)
                {
                    // Created with the parameterless constructor the new() constraint requires.
                    _observer = new T();
                }
            }
        }

        return _observer;
    }
}
