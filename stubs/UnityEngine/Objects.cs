// Stand-in for the Unity engine: game objects, components and the script messages, which Engine
// runs in place of Unity's player loop. Only what the game's scripts and the start use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool keepOnUnload;

        public static void DontDestroyOnLoad(Object target)
        {
            target.keepOnUnload = true;
        }

        // As in Unity, a destroyed object is equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public readonly Transform transform;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public static GameObject Find(string name)
        {
            return all.Find(go => go.name == name && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            component.Activate(activeInHierarchy);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        // Tells each component, here and below, whether its object is now active in the hierarchy.
        internal void Refresh()
        {
            bool active = activeInHierarchy;
            foreach (var component in components.ToArray())
            {
                component.Activate(active);
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void Activate(bool active)
        {
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        private bool isAwake;
        private bool isEnabled;
        internal bool isStarted;

        // Awake once, when first active in the hierarchy; OnEnable and OnDisable on each change.
        internal override void Activate(bool active)
        {
            if (active && !isAwake)
            {
                isAwake = true;
                SendMessage("Awake");
            }
            if (active != isEnabled)
            {
                isEnabled = active;
                SendMessage(active ? "OnEnable" : "OnDisable");
            }
        }

        // Calls the script's own method of that name, if it has one. As Unity's console does, an
        // exception is logged and the frame goes on.
        internal void SendMessage(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.Log(GetType().Name + "." + methodName + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(call => call.target == this && call.methodName == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Exists(call => call.target == this && call.methodName == methodName);
        }
    }

    // Rotations are kept per object; a parent's rotation is not composed into its children's.
    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            gameObject.Refresh();
        }

        // Turns by eulers degrees in the object's own space.
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Turns about a world axis by an angle in radians.
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }
    }
}
