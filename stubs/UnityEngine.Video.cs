// Stand-in for Unity's video player (UnityEngine.Video): it records that it was told to play;
// nothing is shown.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }
}
