/*
 * Singleton dispatcher that keeps one combined delegate per event type. Post calls the handlers
 * for the event's own class first, then those for each base class. A BoxingAchievementEvent
 * therefore reaches BoxingAchievementEvent handlers and then AbsAchievementEvent handlers. The
 * delayed Post waits in a coroutine owned by the MonoBehaviour passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Events
{
    /// <summary>
    /// Calls the handlers registered for a posted event's type and for each of its base types.
    /// </summary>
    public class EventManager
    {
        private static EventManager sInstance;
        private Dictionary<Type, Delegate> handlers = new Dictionary<Type, Delegate>();

        public static EventManager GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = new EventManager();
            }
            return sInstance;
        }

        public void Register<T>(Action<T> handler) where T : IEvent
        {
            Delegate registered;
            handlers.TryGetValue(typeof(T), out registered);
            // Registering the same handler twice makes it run twice per post.
            handlers[typeof(T)] = Delegate.Combine(registered, handler);
        }

        public void Unregister<T>(Action<T> handler) where T : IEvent
        {
            Delegate registered;
            if (handlers.TryGetValue(typeof(T), out registered))
            {
                // Removing the last handler leaves null, which Post skips.
                handlers[typeof(T)] = Delegate.Remove(registered, handler);
            }
        }

        public void Post(IEvent e)
        {
            // Only classes on the BaseType chain are visited. Handlers registered for an interface
            // such as IEvent are never called.
            for (Type type = e.GetType(); type != null; type = type.BaseType)
            {
                Delegate registered;
                if (handlers.TryGetValue(type, out registered) && registered != null)
                {
                    // A handler's exception comes out wrapped by DynamicInvoke and stops the
                    // remaining types from being visited.
                    registered.DynamicInvoke(e);
                }
            }
        }

        public void Post(IEvent e, float delaySec, MonoBehaviour mono)
        {
            mono.StartCoroutine(PostDelay(e, delaySec));
        }

        private IEnumerator PostDelay(IEvent e, float delaySec)
        {
            yield return new WaitForSeconds(delaySec);
            Post(e);
        }
    }
}
