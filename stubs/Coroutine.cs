// Stand-in for Unity's Coroutine: a running IEnumerator with its nested ones, resumed by the frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Routines = new Stack<IEnumerator>();
        internal long ResumeFrame;
        internal double ResumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routines.Push(routine);
        }
    }
}
