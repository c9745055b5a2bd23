// Stand-in for the Unity engine's VideoPlayer: no picture; it plays from the start of the scene and
// raises loopPointReached when its played time reaches the clip length that the host sets.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public double length { get; set; }
        public double time { get; private set; }

        void Update()
        {
            if (time < length && (time += Time.deltaTime) >= length)
            {
                loopPointReached?.Invoke(this);
            }
        }
    }
}
