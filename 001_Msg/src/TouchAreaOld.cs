using UnityEngine;

/// <summary>
/// Older drag and pinch reader on the pointer: Pushed while held, DragDelta from the start
/// position, PinchRate as the change of distance between two touches (0 with fewer; a mouse
/// gives one).
/// </summary>
public class TouchAreaOld : MonoBehaviour
{
    public bool Pushed { get; private set; }
    public int TouchCount { get; private set; }
    public Vector2 DragDelta { get; private set; }
    public float PinchRate { get; private set; }

    Vector2 start_;
    Vector2 current_;

    public void OverwriteStartPosition()
    {
        start_ = current_;
        DragDelta = Vector2.zero;
    }

    void Update()
    {
        current_ = Input.mousePosition;
        var down = Input.GetMouseButton(0);
        if (down && !Pushed)
        {
            start_ = current_;
        }
        Pushed = down;
        TouchCount = down ? 1 : 0;
        DragDelta = down ? current_ - start_ : Vector2.zero;
        PinchRate = 0f;
    }
}
