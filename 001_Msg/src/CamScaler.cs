using UnityEngine;

/// <summary>
/// Fits the 1920x1080 UI to the screen: the short side keeps its reference size and the other
/// grows with the aspect. ResetAspect recomputes CurrentScreenInfo from Screen.
/// </summary>
public class CamScaler : MonoSingleton<CamScaler>
{
    public class ScreenInfo
    {
        public float UiFullWidth = ReferenceWidth;
        public float UiFullHeight = ReferenceHeight;
    }

    public const float ReferenceWidth = 1920f;
    public const float ReferenceHeight = 1080f;

    public static ScreenInfo CurrentScreenInfo = new ScreenInfo();

    public void ResetAspect()
    {
        var info = new ScreenInfo();
        if (Screen.width > 0 && Screen.height > 0)
        {
            var aspect = (float)Screen.width / Screen.height;
            if (aspect >= ReferenceWidth / ReferenceHeight)
                info.UiFullWidth = ReferenceHeight * aspect;
            else
                info.UiFullHeight = ReferenceWidth / aspect;
        }
        CurrentScreenInfo = info;
    }
}
