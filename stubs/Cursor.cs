// Stand-in for Unity's Cursor.
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible { get; set; }
    }
}
