// Stand-in for the Unity engine: not the engine, only what the game scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Components of type T on this object first, then on its children, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            AddInChildren(transform, found);
            return found.ToArray();
        }

        private static void AddInChildren<T>(Transform parent, List<T> found) where T : Component
        {
            found.AddRange(parent.gameObject.components.OfType<T>());
            foreach (var child in parent.children)
                AddInChildren(child, found);
        }
    }
}
