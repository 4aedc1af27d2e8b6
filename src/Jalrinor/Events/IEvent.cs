/*
 * Empty marker interface that StoreEvent implements before being posted as an event.
 */
namespace Jalrinor.Events
{
    public interface IEvent
    {
    }
}
