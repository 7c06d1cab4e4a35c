// Part of the engine stand-in: stands in for Unity's coroutines, yield instructions and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine: a stack of routines (a yielded IEnumerator runs nested) and what it
    /// waits for.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _waitFor;
        internal float _resumeTime;
        internal int _yieldFrame;
        internal bool _done;

        /// <summary>
        /// Runs to the next yield, or to the end.
        /// </summary>
        internal void Step()
        {
            while (!_done)
            {
                IEnumerator top = _stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    _done = true;
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    if (_stack.Count == 0)
                    {
                        _done = true;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    _stack.Push((IEnumerator)current);
                    continue;
                }
                _waitFor = current;
                _yieldFrame = Time.frameCount;
                if (current is WaitForSeconds)
                {
                    _resumeTime = Time.time + ((WaitForSeconds)current)._seconds;
                }
                return;
            }
        }

        internal bool Ready()
        {
            if (Time.frameCount <= _yieldFrame)
            {
                return false;
            }
            object w = _waitFor;
            if (w is WaitForSeconds)
            {
                return Time.time >= _resumeTime - 0.0001f;
            }
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w)._done;
            }
            return true;
        }
    }

    /// <summary>
    /// The coroutines and the timed invokes the frame loop resumes.
    /// </summary>
    internal static class Scheduler
    {
        class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
            public bool Cancelled;
        }

        static List<Coroutine> _coroutines = new List<Coroutine>();
        static List<InvokeEntry> _invokes = new List<InvokeEntry>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c._owner = owner;
            c._stack.Push(routine);
            c.Step();
            if (!c._done)
            {
                _coroutines.Add(c);
            }
            return c;
        }

        public static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines)
            {
                if (c._owner == (object)owner)
                {
                    c._done = true;
                }
            }
        }

        public static void StopAll(MonoBehaviour owner)
        {
            StopCoroutines(owner);
            CancelInvoke(owner, null);
        }

        /// <summary>
        /// endOfFrame picks the coroutines waiting for WaitForEndOfFrame, else the others.
        /// </summary>
        public static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (c._done || (c._waitFor is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                if (c._owner._destroyed || !c._owner.gameObject.activeInHierarchy)
                {
                    c._done = true;
                    continue;
                }
                if (endOfFrame || c.Ready())
                {
                    c.Step();
                    ResumeWaiters(c);
                }
            }
            _coroutines.RemoveAll(c => c._done);
        }

        /// <summary>
        /// A coroutine waiting for one that just ended goes on in the same frame.
        /// </summary>
        static void ResumeWaiters(Coroutine ended)
        {
            if (!ended._done)
            {
                return;
            }
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (!c._done && c._waitFor == (object)ended && !c._owner._destroyed && c._owner.gameObject.activeInHierarchy)
                {
                    c.Step();
                    ResumeWaiters(c);
                }
            }
        }

        public static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            InvokeEntry e = new InvokeEntry();
            e.Owner = owner;
            e.Method = method;
            e.Due = Time.time + delay;
            e.Repeat = repeat;
            _invokes.Add(e);
        }

        public static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in _invokes)
            {
                if (e.Owner == (object)owner && (method == null || e.Method == method))
                {
                    e.Cancelled = true;
                }
            }
            _invokes.RemoveAll(e => e.Cancelled);
        }

        public static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in _invokes)
            {
                if (!e.Cancelled && e.Owner == (object)owner && e.Method == method)
                {
                    return true;
                }
            }
            return false;
        }

        public static void RunInvokes()
        {
            foreach (InvokeEntry e in _invokes.ToArray())
            {
                if (e.Cancelled || Time.time < e.Due - 0.0001f)
                {
                    continue;
                }
                if (e.Owner._destroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                if (e.Repeat > 0f)
                {
                    e.Due += e.Repeat;
                }
                else
                {
                    e.Cancelled = true;
                }
                MethodInfo method = FindMethod(e.Owner.GetType(), e.Method);
                if (method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    e.Cancelled = true;
                    continue;
                }
                Lifecycle.Call(e.Owner, method, null);
            }
            _invokes.RemoveAll(e => e.Cancelled);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        public static void Clear()
        {
            _coroutines.Clear();
            _invokes.Clear();
        }
    }
}
