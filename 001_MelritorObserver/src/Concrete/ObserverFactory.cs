/*
 * Supplies one factory per observer type T; ObservableBase.SetObserver calls
 * Initialize().GetInstance(), so every observable registering the same T receives the same
 * observer instance.
 */
using Melritor.Observer.Abstract;

namespace Melritor.Observer.Concrete;

public class ObserverFactory<T> : ObserverFactoryBase<T> where T : class, IObserver, new()
{
    /// <summary>
    /// Private, leaving Initialize as the only way to create the factory.
    /// </summary>
    private ObserverFactory()
    {
    }

    public static ObserverFactory<T> Initialize()
    {
        lock (ObserverFactoryBase<T>._lockObject)
        {
            if (ObserverFactory<T>._observerFactory == null)
            {
                lock (ObserverFactoryBase<T>._lockObject)
                {
                    ObserverFactory<T>._observerFactory = new ObserverFactory<T>();
                }
            }
        }

        return ObserverFactory<T>._observerFactory;
    }

    private static ObserverFactory<T> _observerFactory = null!;
}
