// Stand-in for Unity's GameObject: a named, tagged object in the current scene with a Transform and
// a list of components. It has no children: the scripts never use a hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.Add(this);
        }

        public Transform transform
        {
            get
            {
                CheckAlive();
                return ownTransform;
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Wake(this);
            return component;
        }

        void Attach(Component component)
        {
            // Each component takes the object's name once, on attach, so renaming the object later
            // does not rename its components. In Unity a component's name is always its
            // GameObject's name.
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            Engine.Register(component);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.Objects)
            {
                if (obj.active && obj.name == name)
                {
                    return obj;
                }
            }
            return null;
        }

        // A copy as Instantiate makes it: name + "(Clone)", tag, active state, transform and a copy of
        // every component with its fields. The caller wakes it once it is placed.
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.active = active;
            copy.ownTransform.position = ownTransform.position;
            copy.ownTransform.rotation = ownTransform.rotation;
            copy.ownTransform.localScale = ownTransform.localScale;
            foreach (Component component in components)
            {
                if (component != ownTransform)
                {
                    copy.Attach(component.Copy());
                }
            }
            return copy;
        }
    }
}
