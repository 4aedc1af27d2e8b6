/*
 * Base for achievement events, each identified by a string key.
 */
using Jalrinor.Events;

namespace Jalrinor.Achievements
{
    public abstract class AbsAchievementEvent : IEvent
    {
        public abstract string GetKey();
    }
}
