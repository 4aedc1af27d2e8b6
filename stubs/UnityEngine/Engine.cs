// Stand-in for the Unity engine, not Unity: a scene list of GameObjects that the start and the tests run by hand.
// Engine.Step(seconds) is the one public call that drives it: it runs one frame of that many seconds,
// scaled by Time.timeScale (Awake of a component whose object was inactive, Start once, Update,
// coroutines, LateUpdate, then the objects destroyed in the frame are taken out).
// Unity's messages are found by name, private ones too; an exception from one is logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static int frame;

        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake", null);
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                Send(behaviour, "Update", null);
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                behaviour.StepCoroutines();
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                Send(behaviour, "LateUpdate", null);
            }
            foreach (GameObject go in destroying.ToArray())
            {
                foreach (Component component in go.components)
                {
                    Send(component, "OnDestroy", null);
                    component.destroyed = true;
                }
                go.destroyed = true;
                go.transform.parent = null;
                scene.Remove(go);
            }
            destroying.Clear();
        }

        private static List<MonoBehaviour> Running()
        {
            return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        internal static void Send(Component component, string name, object value)
        {
            MethodInfo method = Method(component.GetType(), name);
            ParameterInfo[] parameters = method == null ? null : method.GetParameters();
            if (method == null || parameters.Length > 1 || (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value)))
            {
                return;
            }
            try
            {
                method.Invoke(component, parameters.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Exception cause = e.GetBaseException();
                Debug.LogError(cause.GetType().Name + ": " + cause.Message);
            }
        }
    }
}
