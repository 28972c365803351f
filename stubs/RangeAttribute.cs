// Stand-in for Unity's RangeAttribute.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Drops min and max; Unity keeps them.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
