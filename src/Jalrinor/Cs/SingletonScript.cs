/*
 * Base for scene singletons. GetInstance returns the cached instance, else one found in the scene,
 * else a new object named after the type with the component added.
 */
using UnityEngine;

namespace Jalrinor.Cs
{
    public class SingletonScript<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        private static T sInstance;

        public static T GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = Object.FindObjectOfType<T>();
            }
            if (sInstance == null)
            {
                sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return sInstance;
        }
    }
}
