// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Camera; nothing renders, so no camera is ever current.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera current;
    }
}
