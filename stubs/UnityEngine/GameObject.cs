// Stand-in for the game engine (UnityEngine): GameObject, the node of the scene graph that holds
// components, with activation and the Awake/OnEnable/OnDisable/OnDestroy messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool isActiveSelf = true;
        bool isAsset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components) AddComponent(type);
        }

        GameObject(string name, bool withTransform, bool asset = false)
        {
            this.name = name;
            if (withTransform) Attach(new Transform());
            isAsset = asset;
            if (!asset) EngineLoop.Register(this);
        }

        /// <summary>
        /// A loaded prefab: outside the scene (never active, never found), only to be instantiated.
        /// Its art is not written, so it is a blank placeholder with the name it was loaded by.
        /// </summary>
        internal static GameObject CreateAsset(string name) { return new GameObject(name, true, true); }

        public Transform transform { get { return components.Count > 0 ? components[0] as Transform : null; } }

        public GameObject gameObject { get { return this; } }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public bool activeSelf { get { return isActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !isActiveSelf || isAsset) return false;
                Transform parent = transform.parent;
                return (object)parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || isActiveSelf == value) return;
            if (value)
            {
                isActiveSelf = true;
                Activate();
            }
            else
            {
                bool wasActive = activeInHierarchy;
                if (wasActive) Deactivate();
                isActiveSelf = false;
            }
        }

        /// <summary>Runs Awake and OnEnable for every component of the subtree that is now active.</summary>
        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (!c.destroyed) c.OnBecameActive();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.isActiveSelf) child.gameObject.Activate();
        }

        /// <summary>Runs OnDisable for every component of the subtree that was active.</summary>
        internal void Deactivate()
        {
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.isActiveSelf) child.gameObject.Deactivate();
            foreach (Component c in components.ToArray())
                if (!c.destroyed) c.OnBecameInactive();
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            // A destroyed object throws InvalidOperationException here, where Unity throws
            // MissingReferenceException.
            if (destroyed) throw new InvalidOperationException("The object " + name + " has been destroyed.");
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) UseRectTransform();
                return transform;
            }
            if (Attribute.IsDefined(componentType, typeof(RequireComponent), true)) RequireComponents(componentType);
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy) component.OnBecameActive();
            return component;
        }

        void RequireComponents(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.m_Type0) == null) AddComponent(require.m_Type0);
        }

        /// <summary>Swaps the plain Transform for a RectTransform, keeping its place in the graph.</summary>
        internal void UseRectTransform()
        {
            Transform old = transform;
            var rect = new RectTransform();
            rect.CopyPlacementFrom(old);
            rect.owner = this;
            components[0] = rect;
            old.destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }

        public Component[] GetComponents(Type type)
        {
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents(type));
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(type, includeInactive, found);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            // Inactive objects are searched too here, while Unity's GetComponentInParent without
            // includeInactive returns only components on active objects.
            for (Transform t = transform; (object)t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if ((object)c != null) return c;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the named method on every MonoBehaviour of this object; no receiver is an error.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            // The message reaches the behaviours even while this object is inactive, unlike Unity,
            // which sends no message to an inactive object.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed)
                    received |= EngineLoop.SendMessage(mb, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a path of names from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string first = path.Split('/')[0];
            string rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
            foreach (GameObject go in EngineLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                // With no slash after the first name, the whole name is compared with its leading
                // slash kept, so "/Menu" gives path "Menu", rest null, and matches no object named
                // Menu, while Unity finds the root Menu.
                if (rest == null)
                {
                    if (go.name == name) return go;
                }
                else if ((object)go.transform.parent == null && go.name == first)
                {
                    Transform found = go.transform.Find(rest);
                    if ((object)found != null && found.gameObject.activeInHierarchy) return found.gameObject;
                }
            }
            return null;
        }

        internal static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag is accepted here and simply matches nothing, while Unity throws for a tag
            // that is not defined in the project.
            return EngineLoop.AllGameObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Deactivate();
            ReleaseTree();
            MarkTreeDestroyed();
            Transform parent = transform.parent;
            if ((object)parent != null) parent.children.Remove(transform);
        }

        /// <summary>OnDestroy for every component of the subtree, while its objects still stand.</summary>
        void ReleaseTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.ReleaseTree();
            foreach (Component c in components.ToArray()) c.Release();
        }

        void MarkTreeDestroyed()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.MarkTreeDestroyed();
            destroyed = true;
            EngineLoop.Unregister(this);
        }

        /// <summary>Copies a subtree: new objects and components, placements kept, nothing awake yet.</summary>
        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.isActiveSelf = source.isActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.hideFlags = source.hideFlags;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(component);
                map[c] = component;
            }
            copy.transform.CopyPlacementFrom(source.transform, false);
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Copies the fields the engine would serialize, pointing references inside the copied subtree at their copies.</summary>
        internal static void CopySerializedFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            if (source is GameObject || source is Transform) return;
            for (Type type = source.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field)) continue;
                    field.SetValue(target, CopyValue(field.FieldType, field.GetValue(source), map, 0));
                }
            }
        }

        static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(field.FieldType)) return false;
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true) || field.DeclaringType.Assembly == typeof(Object).Assembly;
        }

        static object CopyValue(Type type, object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy here, while Unity's serializer gives a field of
            // a serializable class a new instance.
            if (value == null || depth > 8) return value;
            if (value is Object obj) return map.TryGetValue(obj, out Object mapped) ? mapped : value;
            if (value is Events.UnityEventBase unityEvent) return unityEvent.CopyPersistentCalls(map);
            Type valueType = value.GetType();
            if (valueType.IsValueType || value is string) return value;
            if (value is Array array)
            {
                Type elementType = valueType.GetElementType();
                Array copy = Array.CreateInstance(elementType, array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(elementType, array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elementType = valueType.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(valueType);
                foreach (object item in (IList)value) copy.Add(CopyValue(elementType, item, map, depth + 1));
                return copy;
            }
            if (valueType.IsDefined(typeof(SerializableAttribute), false) && valueType.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(valueType);
                foreach (FieldInfo field in valueType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (IsSerialized(field)) field.SetValue(copy, CopyValue(field.FieldType, field.GetValue(value), map, depth + 1));
                return copy;
            }
            // A class that Unity would not serialize, or a serializable one without a
            // parameterless constructor, ends up with the same instance in source and copy here,
            // while Unity's copy does not take that value from the source.
            return value;
        }
    }
}
