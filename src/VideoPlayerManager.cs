using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays the video the first time it is asked, and records in PlayerPrefs that it was viewed.
/// </summary>
public class VideoPlayerManager : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public static VideoPlayerManager instance;

    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// True when the video was viewed before; the first time, it plays it and gives false.
    /// </summary>
    public bool CheckIfViewedBefore()
    {
        if (PlayerPrefs.GetInt("videoViewed", 0) == 1)
        {
            return true;
        }
        videoPlayer.Play();
        PlayerPrefs.SetInt("videoViewed", 1);
        return false;
    }
}
