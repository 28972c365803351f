// Stand-in for Unity's Time: the delta time of the frame the host steps.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
