namespace Melritor.Observer.Abstract;

/// <summary>
/// Marks a type whose instances can be observed through ObservableObject&lt;T&gt;.
/// </summary>
public interface IObservable
{
}
