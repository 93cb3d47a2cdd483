/*
 * Sets the RectTransform's width on the horizontal axis and keeps its current anchors.
 */
using UnityEngine;

public class RectTransformWidthSetter : MonoBehaviour
{
    public RectTransform RectTransform;

    public void SetWdtdh(float size)
    {
        RectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size);
    }
}
