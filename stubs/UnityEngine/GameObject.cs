/*
 * Stand-in for Unity's GameObject, Component, Behaviour and Transform: objects with components, an
 * active flag, a parent, SendMessage to every component, and Find of active objects by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool Awoken;
        internal bool Started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool InScene = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null ? InScene : transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake is sent when an object becomes active here; Unity also calls OnEnable on
            // activation and OnDisable on deactivation, and this stub sends neither.
            if (activeInHierarchy) Awaken();
        }

        public T GetComponent<T>() where T : class
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            if (activeInHierarchy) Awaken();
            return component;
        }

        public void SendMessage(string methodName)
        {
            // A component without the method is passed over silently, whereas Unity's SendMessage
            // by default logs an error when no receiver is found.
            foreach (var component in Components.ToArray())
            {
                Engine.Call(component, methodName);
            }
        }

        public static GameObject Find(string name)
        {
            // Only an exact name is compared; Unity's Find also accepts a slash-separated path
            // through the hierarchy.
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal void Awaken()
        {
            foreach (var component in Components.ToArray())
            {
                if (component.Awoken) continue;
                component.Awoken = true;
                Engine.Call(component, "Awake");
            }
            foreach (var child in transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Awaken();
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;
        private Vector3 _euler;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Reported from 0 to 360, as Unity does, so -30 reads back as 330.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return _euler; }
            set { _euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Transform parent
        {
            get { return _parent; }
            // The child's local position, scale and angles stay as they were; Unity's parent
            // setter keeps the world position instead and recomputes the local values.
            set
            {
                if (_parent != null) _parent.Children.Remove(this);
                _parent = value;
                if (value != null) value.Children.Add(this);
            }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    /// <summary>
    /// The host's side of the stand-in: the objects of the scene and the frame loop that calls
    /// Start, FixedUpdate and Update, private ones in base classes too.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        public static IEnumerable<GameObject> ActiveObjects
        {
            get { return Objects.Where(o => o.activeInHierarchy).ToArray(); }
        }

        public static IEnumerable<Component> ComponentsOf(GameObject go)
        {
            return go.Components.ToArray();
        }

        /// <summary>
        /// Takes an object out of the scene so that it serves only as a prefab to copy.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.InScene = false;
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = Live();
            foreach (var b in behaviours.Where(b => !b.Started))
            {
                if (!IsLive(b)) continue;
                b.Started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours) if (IsLive(b)) Call(b, "FixedUpdate");
            foreach (var b in behaviours) if (IsLive(b)) Call(b, "Update");
        }

        public static void Reset()
        {
            Objects.Clear();
            Resources.UnloadUnusedAssets();
            Input.touches = new Touch[0];
        }

        private static List<Behaviour> Live()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<Behaviour>()).Where(IsLive).ToList();
        }

        private static bool IsLive(Behaviour b)
        {
            return !b.IsDestroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Call(Component component, string methodName)
        {
            for (var type = component.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try
                {
                    method.Invoke(component, null);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }
}
