// Stand-in for Unity's MonoBehaviour: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.Coroutines.RemoveAll(coroutine => coroutine.Owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Host.Invokes.Add(new Host.Invocation(this, methodName, Host.Now + time));
        }
    }
}
