// Stand-in for Unity's SerializeField: marks a private field that the scene holds and Instantiate copies.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
