// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. A plain stand-in that lets the scripts run; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Destroys the object at once; from then on it compares equal to null.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            // Unity defers the destruction to the end of the current frame; here it takes effect
            // before Destroy returns.
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Component c in go.components) c.destroyed = true;
                foreach (Transform child in go.transform) Destroy(child.gameObject);
            }
            else
            {
                Component c = obj as Component;
                if (c != null) c.gameObject.components.Remove(c);
            }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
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
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>Activating an object wakes the components that have not been woken yet, its children's too.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value && activeInHierarchy) PlayerLoop.Wake(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null) return t;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour script = c as MonoBehaviour;
            if (script != null) PlayerLoop.Register(script);
            if (activeInHierarchy) PlayerLoop.Wake(this);
            return c;
        }

        /// <summary>Calls the named method on every script of the object, with the value when the method takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour) PlayerLoop.Call(c, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no active object carries gives an empty array here, even a tag never
            // defined, whereas Unity throws for an undefined tag.
            return PlayerLoop.Objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public Camera camera { get { return gameObject.camera; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Animation animation { get { return gameObject.animation; } }
        public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        /// <summary>Calls the named method after the given seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            // The due time counts host steps and ignores Time.timeScale, whereas Unity's Invoke
            // runs on scaled time.
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.realtimeSinceStartup + time));
            if (!PlayerLoop.invoking.Contains(this)) PlayerLoop.invoking.Add(this);
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.Key == methodName);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            // The local position is kept, so the world position moves with the new parent; Unity's
            // parent setter keeps the world position instead.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
