// Stand-in for Unity's ParticleSystem: this host's picture prints one line when it plays.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine($"[Particles] {name} plays");
        }
    }
}
