// Stand-in for the Unity engine: not the engine, only what the game scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scene object holding a Transform and components; activating it sends their messages.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = (Transform)AddComponent(typeof(Transform));
            EngineLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public Transform transform { get; private set; }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;

            activeSelf = value;
            foreach (var component in components.ToArray())
            {
                if (value)
                    EngineLoop.Activate(component);
                else
                    EngineLoop.Deactivate(component);
            }
        }

        private Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
                EngineLoop.Activate(component);
            return component;
        }

        internal GameObject Copy()
        {
            // Only this object's own components are copied and the copy gets no children, while
            // Unity's Instantiate clones the whole hierarchy.
            var copy = new GameObject(name + "(Clone)");
            copy.activeSelf = false;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;

            // Index 0 is the Transform on both, so the other components line up by index.
            for (int i = 1; i < components.Count; i++)
                copy.AddComponent(components[i].GetType());

            for (int i = 1; i < components.Count; i++)
            {
                for (var type = components[i].GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Every instance field, private ones included, is copied by reference, so a
                    // list is shared with the original; Unity copies only serialized fields and
                    // gives the clone its own lists.
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                         BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // References to the original or its own components point at the copy's.
                        var value = field.GetValue(components[i]);
                        var component = value as Component;
                        if (value == this)
                            value = copy;
                        else if (component != null && component.gameObject == this)
                            value = copy.components[components.IndexOf(component)];
                        field.SetValue(copy.components[i], value);
                    }
                }
            }

            copy.SetActive(activeSelf);
            return copy;
        }
    }
}
