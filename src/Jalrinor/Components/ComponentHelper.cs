/*
 * Returns the object's component of type T, adding one first if the object has none.
 */
using UnityEngine;

namespace Jalrinor.Components
{
    public class ComponentHelper
    {
        public static T Get<T>(GameObject go) where T : Component, new()
        {
            T component = go.GetComponent<T>();
            if (component == null)
            {
                component = go.AddComponent<T>();
            }
            return component;
        }
    }
}
