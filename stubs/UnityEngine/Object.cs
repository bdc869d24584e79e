// A plain stand-in for the Unity engine: objects, game objects and components, no editor or scene files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool _Destroyed;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object pA, Object pB)
        {
            bool aNull = (object) pA == null || pA._Destroyed;
            bool bNull = (object) pB == null || pB._Destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(pA, pB);
        }

        public static bool operator !=(Object pA, Object pB) { return !(pA == pB); }
        public override bool Equals(object pOther) { return this == pOther as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object pObject) { Engine.Destroy(pObject, 0); }

        /// <summary>Destroys the object at the end of the frame in which pSeconds have passed.</summary>
        public static void Destroy(Object pObject, float pSeconds) { Engine.Destroy(pObject, pSeconds); }

        /// <summary>Copies a GameObject with its components, at the original's world pose and with no parent.</summary>
        public static Object Instantiate(Object pOriginal)
        {
            GameObject original = (GameObject) pOriginal;
            GameObject copy = new GameObject();
            copy.name = original.name + "(Clone)";
            copy.tag = original.tag;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original._Components)
            {
                if (component is Transform) continue;
                Component clone = (Component) component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour) ((MonoBehaviour) clone)._Started = false;
                if (clone is Renderer) ((Renderer) clone).material = new Material(((Renderer) component).material);
                copy._Components.Add(clone);
                Engine.Register(clone);
            }
            return copy;
        }

        public static Object FindObjectOfType(Type pType)
        {
            return Engine._Components.FirstOrDefault(c => pType.IsInstanceOfType(c) && !c._Destroyed);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> _Components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject()
        {
            name = "New Game Object";
            transform = (Transform) AddComponent(typeof(Transform));
        }

        public Collider collider { get { return Get<Collider>(); } }
        public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
        public Renderer renderer { get { return Get<Renderer>(); } }

        public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

        /// <summary>Adds the component whose class has this name, in any loaded assembly.</summary>
        public Component AddComponent(string pTypeName)
        {
            return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(pTypeName)).First(t => t != null));
        }

        Component AddComponent(Type pType)
        {
            Component component = (Component) Activator.CreateInstance(pType);
            component.gameObject = this;
            _Components.Add(component);
            Engine.Register(component);
            return component;
        }

        public T[] GetComponents<T>() { return _Components.OfType<T>().ToArray(); }
        public Component[] GetComponents(Type pType) { return _Components.Where(pType.IsInstanceOfType).ToArray(); }
        T Get<T>() where T : Component { return _Components.OfType<T>().FirstOrDefault(); }

        /// <summary>Calls the method of that name on every MonoBehaviour of this object, with pValue unless it takes no argument.</summary>
        public void SendMessage(string pMethodName, object pValue)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                Engine.Call(behaviour, pMethodName, pValue);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Collider collider { get { return gameObject.collider; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Renderer renderer { get { return gameObject.renderer; } }
    }
}
