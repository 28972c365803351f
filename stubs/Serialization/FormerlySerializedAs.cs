// Stand-in for Unity's FormerlySerializedAs.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAs : Attribute
    {
        /// <summary>
        /// Drops oldName; Unity keeps it.
        /// </summary>
        public FormerlySerializedAs(string oldName)
        {
        }
    }
}
