// Stand-in for the NuGet package Prism.Core (not served here): the event aggregator with PubSubEvent<T>.
// Subscribers are called on the publisher's thread and held by strong references.
namespace Prism.Events;

public interface IEventAggregator
{
    TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
}

public class EventAggregator : IEventAggregator
{
    private readonly Dictionary<Type, EventBase> _events = new();

    public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
    {
        lock (_events)
        {
            if (!_events.TryGetValue(typeof(TEventType), out var pubSubEvent))
                _events[typeof(TEventType)] = pubSubEvent = new TEventType();
            return (TEventType)pubSubEvent;
        }
    }
}

public abstract class EventBase
{
}

public class PubSubEvent<TPayload> : EventBase
{
    private readonly List<Action<TPayload>> _subscribers = new();

    public void Subscribe(Action<TPayload> action)
    {
        lock (_subscribers)
            _subscribers.Add(action);
    }

    public void Publish(TPayload payload)
    {
        Action<TPayload>[] subscribers;
        lock (_subscribers)
            subscribers = _subscribers.ToArray();
        foreach (var subscriber in subscribers)
            subscriber(payload);
    }
}
