// Stand-in for the Unity engine: objects, components and transforms, as the game's scripts use them.
// Written from the scripts' calls and Unity's documented behaviour; it renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Has no == overload, so a destroyed object never equals null here, unlike Unity, where it
    /// does.
    /// </summary>
    public class Object
    {
        [NonSerialized] string nombre;
        public virtual string name { get { return nombre; } set { nombre = value; } }

        /// <summary>
        /// Gives the bare name; Unity appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.name = source.name + "(Clone)";
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var nuevo = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(nuevo);
                map[c] = nuevo;
            }
            copy.transform.parent = parent;
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Copies every field not marked NonSerialized, private ones included, and
                    // shares lists and other reference objects with the source; Unity's
                    // Instantiate copies only serializable fields and gives the clone its own
                    // lists.
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        public static void Destroy(Object obj)
        {
            // A component passed here fails the cast and throws, whereas Unity's Destroy removes
            // just that component.
            Engine.destroying.Add((GameObject)obj);
        }

        /// <summary>
        /// Unity accepts a component and keeps its whole object; this stub's cast throws for one.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool kept;
        [NonSerialized] internal bool live;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            live = true;
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy) found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
    }

    public class Transform : Component
    {
        [NonSerialized] Transform padre;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        Vector3 lugar;
        /// <summary>
        /// Setting it turns only this transform; children keep their rotation and position, whereas
        /// in Unity they turn with their parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return padre; }
            set
            {
                if (padre != null) padre.children.Remove(this);
                padre = value;
                if (padre != null) padre.children.Add(this);
            }
        }

        /// <summary>World position; children move with their parent, keeping their offset.</summary>
        public Vector3 position
        {
            get { return lugar; }
            set
            {
                Vector3 delta = value - lugar;
                lugar = value;
                foreach (Transform child in children) child.position += delta;
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }
}
