/*
 * Achievement event whose key is fixed when it is built. BoxingSqlite.GetAchievement looks up its
 * Achievements row by that key.
 */
using Jalrinor.Achievements;

namespace Jalrinor.Boxing.Achievements
{
    public class BoxingAchievementEvent : AbsAchievementEvent
    {
        private string key;

        public BoxingAchievementEvent(string key)
        {
            this.key = key;
        }

        public override string GetKey()
        {
            return key;
        }
    }
}
