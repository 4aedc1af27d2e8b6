/*
 * An event that carries only a store event type; Post wraps the type in a new StoreEvent and hands
 * it to the EventManager singleton.
 */
using Jalrinor.Events;

namespace Jalrinor.Stores
{
    public enum StoreEventType { PurchaseFinished }

    public class StoreEvent : IEvent
    {
        public StoreEventType eventType;

        public StoreEvent(StoreEventType eventType)
        {
            this.eventType = eventType;
        }

        public static void Post(StoreEventType eventType)
        {
            EventManager.GetInstance().Post(new StoreEvent(eventType));
        }
    }
}
