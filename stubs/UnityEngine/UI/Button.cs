// Stand-in for the Unity engine: not the engine, only what the game scripts call.
namespace UnityEngine.UI
{
    /// <summary>
    /// UI button; a disabled one can't be clicked.
    /// </summary>
    public class Button : MonoBehaviour
    {
    }
}
