/*
 * Stand-in for Unity's Object: a name, Unity's rule that a destroyed object equals null, Destroy
 * and Instantiate. Instantiate copies a GameObject with its children and components, pointing the
 * copies' fields at the copied objects.
 */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool IsDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            var bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsDestroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The object leaves the scene at once here; Unity's Destroy waits until the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.Components.Remove(component);
            }
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (var child in go.transform.Children.ToArray()) Destroy(child.gameObject);
                foreach (var c in go.Components) c.IsDestroyed = true;
                if (go.transform.parent != null) go.transform.parent.Children.Remove(go.transform);
                Engine.Objects.Remove(go);
            }
            obj.IsDestroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects are copied here: a component passed in leaves go null and fails
            // inside Copy, where Unity copies the component's GameObject and returns the copied
            // component.
            var go = original as GameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(go, map);
            foreach (var clone in map.Values)
            {
                if (clone is Component) Remap(clone, map);
            }
            if (copy.activeInHierarchy) copy.Awaken();
            return copy as T;
        }

        private static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            // Every copy, the root included, keeps its original's name; Unity adds (Clone) to the
            // root's name.
            var copy = new GameObject(original.name);
            map[original] = copy;
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            map[original.transform] = copy.transform;
            foreach (var component in original.Components)
            {
                if (component is Transform) continue;
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.Awoken = false;
                clone.Started = false;
                copy.Components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.Children)
            {
                Copy(child.gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        private static void Remap(Object clone, Dictionary<Object, Object> map)
        {
            for (var type = clone.GetType(); type != typeof(Component); type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var field in type.GetFields(flags))
                {
                    var value = field.GetValue(clone) as Object;
                    if (!ReferenceEquals(value, null) && map.TryGetValue(value, out var mapped))
                    {
                        field.SetValue(clone, mapped);
                    }
                }
            }
        }
    }
}
