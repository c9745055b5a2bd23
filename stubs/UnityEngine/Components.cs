// Stand-in for the Unity engine's Animator, AudioSource, SpriteRenderer and ParticleSystem: they
// keep the state that the scripts set; nothing is animated, heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class ParticleSystem : Component
    {
    }
}
