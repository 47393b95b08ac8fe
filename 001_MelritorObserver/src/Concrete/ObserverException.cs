/*
 * Exception carrying a caller-supplied message; SetObserver throws it for duplicate observer
 * types.
 */
using System;

namespace Melritor.Observer.Concrete;

public class ObserverException : Exception
{
    public ObserverException(string errorMessage) : base(errorMessage)
    {
    }
}
