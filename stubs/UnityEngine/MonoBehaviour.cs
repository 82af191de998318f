// Stand-in for the Unity engine: not the engine, only what the game scripts call.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Script base class; its messages are sent by name by the frame loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(routine);
        }

        /// <summary>
        /// Stops only the coroutine running this same enumerator object.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.StopCoroutine(routine);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add((this, methodName, Time.time + time));
        }
    }
}
