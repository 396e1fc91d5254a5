// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): written from what the game's scripts call, no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = nextId++;
        internal bool destroyed;

        public string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

        public override int GetHashCode() => id;

        /// <summary>
        /// Gives only the name; Unity's Object.ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;

        internal void Renumber() => id = nextId++;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (original is Component component)
            {
                GameObject copy = Engine.Clone(component.gameObject, position, rotation);
                int index = component.gameObject.components.IndexOf(component);
                return (T)(Object)copy.components[index];
            }
            return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                Engine.QueueDestroy(obj, t);
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool prefab;

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && !destroyed && !prefab && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !was);
            }
        }

        internal void SetActiveQuietly(bool value) => active = value;

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        /// <summary>
        /// An undefined tag gives null here, or an empty array below; Unity throws for a tag that
        /// is not defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get => owner;
            internal set
            {
                owner = value;
                // The component copies its object's name when attached, so renaming either one
                // later does not change the other; in Unity a component's name is always its
                // GameObject's name, and setting it renames the object.
                name = value.name;
            }
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Called when the component's object becomes active in the hierarchy.
        internal virtual void Activated()
        {
        }

        internal Component CopyFor(GameObject newOwner)
        {
            var copy = (Component)MemberwiseClone();
            copy.Renumber();
            copy.destroyed = false;
            copy.gameObject = newOwner;
            copy.Copied();
            return copy;
        }

        // Gives a copy its own state where a shared reference would be wrong.
        internal virtual void Copied()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        internal override void Copied() => awoken = started = live = false;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }

        public void StopAllCoroutines() => Engine.StopRoutines(this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Quaternion localRot = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                rotation = worldRotation;
            }
        }

        // A root keeps its position's floats exactly; a child follows its parent's position and
        // rotation.
        public Vector3 localPosition
        {
            get => local;
            set => local = value;
        }

        public Vector3 position
        {
            get => parentTransform is null ? local : parentTransform.position + parentTransform.rotation * local;
            set => local = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion localRotation
        {
            get => localRot;
            set => localRot = value;
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 right => rotation * Vector3.right;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class AsyncOperation
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped; Unity keeps it in the attribute's header field for the
        /// inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
