// Stand-in for Unity's RequireComponent: the host's scene adds the required component itself.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
