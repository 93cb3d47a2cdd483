using UnityEngine;

/// <summary>
/// One pooled character quad of TextManager.
/// </summary>
public class TextInfo : MonoBehaviour
{
    public MeshRenderer MeshRenderer;
    public MeshFilter MeshFilter;

    /// <summary>
    /// Drawn in the current frame; quads left false are hidden at the end of the frame.
    /// </summary>
    public bool IsFrameDraw = false;
}
