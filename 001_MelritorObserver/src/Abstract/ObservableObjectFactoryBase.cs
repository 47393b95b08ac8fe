using Melritor.Observer.Concrete;

namespace Melritor.Observer.Abstract;

/// <summary>
/// Hands out the shared ObservableObject for T, caching it in its own static field for T.
/// </summary>
public class ObservableObjectFactoryBase<T> where T : class, IObservable, new()
{
    /// <summary>
    /// The observable object instance.
    /// </summary>
    private static ObservableObject<T> _observableObjectInstance = null!;

    protected static object _lockObject = new object();

    /// <summary>
    /// Retrieves an instance of the observable object.
    /// </summary>
    /// <returns>The instance of the observable object.</returns>
    public ObservableObject<T> GetInstance()
    {
        lock (_lockObject)
        {
            // Only the first call reaches Initialize; later calls return the cached instance.
            if (_observableObjectInstance == null!)
            {
                lock (_lockObject)
                {
                    _observableObjectInstance = ObservableObject<T>.Initialize();
                }
            }
        }

        return _observableObjectInstance;
    }
}
