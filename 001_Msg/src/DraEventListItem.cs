/*
 * List entry button that shows an event's decoded name in its text field.
 */
using TMPro;
using Msg;
using Game;

public class DraEventListItem : DrsGuiButton
{
    public TextMeshProUGUI Name;

    // 初回によばれます
    public void Initialize(DraEventDrama.Types.EventPair script)
    {
        Name.SetText(AppUtil.UnicodeToString(script.DraEvent.Name.Codes));
    }
}
