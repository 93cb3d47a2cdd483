/*
 * A flash with a playing flag; subclasses set it, and OnFinished clears it.
 */
using Msg;

public abstract class GalleryFlash : FlashEmulator
{
    public bool isPlaying { get; protected set; }

    public void OnFinished()
    {
        isPlaying = false;
    }
}
