// Stand-in for Unity's UnityEngine.Object: a name, Destroy at the frame's end, Instantiate as a deep
// copy, and Unity's null comparison (a destroyed object equals null and is false).
namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        internal readonly int InstanceId = ++_nextId;
        internal bool IsDestroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.ScheduleDestroy(obj, t);
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Host.Copy(original);
        }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject copy = Host.Copy(original);
            copy.transform.SetParent(parent, worldPositionStays);
            return copy;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.IsDestroyed;
            bool bIsNull = b is null || b.IsDestroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return InstanceId;
        }

        public override string ToString()
        {
            // Gives the bare name, while Unity's ToString adds the type in parentheses after the
            // name.
            return name;
        }
    }
}
