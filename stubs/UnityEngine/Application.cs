// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Records the level asked for; no scenes exist to load.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }
}
