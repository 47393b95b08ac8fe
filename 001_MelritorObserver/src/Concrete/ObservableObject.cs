/*
 * Keeps one observable per type argument T, created by the first Initialize call and returned
 * afterwards, so callers with the same T share its observer list.
 */
using Melritor.Observer.Abstract;

namespace Melritor.Observer.Concrete;

public class ObservableObject<T> : ObservableBase where T : class, IObservable, new()
{
    /// <summary>
    /// Private, leaving Initialize as the sole way to create one.
    /// </summary>
    private ObservableObject()
    {
    }

    public static ObservableObject<T> Initialize()
    {
        lock (ObservableBase._lockObject)
        {
            if (ObservableObject<T>._observableObject == null)
            {
                lock (ObservableBase._lockObject)
                {
                    ObservableObject<T>._observableObject = new ObservableObject<T>();
                }
            }
        }

        return ObservableObject<T>._observableObject;
    }

    private static ObservableObject<T> _observableObject = null!;
}
