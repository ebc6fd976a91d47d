// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, Routine }
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal Coroutine waiter, nested;
        internal bool done;
        internal Wait wait;
        internal int frame;
        internal double until;
    }

    public static partial class Engine
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool endOfFrame;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            return Begin(new Coroutine { owner = owner, routine = routine, method = method });
        }
        static Coroutine Begin(Coroutine c)
        {
            c.owner.routines.Add(c);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            if (c.done) return;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (c.done) return;
            if (!more)
            {
                Finish(c);
                return;
            }
            c.frame = frameCount;
            switch (c.routine.Current)
            {
                case WaitForSeconds w:
                    c.wait = Coroutine.Wait.Seconds;
                    c.until = time + w.seconds;
                    break;
                case WaitForEndOfFrame _:
                    c.wait = Coroutine.Wait.EndOfFrame;
                    if (endOfFrame) c.frame++;
                    break;
                case Coroutine other when !other.done:
                    c.wait = Coroutine.Wait.Routine;
                    // Each coroutine keeps one waiter, so a second coroutine yielding the same
                    // running one replaces the first, which then never resumes; Unity reports this
                    // as an error instead.
                    other.waiter = c;
                    break;
                case IEnumerator e:
                    c.wait = Coroutine.Wait.Routine;
                    Begin(c.nested = new Coroutine { owner = c.owner, routine = e, waiter = c });
                    break;
                default:
                    c.wait = Coroutine.Wait.Frame;
                    break;
            }
        }
        static void Finish(Coroutine c)
        {
            Remove(c);
            if (c.waiter is { done: false, wait: Coroutine.Wait.Routine } w)
            {
                w.nested = null;
                Step(w);
            }
        }
        static void Remove(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            c.owner.routines.Remove(c);
        }
        internal static void Stop(Coroutine c)
        {
            if (c.done) return;
            Remove(c);
            if (c.nested is not null) Stop(c.nested);
        }
        static void RunCoroutines(bool atEndOfFrame)
        {
            endOfFrame = atEndOfFrame;
            foreach (var c in coroutines.ToArray())
            {
                bool ready = atEndOfFrame
                    ? c.wait == Coroutine.Wait.EndOfFrame && c.frame <= frameCount
                    : c.frame < frameCount && (c.wait == Coroutine.Wait.Frame || c.wait == Coroutine.Wait.Seconds && time >= c.until - 1e-6);
                if (ready) Step(c);
            }
            endOfFrame = false;
        }
    }
}
