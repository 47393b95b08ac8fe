/*
 * Provides one factory per type argument T through Initialize; its inherited GetInstance returns
 * the ObservableObject<T> singleton, so Initialize().GetInstance() yields the shared observable
 * for T.
 */
using Melritor.Observer.Abstract;

namespace Melritor.Observer.Concrete;

public class ObservableObjectFactory<T> : ObservableObjectFactoryBase<T> where T : class, IObservable, new()
{
    private ObservableObjectFactory()
    {
    }

    public static ObservableObjectFactory<T> Initialize()
    {
        // This lock is a static field of a generic type, so each T has its own and different T
        // values never contend.
        lock (ObservableObjectFactoryBase<T>._lockObject)
        {
            if (ObservableObjectFactory<T>._observableObjectFactory == null)
            {
                lock (ObservableObjectFactoryBase<T>._lockObject)
                {
                    ObservableObjectFactory<T>._observableObjectFactory = new ObservableObjectFactory<T>();
                }
            }
        }

        return ObservableObjectFactory<T>._observableObjectFactory;
    }

    private static ObservableObjectFactory<T> _observableObjectFactory = null!;
}
