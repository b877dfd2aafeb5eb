// A plain stand-in for the Unity engine: the objects, components and transforms that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject, or the GameObject of a component, with its children and components.
        /// The copy is active in the loaded scene and the copy of what was passed is returned.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Copy(null);
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject)
            {
                return copy as T;
            }
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }

        // Takes effect at the end of the frame, children too.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    /// <summary>
    /// An inactive object is out of play: not found, not updated, not collided. Prefabs are kept so.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        private bool activeSelf = true;

        // As in Unity, a RectTransform among the types replaces the Transform, as UI objects have.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Add(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in types.Where(t => t != typeof(RectTransform)))
            {
                Add(type);
            }
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        private Component Add(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.SetParent(parent);
            Engine.objects.Add(copy);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// Positions are world positions; a parent's move does not carry its children.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        // Moves in local space.
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Counted in scaled time.
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }

        // The first step runs at once, the next ones in the coroutine part of later frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine, frame = Engine.frame };
            if (coroutine.Step())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;

        internal bool Step()
        {
            try
            {
                // A WWW is waited for here, so the step after it sees the answer.
                (routine.Current as WWW)?.Wait();
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
        }
    }
}
