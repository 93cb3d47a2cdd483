using Msg;

/// <summary>
/// Input pushed by on-screen buttons, sent with the next UpdateFrameData and then cleared: pad
/// keys are OR'd into the pad bits (layout as in GameManager.CreateUpdateFrameData), the touch
/// commands into the mouse-button bits, one bit each in Command order.
/// </summary>
public class VirtualInputManager
{
    public enum Command
    {
        Return,
        Cancel,
        Square,
        Triangle,
        GironFast,
        GironSlow,
        SaibanSubQuestion,
        TalkMessageNext,
        TalkMessageSkip,
    }

    const uint PadA = 0x20;

    uint pad_;
    uint mouse_;

    public float PadLeftAxisX;
    public float PadLeftAxisY;

    /// <summary>
    /// The key's index is its bit in the pad data.
    /// </summary>
    public void PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex key)
    {
        pad_ |= 1u << (int)key;
    }

    public void PushA() { pad_ |= PadA; }
    public void PushReturn(bool hold) { push(Command.Return); }
    public void PushCancel() { push(Command.Cancel); }
    public void PushSquare() { push(Command.Square); }
    public void PushTriangle() { push(Command.Triangle); }
    public void PushGironFast() { push(Command.GironFast); }
    public void PushGironSlow() { push(Command.GironSlow); }
    public void PushSaibanSubQuestion() { push(Command.SaibanSubQuestion); }
    public void PushTalkMessageNext() { push(Command.TalkMessageNext); }
    public void PushTalkMessageSkip() { push(Command.TalkMessageSkip); }

    void push(Command command)
    {
        mouse_ |= 1u << (int)command;
    }

    public uint GameUpdatePad(uint pad)
    {
        return pad | pad_;
    }

    public uint GameUpdateMouse(uint mouse)
    {
        return mouse | mouse_;
    }

    public void ClearInputData()
    {
        pad_ = 0;
        mouse_ = 0;
        PadLeftAxisX = 0;
        PadLeftAxisY = 0;
    }
}
