/*
 * Starts the assigned player on a movie file under the streaming assets path when any key is
 * pressed and nothing is playing.
 */
using UnityEngine;

public class AppVideoPlayerDemo : MonoBehaviour
{
    public AppVideoPlayer VideoPlayer;
    public void OnPlayButtonClick() {
        VideoPlayer.StartPlay(Application.streamingAssetsPath + "/movie.mp4");
    }

    public void Update() {
        if (Input.anyKeyDown) {
            if (!VideoPlayer.IsPlaying) {
                OnPlayButtonClick();
            }
        }
    }
}
