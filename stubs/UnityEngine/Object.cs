// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only what the game's scripts call. Engine runs the scripts frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model so the game's scripts can run under Engine. GameObjects own
    /// Components and Transforms form a hierarchy. Destroyed objects compare equal to null, and
    /// Instantiate deep-copies a hierarchy.
    /// </summary>
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        // As in Unity, a destroyed object compares equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clones = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, clones);
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                if (pair.Key is Component component && !(component is Transform))
                {
                    CopyFields(component, (Component)pair.Value, clones);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)clones[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParent(parent);
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    clones[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
                }
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                Clone(child.gameObject, copy.transform, clones);
            }
            return copy;
        }

        // Copies the script's own fields; references into the cloned hierarchy point at the clones.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> clones)
        {
            if (from is Behaviour behaviour)
            {
                ((Behaviour)to).enabled = behaviour.enabled;
            }
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                // Unlike Unity, which copies only serialized fields and leaves the rest at their
                // defaults, this stub copies every instance field of the script, including private
                // ones without SerializeField.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && clones.TryGetValue(o, out Object clone))
                    {
                        value = clone;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.Objects())
            {
                if (gameObject.activeInHierarchy && gameObject.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf && !value)
            {
                Engine.StopCoroutines(this);
            }
            activeSelf = value;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Engine.AddComponent(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects().FindAll(o => o.activeInHierarchy && o.CompareTag(tag)).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>
        /// Only the getter is overridden, so setting a component's name in this stub writes the
        /// hidden base field and changes nothing visible. Unity renames the GameObject instead.
        /// </summary>
        public override string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        /// <summary>
        /// Setting rotation here moves no children, unlike Unity, where rotating a parent swings
        /// its children around it. Only position changes reach children.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// Children's scale is not combined with this one, unlike Unity's inherited scale.
        /// Colliders read only localScale.
        /// </summary>
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        // Children keep their offset and move with their parent.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children)
                {
                    child.position += delta;
                }
            }
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutine(routine);
        }
    }

    public class Coroutine
    {
        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal int resumeAfterFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
