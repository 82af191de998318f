// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Keys the game scripts read.
    /// </summary>
    public enum KeyCode
    {
        Escape
    }
}
