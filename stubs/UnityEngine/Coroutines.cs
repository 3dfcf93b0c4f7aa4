// Stand-in for the Unity engine: coroutines and what they can wait for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate
    {
    }

    // A running iterator owned by the behaviour that started it. Host.Step resumes them in start order.
    public sealed class Coroutine
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private bool over;          // ended, failed or stopped
        private bool completed;     // ran to its end
        private int readyFrame;     // earliest step it may resume in
        private float readyTime;    // earliest Time.time it may resume at (WaitForSeconds)
        private Coroutine awaited;  // the coroutine it waits for
        private List<Coroutine> waiters;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs it to its first yield at once. An iterator that was stopped earlier goes on where it stopped.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            GameObject go = owner.gameObject;
            if (go == null || go.dropped || !go.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + (go == null ? "" : go.name) + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            running.Add(co);
            co.Run();
            return co;
        }

        // Stops the owner's coroutines running that iterator, or all of them when routine is null.
        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in running)
            {
                if (co.owner == owner && (routine == null || co.routine == routine)) co.over = true;
            }
        }

        // Stops the coroutines whose owner's object has left the hierarchy.
        internal static void StopInactive()
        {
            foreach (Coroutine co in running)
            {
                if (!co.owner.gameObject.activeInHierarchy) co.over = true;
            }
        }

        internal static void StopAll()
        {
            foreach (Coroutine co in running) co.over = true;
            running.Clear();
        }

        // Resumes the coroutines that are due, in start order; ones started meanwhile wait for the next step.
        internal static void ResumeDue()
        {
            int count = running.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine co = running[i];
                if (!co.over && co.awaited == null && Host.Frame >= co.readyFrame && Time.time >= co.readyTime) co.Run();
            }
            running.RemoveAll(co => co.over);
        }

        private void Run()
        {
            while (true)
            {
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    over = true;
                    Host.Report(e, "coroutine of " + owner.GetType().Name + " on '" + owner.name + "'");
                    return;
                }
                if (over) return; // stopped by its own step
                if (!more)
                {
                    over = true;
                    completed = true;
                    if (waiters != null)
                    {
                        foreach (Coroutine waiter in waiters)
                        {
                            if (!waiter.over && waiter.awaited == this)
                            {
                                waiter.awaited = null;
                                waiter.Run();
                            }
                        }
                    }
                    return;
                }

                object instruction = routine.Current;
                readyFrame = Host.Frame + 1;
                readyTime = float.NegativeInfinity;
                Coroutine child = null;
                if (instruction is WaitForSeconds wait) readyTime = Time.time + wait.seconds;
                else if (instruction is Coroutine co) child = co;
                else if (instruction is IEnumerator nested) child = Start(owner, nested);
                if (child == null) return; // null, WaitForFixedUpdate or anything else: the next step
                if (child.completed) continue;
                awaited = child;
                if (child.waiters == null) child.waiters = new List<Coroutine>();
                child.waiters.Add(this);
                return;
            }
        }
    }
}
