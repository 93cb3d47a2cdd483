using UnityEngine;

/// <summary>
/// On the offscreen camera: models are drawn there in their hit colours (OffscrColor), and a touch
/// is resolved by the colour under it.
/// </summary>
[RequireComponent(typeof(Camera))]
public class TouchMaterialRender : MonoBehaviour
{
    public RenderTexture RenderTexture { get; private set; }

    private Texture2D pixel_;

    public bool OffscreenEnable
    {
        get { return RenderTexture != null; }
        set
        {
            if (value == OffscreenEnable) return;
            var cam = GetComponent<Camera>();
            if (value)
            {
                RenderTexture = new RenderTexture(Screen.width, Screen.height, 24);
                pixel_ = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            }
            else
            {
                RenderTexture.Release();
                RenderTexture = null;
            }
            if (cam != null) cam.targetTexture = RenderTexture;
        }
    }

    Color readColor(float x, float y)
    {
        if (RenderTexture == null) return Color.clear;
        var prev = RenderTexture.active;
        RenderTexture.active = RenderTexture;
        pixel_.ReadPixels(new Rect(x, y, 1, 1), 0, 0);
        pixel_.Apply();
        RenderTexture.active = prev;
        return pixel_.GetPixel(0, 0);
    }

    /// <summary>
    /// The model whose hit colour is at screen point (x, y); false with the offscreen off or none hit.
    /// </summary>
    public bool HitCheck(float x, float y, out int type, out int no, out Color color)
    {
        type = 0;
        no = -1;
        color = readColor(x, y);
        if (!OffscreenEnable) return false;
        var colvec = new Vector3(Mathf.Round(color.r * 255), Mathf.Round(color.g * 255), Mathf.Round(color.b * 255));
        return ModelManager.Instance.HitCheck(colvec, ref type, ref no);
    }

    /// <summary>
    /// The colour at (x, y) as 0xRRGGBB.
    /// </summary>
    public int GetHitColor2(float x, float y)
    {
        Color32 c = readColor(x, y);
        return (c.r << 16) | (c.g << 8) | c.b;
    }
}
