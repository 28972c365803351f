// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes once that much game time has passed.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
