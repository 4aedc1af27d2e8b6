/*
 * Event type that carries a text message about energy, posted through EventManager.
 */
using Jalrinor.Events;

public class BoxingUIHandler
{
    public class EnergyEvent : IEvent
    {
        public string message;

        public EnergyEvent(string message)
        {
            this.message = message;
        }
    }
}
