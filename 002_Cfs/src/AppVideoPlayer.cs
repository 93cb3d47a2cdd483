/*
 * Plays a video from a URL into a RawImage through a render texture, adding the VideoPlayer
 * component on first use and matching its playback speed to the game's time scale every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
public class AppVideoPlayer : MonoBehaviour
{
    public Material SwitchVideoPlayerMaterial;
    public RawImage TargetImage;
    public Texture2D SampleTex;
    string movieUrl_;
    VideoPlayer videoPlayer_;
    RenderTexture renderTexture_;
    public void StartPlay(string url)
    {
        movieUrl_ = url;
        play();
    }
    void play()
    {
        if (videoPlayer_ == null)
        {
            videoPlayer_ = gameObject.AddComponent<VideoPlayer>();
        }

        videoPlayer_.url = movieUrl_;
        videoPlayer_.renderMode = VideoRenderMode.RenderTexture;
        // Each play call creates a new 1280x720 render texture with no depth buffer.
        renderTexture_ = new RenderTexture(1280, 720, 0);
        videoPlayer_.targetTexture = renderTexture_;
        TargetImage.texture = renderTexture_;
        // With no material, the image draws with the default UI material.
        TargetImage.material = null;
        videoPlayer_.Play();
    }
    public void Stop()
    {
        if (videoPlayer_ == null)
        {
            videoPlayer_ = gameObject.AddComponent<VideoPlayer>();
        }
        videoPlayer_.Stop();
    }
    public bool IsPlaying
    {
        get
        {
            if (videoPlayer_ == null)
            {
                return false;
            }

            return videoPlayer_.isPlaying;
        }
    }
    void LateUpdate()
    {
        // 根据游戏时间缩放调整播放速度
        if (videoPlayer_ != null && (Time.timeScale != 1f || videoPlayer_.playbackSpeed != 1f))
        {
            // When the time scale goes from 0.5 back to 1, the speed is still 0.5, so it is set to
            // 1 once and the check then stays false.
            videoPlayer_.playbackSpeed = Time.timeScale;
        }
    }
}
