// Stand-in for the Unity engine: not the engine, only what the game scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys released in this frame, as EngineLoop.ReleaseKey set them.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> releasedKeys = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return releasedKeys.Contains(key);
        }
    }
}
