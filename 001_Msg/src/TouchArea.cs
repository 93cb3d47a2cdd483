using UnityEngine;

/// <summary>
/// Follows the pointer (mouse button 0) each frame. Pushing while held, Pushed on the frame it
/// goes down; on release Taped (short, not moved) or LongTaped (held LongTapTime, not moved).
/// Positions are in screen pixels; CurrentNativeCursorPositon is in the game's native 1920x1080
/// space (origin top left).
/// </summary>
public class TouchArea : MonoBehaviour
{
    public float LongTapTime = 0.5f;
    public float TapMoveLimit = 10f;

    public bool Pushing { get; private set; }
    public bool Pushed { get; private set; }
    public bool Taped { get; private set; }
    public bool LongTaped { get; private set; }
    public Vector2 CurrentPosition { get; private set; }
    public Vector2 StartPosition { get; private set; }
    public Vector2 PrevPosition { get; private set; }
    public Vector2 CurrentNativeCursorPositon { get; private set; }

    float startTime_;
    bool moved_;

    void Update()
    {
        PrevPosition = CurrentPosition;
        CurrentPosition = Input.mousePosition;
        if (Screen.width > 0 && Screen.height > 0)
        {
            CurrentNativeCursorPositon = new Vector2(
                CurrentPosition.x * AppUtil.NativeWidth / Screen.width,
                (Screen.height - CurrentPosition.y) * AppUtil.NativeHeight / Screen.height);
        }

        var down = Input.GetMouseButton(0);
        Pushed = down && !Pushing;
        Taped = false;
        LongTaped = false;
        if (Pushed)
        {
            StartPosition = CurrentPosition;
            PrevPosition = CurrentPosition;
            startTime_ = Time.time;
            moved_ = false;
        }
        if (down && (CurrentPosition - StartPosition).magnitude > TapMoveLimit)
        {
            moved_ = true;
        }
        if (!down && Pushing && !moved_)
        {
            if (Time.time - startTime_ >= LongTapTime)
                LongTaped = true;
            else
                Taped = true;
        }
        Pushing = down;
    }
}
