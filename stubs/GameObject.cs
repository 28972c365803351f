// Stand-in for Unity's GameObject: name, tag, layer, active state, its Transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool IsPrefab;
        private bool _activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Host.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            _activeSelf = value;
        }

        public bool CompareTag(string otherTag)
        {
            return tag == otherTag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return Components.OfType<T>()
                .Concat(transform.Children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>()))
                .ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                T component = current.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default;
        }
    }
}
