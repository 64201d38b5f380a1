// Stands in for the Unity engine: a running coroutine, yieldable to wait for its end.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal List<Coroutine> waiters = new List<Coroutine>();
        internal object wait;
        internal int readyFrame;
        internal double until;
        internal bool done;

        internal Coroutine() { }
    }
}
