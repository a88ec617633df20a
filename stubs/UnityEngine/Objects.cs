// Stand-in for the Unity engine's object model (UnityEngine): game objects, components, behaviours and
// transforms, as the scripts use them. It draws nothing; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Removal happens at once here: components and children leave the scene within this call,
        /// whereas Unity delays destruction until after the current frame's Update loop. An Object
        /// that is neither a Component nor a GameObject is left untouched.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component) component.Remove();
            else if (obj is GameObject gameObject) gameObject.Remove();
        }

        /// <summary>A copy of the object with its components' field values and its children, named "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Engine.Toggle(copy, true);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public int layer;
        public string tag = "Untagged";
        public Transform transform { get; }

        /// <summary>The host's part: a UI component or RectTransform among the types gives a RectTransform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = types.Any(t => t == typeof(RectTransform) || t.Namespace == "UnityEngine.UI") ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (var type in types)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        internal GameObject(GameObject original)
        {
            name = original.name;
            tag = original.tag;
            layer = original.layer;
            active = original.active;
            Engine.scene.Add(this);
            foreach (var component in original.components) Attach(component.Clone());
            transform = (Transform)components[0];
            foreach (var child in original.transform.children) new GameObject(child.gameObject).transform.parent = transform;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Toggle(this, !was);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is Behaviour behaviour && activeInHierarchy) Engine.Call(behaviour, "OnEnable");
            return component;
        }

        /// <summary>Calls the named method on every script of this object, as the engine sends its own messages.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        internal void Remove()
        {
            destroyed = true;
            Engine.scene.Remove(this);
            foreach (var component in components.ToList()) component.Remove();
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();

        internal void Remove()
        {
            destroyed = true;
            gameObject.components.Remove(this);
            Engine.StopAll(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            return copy;
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        public void StopCoroutine(string methodName) => Engine.StopRoutine(this, methodName);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// This rotation is a plain field that no parent affects, while Unity's rotation is the
        /// world rotation worked out from the hierarchy.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // World position here is the parent's position plus localPosition, ignoring the
            // parent's rotation and scale, which Unity applies along the parent chain.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent
        {
            get => parentTransform;
            // Setting the parent keeps localPosition, so the world position moves with the new
            // parent; Unity's parent setter keeps the world position instead.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        internal override Component Clone()
        {
            var copy = (Transform)base.Clone();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }
}
