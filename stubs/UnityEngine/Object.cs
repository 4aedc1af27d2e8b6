// Stand-in for Unity's Object, GameObject, Component, Transform and MonoBehaviour (see Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original)
        {
            Object copy = original.Copy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Only a GameObject is destroyed; a Component or asset passed here is ignored, unlike
        /// Unity, which removes the component or destroys the asset.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null && !Engine.destroying.Contains(go))
            {
                Engine.destroying.Add(go);
                go.transform.children.ForEach(child => Destroy(child.gameObject));
            }
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        internal virtual Object Copy()
        {
            return Clone();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public int layer;
        public bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = Add(new Transform());
            if (inScene)
            {
                Engine.scene.Add(this);
            }
        }

        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Add(new T());
            Awake(component);
            return component;
        }

        private void Awake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.awoken = true;
                Engine.Send(behaviour, "Awake", null);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            transform.children.ForEach(child => child.gameObject.SetActiveRecursively(state));
        }

        /// <summary>
        /// A message that no component handles is dropped silently, unlike Unity, whose default
        /// requires a receiver and logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            components.ToList().ForEach(component => Engine.Send(component, methodName, value));
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// The clone gets no children, and its Transform is new rather than copied, so position,
        /// angles and scale reset and active is true; Unity's clone keeps the whole hierarchy, the
        /// transform values and the active state.
        /// </summary>
        internal override Object Copy()
        {
            GameObject copy = new GameObject(name) { layer = layer };
            foreach (Component component in components.Skip(1))
            {
                // MemberwiseClone shares reference fields such as lists with the original, unlike
                // Unity, which copies serialized fields for the clone.
                Component clone = copy.Add((Component)component.Clone());
                if (clone is MonoBehaviour)
                {
                    ((MonoBehaviour)clone).ClearState();
                }
                Awake(clone);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            // Keeps localPosition, so the world position shifts, unlike Unity, where setting
            // parent keeps the world position.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            // Adds only the parent's position and ignores its rotation and scale, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        private List<Coroutine> coroutines = new List<Coroutine>();

        internal void ClearState()
        {
            awoken = started = false;
            coroutines = new List<Coroutine>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Run(new Coroutine { routine = routine });
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, new[] { value });
            return Run(new Coroutine { routine = routine, name = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(coroutine => coroutine.name == methodName);
        }

        private Coroutine Run(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        private void Advance(Coroutine coroutine)
        {
            coroutine.frame = Engine.frame;
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                coroutine.until = wait == null ? 0 : Time.time + wait.seconds;
            }
            catch (Exception e)
            {
                coroutines.Remove(coroutine);
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame != Engine.frame && Time.time >= coroutine.until)
                {
                    Advance(coroutine);
                }
            }
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal float until;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
