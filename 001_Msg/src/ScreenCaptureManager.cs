/// <summary>
/// Screen capture kinds requested from CameraPostEffect (ScreenCaptureRequest.CaptureType).
/// </summary>
public class ScreenCaptureManager
{
    public static class CAPTURE_TYPE
    {
        /// <summary>
        /// The reduced capture of the 3D view that SpriteManager also requests for render targets.
        /// </summary>
        public const int REDUCTION = 1;
    }
}
