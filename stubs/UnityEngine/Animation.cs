// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Animation component; nothing is animated, there is no renderer.
    /// </summary>
    public class Animation : Behaviour
    {
        public void Play()
        {
        }
    }
}
