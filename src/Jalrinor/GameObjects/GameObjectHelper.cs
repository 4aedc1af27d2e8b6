/*
 * Gets the active object of that name, or creates an empty one when GameObject.Find finds none, so
 * it never returns null.
 */
using UnityEngine;

namespace Jalrinor.GameObjects
{
    public class GameObjectHelper
    {
        public static GameObject FindOrNew(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                go = new GameObject(name);
            }
            return go;
        }
    }
}
