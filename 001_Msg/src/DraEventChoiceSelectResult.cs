/*
 * Choice button list that is interactive only while an event runs and waits for a choice; Awake
 * copies the static collision flag.
 */
using Game;
using Msg;

public class DraEventChoiceSelectResult : TransparentButtonListManager
{
    public static bool ShowCollision = false;
    private void Awake()
    {
        showCollision_ = ShowCollision;
    }

    protected override bool Enabled(UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode == DraEventDrama.Types.Mode.RunEvent
&& mes.DraEventDrama.EventChoice.Mode == SuccessScriptChoice.Types.Mode.ChoiceWait;
    }
}
