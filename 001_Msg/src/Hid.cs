/// <summary>
/// Pad input as the app reads it, from HidController.HidInput; while not Enabled everything reads
/// as released and centred.
/// </summary>
public static class Hid
{
    public static bool Enabled = true;

    static HidInputData released_ = new HidInputData();

    static HidInputData input
    {
        get { return Enabled ? HidController.HidInput : released_; }
    }

    public static bool Hold(int button)
    {
        return input.Button.Hold(button);
    }

    public static HidInputData.ArrowData Arrow
    {
        get { return input.Arrow; }
    }

    public static HidInputData.StickData LeftStick
    {
        get { return input.LeftStick; }
    }

    public static HidInputData.StickData RightStick
    {
        get { return input.RightStick; }
    }
}
