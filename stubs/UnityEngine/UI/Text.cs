// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine.UI
{
    /// <summary>
    /// UI label; its text is kept, nothing is drawn.
    /// </summary>
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
