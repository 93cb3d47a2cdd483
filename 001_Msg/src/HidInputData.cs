/*
 * Collects one frame of pad state for callers to read: button holds with the previous frame's
 * copy, three StickData axes, and two ArrowData views that feed both the d-pad and left-stick axes
 * to updaters and pick one result. The caller must write the buttons with Button.Set, read Pushed,
 * and call NextFrame before the next frame's Set calls. Calling NextFrame between Set and the read
 * makes every Pushed false.
 */
using UnityEngine;

/// <summary>
/// One frame of pad input: buttons by HidControllerBase.PadNameEnum index (with the previous
/// frame, for pushes), the two sticks, the d-pad as an axis, and the eight-way arrows made from
/// the d-pad or else the left stick (Arrow steadied, RawArrow at once).
/// </summary>
public class HidInputData
{
    /// <summary>
    /// Both button arrays are this long, so Set, Hold and Pushed throw for an index outside 0 to
    /// 24.
    /// </summary>
    public const int ButtonCount = 25;
    public const float StickThreshold = 0.5f;

    public class ButtonData
    {
        bool[] hold_ = new bool[ButtonCount];
        bool[] prev_ = new bool[ButtonCount];

        public void Set(int index, bool on)
        {
            hold_[index] = on;
        }

        public bool Hold(int index)
        {
            return hold_[index];
        }

        public bool Pushed(int index)
        {
            // True only for the first frame of a press: held now, and not held when NextFrame last
            // copied the holds.
            return hold_[index] && !prev_[index];
        }

        public bool PushedRight { get { return Pushed((int)HidControllerBase<HidController>.PadNameEnum.ButtonRight); } }
        public bool PushedStart { get { return Pushed((int)HidControllerBase<HidController>.PadNameEnum.ButtonStart); } }
        public bool PushedSelect { get { return Pushed((int)HidControllerBase<HidController>.PadNameEnum.ButtonSelect); } }

        public void NextFrame()
        {
            hold_.CopyTo(prev_, 0);
        }
    }

    public class StickData
    {
        public float AxisX;
        public float AxisY;

        public Vector2 Axis { get { return new Vector2(AxisX, AxisY); } }
        /// <summary>
        /// The compares are strict: AxisY 0.6 is Up, while 0.5 is neither Up nor Down.
        /// </summary>
        public bool Up { get { return AxisY > StickThreshold; } }
        public bool Down { get { return AxisY < -StickThreshold; } }
        public bool Left { get { return AxisX < -StickThreshold; } }
        public bool Right { get { return AxisX > StickThreshold; } }
    }

    public class ArrowData
    {
        readonly bool raw_;
        ArrowPadUpdator pad_ = new ArrowPadUpdator();
        ArrowStickUpdator stick_ = new ArrowStickUpdator();

        public Vector2 Pos { get; private set; }

        public ArrowData(bool raw)
        {
            raw_ = raw;
        }

        public bool Up { get { return Pos.y > 0; } }
        public bool Down { get { return Pos.y < 0; } }
        public bool Left { get { return Pos.x < 0; } }
        public bool Right { get { return Pos.x > 0; } }

        public void UpdateAxisData(StickData stick, StickData pad)
        {
            // Both updaters advance on every call, even while the other source is the one chosen.
            pad_.Update(pad.Axis);
            stick_.Update(stick.Axis);
            var padPos = raw_ ? pad_.QuickPos : pad_.Pos;
            // A non-zero d-pad axis wins over the stick; for example, pad (0,0) with stick (0.8,0)
            // takes the stick updater's Pos.
            Pos = pad.Axis != Vector2.zero ? padPos : stick_.Pos;
        }
    }

    public ButtonData Button = new ButtonData();
    public StickData LeftStick = new StickData();
    public StickData RightStick = new StickData();
    public StickData Pad = new StickData();
    public ArrowData Arrow = new ArrowData(false);
    public ArrowData RawArrow = new ArrowData(true);

    public void NextFrame()
    {
        Button.NextFrame();
    }
}
