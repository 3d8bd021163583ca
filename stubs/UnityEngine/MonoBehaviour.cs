// Stand-in for UnityEngine.MonoBehaviour: coroutines, InvokeRepeating/CancelInvoke, print; yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMessage(GetType(), methodName, value);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(Engine.Call(this, m, value == null ? null : new[] { value }) as IEnumerator, methodName);
        }

        private Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            StopWhere(c => c.methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            StopWhere(c => c.root == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            StopWhere(c => c == routine);
        }

        public void StopAllCoroutines()
        {
            StopWhere(c => true);
        }

        private void StopWhere(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.owner == this && match(c))
                {
                    c.done = true;
                }
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, methodName = methodName, due = Engine.now + time, repeatRate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal bool endOfFrame;
        internal double resumeAt;
        internal Coroutine waitingFor;
        internal int stepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            root = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready { get { return !done && !endOfFrame && Engine.now + 1e-6 >= resumeAt && (waitingFor == null || waitingFor.done); } }

        internal void Step()
        {
            stepFrame = Time.frameCount;
            waitingFor = null;
            while (stack.Count > 0 && !done)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Engine.Report(ex);
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object current = e.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    resumeAt = Engine.now + wait.seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    endOfFrame = true;
                }
                else if (current is Coroutine other)
                {
                    waitingFor = other;
                }
                return;
            }
            done = true;
            foreach (Coroutine waiter in Engine.coroutines.ToArray())
            {
                if (waiter.waitingFor == this && !waiter.done && !waiter.endOfFrame)
                {
                    waiter.Step();
                }
            }
        }
    }
}
