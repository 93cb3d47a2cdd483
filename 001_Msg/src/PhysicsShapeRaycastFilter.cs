using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class PhysicsShapeRaycastFilter : MonoBehaviourEx, ICanvasRaycastFilter
{
    public Image Image;

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        var rectTransform = transform as RectTransform;
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out var localPoint))
        {
            // Points that cannot be mapped onto the rect's plane are rejected.
            return false;
        }

        var rect = rectTransform.rect;
        var pivot = rectTransform.pivot;
        var sprite = Image.sprite;

        // Moves from rect-local space to sprite units with the origin at the centre; a point at
        // the right edge of a centre-pivot rect gives 0.5 * sprite width / pixelsPerUnit.
        var rx = (localPoint.x / rect.width + pivot.x - 0.5f) * sprite.rect.width / sprite.pixelsPerUnit;
        var ry = (localPoint.y / rect.height + pivot.y - 0.5f) * sprite.rect.height / sprite.pixelsPerUnit;
        var rp = new Vector2(rx, ry);

        // A sprite with no physics shape has no paths and so never accepts a hit.
        var pathCount = sprite.GetPhysicsShapeCount();

        for (int i = 0; i < pathCount; i++)
        {
            // The buffer is reused between calls to avoid allocating on each raycast.
            sprite.GetPhysicsShape(i, _verts);
            if (IsInPolygon(_verts, rp))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A shared buffer, so the filter is meant for single-threaded use on the main thread.
    /// </summary>
    readonly List<Vector2> _verts = new();

    /// <summary>
    /// Even-odd ray casting: a ray to the right of p is counted on each crossing, and an odd count
    /// means inside.
    /// </summary>
    static bool IsInPolygon(List<Vector2> polygon, Vector2 p)
    {
        var length = polygon.Count;
        var inside = false;
        for (var i = 0; i < length; ++i)
        {
            // next is last for last vertex
            var next = (i + 1 >= length) ? 0 : i + 1;

            var a = polygon[i] - p;
            var b = polygon[next] - p;

            // reorder if needed to make a the "lower" point
            if (a.y > b.y)
            {
                var temp = a;
                a = b;
                b = temp;
            }

            // the edge either has to start below and end above
            // the horizontal or the other way round
            if ((a.y <= 0) && (0 < b.y))
            {
                // this is going to be the x coordinate of the
                // intersection between the edge and the horizontal
                //   CrossProduct(a, b) > 0 -->   X.x is to the right of p
                //   CrossProduct(a, b) = 0 -->   X.x is exactly on p
                //   CrossProduct(a, b) < 0 -->   X.x is to the left  of p
                if (CrossProduct(a, b) > 0)
                {
                    inside = !inside;
                }
            }
        }

        return inside;
    }

    /// <summary>
    /// Sign gives which side of edge a b the origin lies on, since both are relative to p.
    /// </summary>
    static float CrossProduct(Vector2 u, Vector2 v)
    {
        return (u.x * v.y) - (u.y * v.x);
    }
}
