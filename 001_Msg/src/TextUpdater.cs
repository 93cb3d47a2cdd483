/*
 * Each frame while active in the hierarchy, sets the label from a sequence of character codes. An
 * empty sequence leaves the previous text in place.
 */
using System.Linq;
using System.Collections.Generic;
using TMPro;
using Msg;

public abstract class TextUpdater : MonoBehaviourEx, IGameUpdate
{
    public TextMeshProUGUI Text;

    protected readonly List<int> empty_ = new();

    protected abstract IEnumerable<int> GetText(UpdateFrame mes);

    public void UpdateGame(UpdateFrame mes)
    {
        if (!gameObject.activeInHierarchy) { return; }
        var text = GetText(mes);
        if (text.Count() == 0) { return; }
        Text.text = text.UnicodeToString();
    }
}
