namespace Melritor.Observer.Concrete;

/// <summary>
/// ObserverExceptionMessage
/// </summary>
public static class ObserverExceptionMessage
{
    
    /// <summary>
    /// Gets the observer name cannot be null or empty.
    /// </summary>
    public static string ObserverNameCannotBeNullOrEmpty

    {
        // These properties return new strings on each read but with equal content, so callers may
        // compare messages by value.
        get { return "Observer name cannot be null or empty."; }
    }

    /// <summary>
    /// Gets the observer name must be unique.
    /// </summary>
    public static string ObserverNameMustBeUnique
    {
        get { return "Observer name must be unique."; }
    }

    /// <summary>
    /// Gets the observer not found by name.
    /// </summary>
    public static string ObserverNotFoundByName
    {
        get { return "Observer not found. Please check the observer name."; }
    }

    /// <summary>
    /// Gets the observer is already defined.
    /// </summary>
    public static string ObserverAlreadyDefined
    {
        // Used by SetObserver when a listener of the same type is already in the list.
        get { return "Observer is already defined."; }
    }
}
