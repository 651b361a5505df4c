// A plain stand-in for the Unity engine (no rendering, no physics simulation): scene objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, asset;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // In the scene (not a prefab asset), not destroyed, and active.
        internal bool Live
        {
            get
            {
                Transform root = transform;
                while (root.parent != null)
                    root = root.parent;
                return !destroyed && !root.gameObject.asset && activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            bool was = Live;
            active = value;
            Shift(was);
        }

        internal void Shift(bool was)
        {
            if (was && !Live)
                Deactivate();
            else if (!was && Live)
                Activate();
        }

        internal void Activate()
        {
            foreach (Component c in components.ToArray())
                c.Wake();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && b.on && c.awoken)
                    Engine.Call(c, "OnDisable");
            Engine.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, this));
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Deactivate();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Engine.FillDefaults(c, 0);
            components.Add(c);
            if (Live)
                c.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!active)
                return default(T);
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName) { Send(methodName, null, false); }

        public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

        void Send(string methodName, object value, bool withArg)
        {
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName, value, withArg);
        }

        /// <summary>
        /// Only an exact name match is tried here; Unity's GameObject.Find also accepts a path with
        /// slashes through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (g.name == name && g.Live)
                    return g;
            return null;
        }
    }
}
