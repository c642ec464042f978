// Stand-in for the Unity engine (not Unity's code): scripts, their messages, coroutines, Invoke and
// the frame clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        internal List<Routine> routines = new List<Routine>();
        List<(string method, float at)> invokes = new List<(string method, float at)>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Runs to the first yield at once; resumes after null, WaitForSeconds or WWW.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { it = routine };
            routines.Add(r);
            Step(r);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.time + time));
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        /// <summary>
        /// Calls the message by name if the script has it, private or not.
        /// </summary>
        internal void Send(string message)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal void Resume()
        {
            foreach (var call in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(call);
                Send(call.method);
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.ready())
                    Step(r);
        }

        void Step(Routine r)
        {
            if (!r.it.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            if (r.it.Current is WaitForSeconds wait)
            {
                float at = Time.time + wait.seconds;
                r.ready = () => Time.time >= at;
            }
            else
            {
                // null or WWW: the next frame (reading WWW.error waits for its answer).
                float at = Time.time;
                r.ready = () => Time.time > at;
            }
        }

        internal override Component Copy(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Copy(owner);
            copy.awoken = copy.started = false;
            copy.routines = new List<Routine>();
            copy.invokes = new List<(string method, float at)>();
            return copy;
        }

        internal class Routine
        {
            internal IEnumerator it;
            internal Func<bool> ready;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Follows the frames that the host steps; nothing waits in real time.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
