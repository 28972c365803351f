// Stand-in for Unity's Animator: a trigger prints one line naming the animation it starts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private static readonly Dictionary<int, string> ParameterNames = new Dictionary<int, string>();

        public static int StringToHash(string parameterName)
        {
            int hash = parameterName.GetHashCode();
            ParameterNames[hash] = parameterName;
            return hash;
        }

        public void SetTrigger(int id)
        {
            Console.WriteLine($"[Animation] {name} triggers {ParameterNames[id]}");
        }
    }
}
