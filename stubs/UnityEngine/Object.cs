// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Base of everything in the scene that has a name.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a GameObject with copies of its components and their field values.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).Copy();
        }
    }
}
