// Stand-in for the Unity engine: not the engine, only what the game scripts call.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine; yielded by another coroutine, it resumes that one once it has ended.
    /// </summary>
    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal bool done;
        internal object waitFor;
        internal int frame;
        internal float resumeTime;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }
}
