/*
 * Checks that a subject built through ObservableObjectFactory delivers Notify to every registered
 * observer, that the generic Notify reaches only the named observer type, and that registering one
 * observer type twice throws ObserverException. Each observer records the message arrays it
 * receives, so the tests can count them and compare them.
 */
using System.Collections.Generic;
using Melritor.Observer.Abstract;
using Melritor.Observer.Concrete;
using Xunit;

namespace Melritor.Observer.Tests;

public class Subject : IObservable { }
public class OtherSubject : IObservable { }

public class FirstObserver : IObserver
{
    /// <summary>
    /// Keeps every params array in arrival order, so Count equals the number of notifications this
    /// observer has received.
    /// </summary>
    public List<object[]> Received { get; } = new List<object[]>();
    public void HandleMessage(params object[] messages) => Received.Add(messages);
}

public class SecondObserver : IObserver
{
    public List<object[]> Received { get; } = new List<object[]>();
    public void HandleMessage(params object[] messages) => Received.Add(messages);
}

public class ObservableObjectTests
{
    [Fact]
    public void Subject_notifies_each_registered_observer_and_Notify_of_one_type_reaches_only_it()
    {
        var subject = ObservableObjectFactory<Subject>.Initialize().GetInstance();
        subject.SetObserver<FirstObserver>();
        subject.SetObserver<SecondObserver>();
        var first = (FirstObserver)subject.GetObserver<FirstObserver>();
        var second = (SecondObserver)subject.GetObserver<SecondObserver>();

        subject.Notify("order", 7);
        Assert.Equal(new object[] { "order", 7 }, Assert.Single(first.Received));
        Assert.Single(second.Received);

        // After the broadcast each observer holds one entry; the typed Notify must leave the first
        // at one and raise the second to two.
        subject.Notify<SecondObserver>("only");
        Assert.Single(first.Received);
        Assert.Equal(2, second.Received.Count);
        Assert.Equal(new object[] { "only" }, second.Received[1]);
    }

    [Fact]
    public void Registering_the_same_observer_twice_throws()
    {
        var subject = ObservableObjectFactory<OtherSubject>.Initialize().GetInstance();
        subject.SetObserver<FirstObserver>();
        Assert.Throws<ObserverException>(() => subject.SetObserver<FirstObserver>());
    }
}
