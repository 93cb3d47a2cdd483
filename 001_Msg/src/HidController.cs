/*
 * Fills hidInput_ each frame. Update calls PadUpdate, which in turn calls PadDataUpdate. The host
 * pad's buttons are copied into pad buttons, its d-pad and arrow keys are summed into the Pad
 * axis, and the left stick is copied as is. The four LeftPad direction buttons are then derived
 * from the clamped axis.
 */
using GamepadInput;
using UnityEngine;

/// <summary>
/// The app's input controller: each frame reads the host pad (MyGamePad) and, with UseKeyboard,
/// the keyboard into HidInput.
/// </summary>
public class HidController : HidControllerBase<HidController>
{
    /// <summary>
    /// keys_ and keyButtons_ are parallel arrays: key i presses button i. For example, Z presses
    /// ButtonRight and Return presses ButtonStart. Both arrays must stay the same length, 8 now.
    /// </summary>
    static readonly KeyCode[] keys_ = { KeyCode.Z, KeyCode.X, KeyCode.V, KeyCode.C, KeyCode.Q, KeyCode.W, KeyCode.Backspace, KeyCode.Return };
    static readonly PadNameEnum[] keyButtons_ = { PadNameEnum.ButtonRight, PadNameEnum.ButtonDown, PadNameEnum.ButtonUp, PadNameEnum.ButtonLeft, PadNameEnum.ButtonL, PadNameEnum.ButtonR, PadNameEnum.ButtonSelect, PadNameEnum.ButtonStart };

    void Awake()
    {
        LoadInstance();
    }

    void Update()
    {
        PadUpdate();
    }

    protected override void PadDataUpdate()
    {
        var b = hidInput_.Button;
        var pad = new GamepadState();
        // Without a MyGamePad instance, a default GamepadState stands in.
        if (MyGamePad.HasInstance)
        {
            pad = MyGamePad.HostPadState;
        }
        set(b, PadNameEnum.ButtonRight, pad.Button.B);
        set(b, PadNameEnum.ButtonDown, pad.Button.A);
        set(b, PadNameEnum.ButtonUp, pad.Button.X);
        set(b, PadNameEnum.ButtonLeft, pad.Button.Y);
        set(b, PadNameEnum.ButtonL, pad.LeftShoulder);
        set(b, PadNameEnum.ButtonR, pad.RightShoulder);
        set(b, PadNameEnum.ButtonSelect, pad.Back);
        set(b, PadNameEnum.ButtonStart, pad.Start);
        set(b, PadNameEnum.LeftAxisButton, pad.LeftStick);
        set(b, PadNameEnum.RightAxisButton, pad.RightStick);
        // Opposite directions cancel: holding right and left together gives 0.
        float x = (pad.Right ? 1 : 0) - (pad.Left ? 1 : 0);
        float y = (pad.Up ? 1 : 0) - (pad.Down ? 1 : 0);
        hidInput_.LeftStick.AxisX = pad.StickAxis.x;
        hidInput_.LeftStick.AxisY = pad.StickAxis.y;

        if (UseKeyboard)
        {
            for (int i = 0; i < keys_.Length; ++i)
            {
                // Keys only ever set buttons to true, so a key press and a pad press add up and a
                // key never clears the pad.
                if (Input.GetKey(keys_[i])) b.Set((int)keyButtons_[i], true);
            }
            // Keys add to the pad's axis; pad right plus the right arrow gives 2, which the clamp
            // below cuts to 1.
            x += (Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0);
            y += (Input.GetKey(KeyCode.UpArrow) ? 1 : 0) - (Input.GetKey(KeyCode.DownArrow) ? 1 : 0);
        }
        hidInput_.Pad.AxisX = Mathf.Clamp(x, -1, 1);
        hidInput_.Pad.AxisY = Mathf.Clamp(y, -1, 1);
        set(b, PadNameEnum.LeftPadUp, hidInput_.Pad.AxisY > 0);
        set(b, PadNameEnum.LeftPadDown, hidInput_.Pad.AxisY < 0);
        set(b, PadNameEnum.LeftPadLeft, hidInput_.Pad.AxisX < 0);
        set(b, PadNameEnum.LeftPadRight, hidInput_.Pad.AxisX > 0);
    }

    static void set(HidInputData.ButtonData b, PadNameEnum button, bool on)
    {
        b.Set((int)button, on);
    }
}
