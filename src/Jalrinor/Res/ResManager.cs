/*
 * Loads a Resources asset as T, giving null if it is missing or of another type; Instantiate
 * clones that loaded asset and casts the copy.
 */
using UnityEngine;

namespace Jalrinor.Res
{
    public class ResManager
    {
        public static T Load<T>(string path) where T : Object
        {
            return Resources.Load(path) as T;
        }

        public static T Instantiate<T>(string path) where T : Object
        {
            return Object.Instantiate(Load<T>(path)) as T;
        }
    }
}
