using System.Collections.Generic;
using System.Linq;
using Melritor.Observer.Concrete;

namespace Melritor.Observer.Abstract;

/// <summary>
/// ObservableBase is a class that implements the observable pattern.
/// It maintains a list of observers and provides methods to add, remove, and notify observers.
/// </summary>
public abstract class ObservableBase
{
    /// <summary>
    /// Every derived instance gets its own fresh list, so listeners are held per observable, not
    /// shared.
    /// </summary>
    protected ObservableBase()
    {
        // This lock is static and shared by all ObservableBase types, so construction of any
        // observable serialises on it.
        lock (_lockObject)
        {
            if (ObserverList == null!)
            {
                lock (_lockObject)
                {
                    ObserverList = new List<IObserver>();
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the list of observers.
    /// </summary>
    private List<IObserver> ObserverList { get; set; }

    /// <summary>
    /// Retrieves an observer of type T from the list of observers.
    /// </summary>
    /// <typeparam name="T">The type of observer to retrieve.</typeparam>
    /// <returns>The observer of type T if found; otherwise, null.</returns>
    public virtual IObserver GetObserver<T>() where T : class, IObserver, new()
    {
        // Builds a throwaway T to read its runtime type; T must therefore be cheap and side-effect
        // free to construct.
        var _observerType = new T().GetType();
        // Matches on exact runtime type, so a subclass of T is not found.
        IObserver _observerItem = ObserverList.FirstOrDefault(x => x.GetType() == _observerType)!;

        return _observerItem;
    }

    /// <summary>
    /// Retrieves all observers.
    /// </summary>
    /// <returns>A list of observers.</returns>
    public virtual List<IObserver> GetAllObservers()
    {
        // Returns the live list; changes by the caller alter this observable's listeners directly.
        return ObserverList;
    }

    /// <summary>
    /// Sets an observer of type T to the list of observers.
    /// </summary>
    /// <typeparam name="T">The type of observer to add.</typeparam>
    public virtual void SetObserver<T>() where T : class, IObserver, new()
    {
        var _observerType = new T().GetType();
        IObserver _observerItem = ObserverList.FirstOrDefault(x => x.GetType() == _observerType)!;
        // Each type may appear at most once; a second add fails instead of adding a duplicate.
        if (_observerItem != null!)
            throw new ObserverException(ObserverExceptionMessage.ObserverAlreadyDefined);

        // The added listener is the shared instance for T, so every observable that adds T holds
        // the same object.
        _observerItem = ObserverFactory<T>.Initialize().GetInstance();
        ObserverList.Add(_observerItem);
    }

    /// <summary>
    /// Removes an observer of type T from the list of observers.
    /// </summary>
    /// <typeparam name="T">The type of observer to be removed.</typeparam>
    public virtual void RemoveObserver<T>() where T : class, IObserver, new()
    {
        var _observerType = new T().GetType();
        IObserver _observerItem = ObserverList.FirstOrDefault(x => x.GetType() == _observerType)!;
        // Removing a type that is absent does nothing and raises no error.
        if (_observerItem != null!) ObserverList.Remove(_observerItem);
    }

    /// <summary>
    /// Notifies all observers by passing the specified messages to their HandleMessage method.
    /// </summary>
    /// <param name="messages">The messages to be passed to the observers.</param>
    public virtual void Notify(params object[] messages)
    {
        // Iterates the live list, so a handler that adds or removes listeners on this observable
        // makes the enumeration throw.
        foreach (var _observer in GetAllObservers()) _observer.HandleMessage(messages);
    }

    /// <summary>
    /// Notifies the observer of type <typeparamref name="T"/> with the specified messages.
    /// </summary>
    /// <typeparam name="T">The type of the observer.</typeparam>
    /// <param name="messages">The messages to be passed to the observer.</param>
    public virtual void Notify<T>(params object[] messages) where T : class, IObserver, new()
    {
        IObserver _observerItem = GetObserver<T>();
        // If no listener of type T is registered, the messages are silently dropped.
        if (_observerItem != null!) _observerItem.HandleMessage(messages);
    }

    /// <summary>
    /// Static, so one lock object serves every observable of every type.
    /// </summary>
    protected static object _lockObject = new object();
}
