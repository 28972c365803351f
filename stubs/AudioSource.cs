// Stand-in for Unity's AudioSource: this host's speaker prints one line for each sound played.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine($"[Sound] {name} plays {clip?.name}");
        }

        public void PlayOneShot(AudioClip oneShotClip, float volumeScale)
        {
            Console.WriteLine($"[Sound] {name} plays {oneShotClip?.name}");
        }
    }
}
