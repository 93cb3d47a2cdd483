/*
 * Places the RectTransform at a point given in native coordinates, converted to a UI anchored
 * position.
 */
using UnityEngine;

public class PositionAdjuster : MonoBehaviour
{
    public RectTransform RectTransform;

    public void SetPosition(float x, float y)
    {
        var pos = new Vector2(x, y).NativeToUiPosition();
        RectTransform.SetAnchoredPosition(pos.x, pos.y);
    }
}
