// Stands in for the Unity engine: runs coroutines and resumes each when what it waits for has come.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        internal static List<Coroutine> all = new List<Coroutine>();

        // Runs at once to the first yield, as StartCoroutine does.
        internal static Coroutine Start(MonoBehaviour b, IEnumerator routine, string method)
        {
            if (routine == null || Object.IsNull(b)) return null;
            if (!b.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.owner = b;
            c.method = method;
            c.stack.Push(routine);
            all.Add(c);
            Advance(c);
            return c;
        }

        // A nested IEnumerator runs to its end before the outer one goes on.
        private static void Advance(Coroutine c)
        {
            c.wait = null;
            while (!c.done && c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more = false;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.stack.Clear();
                }
                if (c.done) return;
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    continue;
                }
                object y = top.Current;
                Coroutine inner = y as Coroutine;
                if (y is IEnumerator) c.stack.Push((IEnumerator)y);
                else if (inner == null || !inner.done)
                {
                    if (inner != null) inner.waiters.Add(c);
                    c.wait = y;
                    c.readyFrame = Engine.frame + 1;
                    if (y is WaitForSeconds) c.until = Engine.Now + ((WaitForSeconds)y).seconds - 1e-5;
                    return;
                }
            }
            c.done = true;
            all.Remove(c);
            foreach (Coroutine w in c.waiters) if (!w.done && ReferenceEquals(w.wait, c)) Advance(w);
        }

        internal static void Stop(MonoBehaviour b, string method)
        {
            foreach (Coroutine c in all.ToArray())
                if (ReferenceEquals(c.owner, b) && (method == null || c.method == method))
                {
                    c.done = true;
                    all.Remove(c);
                }
        }

        // phase 0: after Update, 1: after a fixed step, 2: end of frame
        internal static void Run(int phase)
        {
            foreach (Coroutine c in all.ToArray())
            {
                object w = c.wait;
                bool ready;
                if (w is WaitForFixedUpdate) ready = phase == 1;
                else if (w is WaitForEndOfFrame) ready = phase == 2;
                else if (w is Coroutine || phase != 0) ready = false;
                else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
                else ready = Engine.frame >= c.readyFrame && (!(w is WaitForSeconds) || Engine.Now >= c.until);
                if (ready && !c.done) Advance(c);
            }
        }
    }
}
