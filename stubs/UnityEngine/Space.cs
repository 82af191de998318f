// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Space a translation is given in; only world space is used.
    /// </summary>
    public enum Space
    {
        World
    }
}
