// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Component that can be switched off; the frame loop skips disabled ones.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
